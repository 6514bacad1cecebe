/*
 * Demonstrates the client side of the library. Database rows are loaded into a section list and a
 * page list, and the section is attached to a notebook. The pages are then wired under that
 * section so that their paths and counts can resolve, and finally the pages are printed, selected,
 * filtered and paged. The lists and the notebook are built first, and parents are assigned only
 * after the rows are loaded, because FullPath and SelectedItemsCount are read through those parent
 * links.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dorsato.ToolBox;
using iCanardObjects;

namespace iCanardObjects.Example {
    /// <summary>
    /// does the client's part: feeds the library database rows, joins the tree and prints what the
    /// objects give back
    /// </summary>
    public static class Program {
        /// <summary>
        /// Builds one page row. languageId is an object so that rows can carry either an int or a
        /// string; the loader converts either one, as the tests show with 3 and "9".
        /// </summary>
        private static PropertyBag Page(string id, string name, object languageId, string date) {
            return new PropertyBag { { "page_id", id }, { "page_name", name }, { "language_id", languageId }, { "page_date", date } };
        }

        public static void Main() {
            // rows as the catalogue database returns them; page "0" is a row without a valid id
            var rootBag = new PropertyBag {
                { "iOneSection", new List<PropertyBag> { new PropertyBag { { "section_id", "2" }, { "name", "Ideas" } } } },
                { "iOnePage", new List<PropertyBag> {
                    Page("10", "Draft plan", 3, "2024-03-01"),
                    Page("11", "Budget", "4", "2024-03-05"),
                    Page("0", "Draft notes", 9, "2024-04-02") } }
            };

            var notebook = new iOneNotebook();
            notebook.AssignPropertyBag(new PropertyBag { { "notebook_id", "1" }, { "name", "Work" } });
            var sections = new iOneSectionList();
            var pages = new iOnePageList();
            // Both lists read the same root bag, and each takes only its own named child list, so
            // one bag can feed both.
            sections.LoadPropertyBag(rootBag);
            pages.LoadPropertyBag(rootBag);

            // The lookup is an exact match on the DbId string.
            iOneSection section = sections["2"];
            notebook.AddSection(section);
            // Without these links the page could not walk up to the notebook, so FullPath would
            // not contain "Work\Ideas".
            pages.ParentItem = section;
            section.Pages = pages;

            foreach (iOnePage page in pages) {
                Console.WriteLine("{0}  {1}  {2:yyyy-MM-dd}{3}", page.FullPath, page.PageLanguage, page.DateCreated,
                    page.IsValid ? "" : "  (invalid id: " + page.DbId + ")");
            }

            // The selected count printed below is 2, since this section has no sub-sections.
            pages["10"].IsSelected = true;
            pages["11"].IsSelected = true;
            Console.WriteLine("selected: {0} of {1} in {2}", section.SelectedItemsCount, section.PageCount, notebook.ItemName);

            // Both "Draft plan" and "Draft notes" pass this filter, but "Budget" does not.
            pages.NameFilter = "Draft";
            Console.WriteLine("filter \"Draft\": {0}", string.Join(", ", pages.FilteredPages.Select(p => p.PageName)));

            pages.PageSize = 2;
            // This is ceiling division: 3 rows with a size of 2 gives (3 + 1) / 2 = 2 pages.
            pages.TotalPages = (pages.Count + pages.PageSize - 1) / pages.PageSize;
            if (pages.Paging.HasNext) {
                pages.CurrentPageNumber++;
            }
            Console.WriteLine("page {0} of {1}, previous: {2}, next: {3}", pages.CurrentPageNumber, pages.TotalPages,
                pages.Paging.HasPrevious, pages.Paging.HasNext);
        }
    }
}
