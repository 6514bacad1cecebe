/*
 * Exercises each job of the library through its public members. Rows are built from alternating
 * name/value pairs, and PropertyChanged names are recorded in order so that exact event sequences
 * can be asserted. The tests cover loading rows into objects, lookup by id, copying, building the
 * notebook tree, selection, filtering, paging, change events, status messages, commands, SQL text
 * helpers and designer samples. Each test builds its own objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using dorsato.root;
using dorsato.ToolBox;
using iCanardObjects;
using Xunit;

namespace iCanardObjects.Tests {
    /// <summary>
    /// one test for each job of the library, called as the client calls it
    /// </summary>
    public class JobTests {
        /// <summary>
        /// Reads the pairs two at a time: an even index holds the column name and the next index
        /// holds its value. A repeated name keeps the later value, and an odd count throws on the
        /// last name.
        /// </summary>
        private static PropertyBag Row(params object[] pairs) {
            var bag = new PropertyBag();
            for (int i = 0; i < pairs.Length; i += 2) {
                bag[(string)pairs[i]] = pairs[i + 1];
            }
            return bag;
        }

        /// <summary>
        /// Subscribe before acting. The returned list is live and keeps growing with every later
        /// change to the source.
        /// </summary>
        private static List<string> Raised(INotifyPropertyChanged source) {
            var names = new List<string>();
            source.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            return names;
        }

        [Fact]
        public void LoadsObjectsFromRows() {
            // The first row gives its id as a string and the second as an int; both must end up
            // findable by their string id.
            var root = Row("iOnePage", new List<PropertyBag> {
                Row("page_id", "7", "page_name", "Draft", "notebook_name", "Work", "page_date", "2024-03-01", "is_selected", true),
                Row("page_id", 8, "page_name", "Notes")
            });
            var pages = new iOnePageList();
            // The loader returns how many rows it turned into objects.
            Assert.Equal(2, pages.LoadPropertyBag(root));
            Assert.Equal("Draft", pages["7"].PageName);
            Assert.Equal("Work", pages["7"].NotebookName);
            Assert.Equal(new DateTime(2024, 3, 1), pages["7"].DateCreated);
            Assert.True(pages["7"].IsSelected);
            Assert.Equal(8, pages["8"].IdAsInt);

            var sections = new iOneSectionList();
            // The list name "ROWS" still finds the "rows" entry, and "12" is converted to the int
            // TotalPagesCount.
            Assert.Equal(1, sections.LoadDataRowsBag(Row("rows", new List<PropertyBag> { Row("section_id", "3", "total_pages", "12") }), "ROWS"));
            Assert.Equal(12, sections["3"].TotalPagesCount);

            var authors = new iOneAuthorList();
            // Authors can also be loaded from a bare list of rows, without a root bag.
            authors.LoadPropertyBag(new List<PropertyBag> { Row("id", "1", "full_name", "Ann Lee", "paper_count", "4") });
            Assert.Equal(4, authors["1"].PaperCount);

            var user = new iCanardUser();
            Assert.True(user.AssignPropertyBag(Row("name", "ann")));
            Assert.Equal("ann", user.ItemName);
            var paging = new PagingInfo();
            // The columns here are the property names themselves. Page 2 of 4 has both a previous
            // and a next page.
            paging.AssignPropertyBag(Row("TotalPages", "4", "CurrentPageNumber", 2));
            Assert.True(paging.HasNext && paging.HasPrevious);
        }

        [Fact]
        public void FindsById() {
            var notebooks = new iOneNotebookList { new iOneNotebook { DbId = "07" }, new iOneNotebook { DbId = "abc" } };
            Assert.Equal("07", notebooks["07"].DbId);
            // "7" does not find "07", and a null id finds nothing without throwing.
            Assert.Null(notebooks["7"]);
            Assert.Null(notebooks[null]);
            Assert.Equal(7, notebooks["07"].IdAsInt);
            // A non-numeric id reads as 0 from IdAsInt yet still counts as valid.
            Assert.Equal(0, notebooks["abc"].IdAsInt);
            Assert.True(notebooks["abc"].IsValid);
            Assert.False(iDbObjectRoot.IsValidId(" 0 "));
            Assert.True(iDbObjectRoot.IsValidId("00"));
        }

        [Fact]
        public void CopiesAnotherObject() {
            // These values are copied by CopyOther; copying from itself or from null returns
            // false.
            var page = new iOnePage { DbId = "5", PageName = "Draft", LanguageId = 3, DateCreated = new DateTime(2024, 3, 1) };
            var copy = new iOnePage();
            Assert.True(copy.CopyOther(page));
            Assert.Equal("5", copy.DbId);
            Assert.Equal("Draft", copy.PageName);
            Assert.Equal(3, copy.LanguageId);
            Assert.Equal(page.DateCreated, copy.DateCreated);
            Assert.False(copy.CopyOther(copy));
            Assert.False(copy.CopyOther(null));
        }

        [Fact]
        public void BuildsTheNotebookTree() {
            var notebook = new iOneNotebook { DbId = "1", ItemName = "Work" };
            // The negative count is stored here and read back as 0 further down.
            var section = new iOneSection { DbId = "2", ItemName = "Ideas", TotalPagesCount = -5 };
            var child = new iOneSection { DbId = "3", ItemName = "Old" };
            Assert.True(notebook.AddSection(section));
            section.SubSections.Add(child);
            // Each child list's ParentItem is set by hand so that items can walk up to the
            // notebook.
            section.SubSections.ParentItem = section;
            section.Pages = new iOnePageList { new iOnePage { DbId = "10", ItemName = "Draft" } };
            child.Pages = new iOnePageList { new iOnePage { DbId = "11", ItemName = "Plan" } };
            section.Pages.ParentItem = section;
            child.Pages.ParentItem = child;

            // This indexer looks a page up by its parent and its name.
            iOnePage page = section.Pages[section, "Draft"];
            Assert.Equal(@"Work\Ideas\Draft", page.FullPath);
            Assert.Same(notebook, page.RootItem);
            // For a direct child of the notebook, both the root item and the root section are the
            // notebook.
            Assert.Same(notebook, page.RootSection);
            Assert.Equal("Ideas", page.SectionName);
            Assert.Equal("Work", page.NotebookName);
            Assert.Equal("2", page.ParentDbId);
            Assert.Same(section, notebook.SubSections[notebook, "Ideas"]);
            // A section holding sub-sections counts as a section group, while one without them is
            // a plain section.
            Assert.True(notebook.IsNotebook && !notebook.IsSectionGroup && section.IsSectionGroup && child.IsSection && page.IsPage);
            // The flat list takes the section's own pages first and then its sub-section's pages.
            Assert.Equal(new[] { "Draft", "Plan" }, section.PagesFlatList.Select(p => p.ItemName));
            // PageCount counts only the section's own pages.
            Assert.Equal(1, section.PageCount);
            Assert.Equal(0, section.TotalPagesCount);

            var author = new iOneAuthor { PaperCount = 12 };
            author.AuthorPages.Add(page);
            // The stored 12 is ignored, because PaperCount follows the number of author pages.
            Assert.Equal(1, author.PaperCount);

            child.Cleanup();
            Assert.Empty(child.Pages);
            var notebooks = new iOneNotebookList { notebook };
            // Clearing the notebook list also empties the notebook's sub-sections.
            notebooks.Clear();
            Assert.Empty(notebooks);
            Assert.Empty(notebook.SubSections);
        }

        [Fact]
        public void SelectsPages() {
            var section = new iOneSection { ItemName = "Ideas" };
            var sub = new iOneSection();
            section.SubSections.Add(sub);
            var pages = section.Pages;
            var first = new iOnePage(pages, section, "a", "First") { HtmlString = "<p/>" };
            var second = new iOnePage(pages, section, "b", "Second");
            pages.Add(first);
            pages.Add(second);
            // This page is selected before any events are attached, and it counts towards the
            // section total below.
            sub.Pages.Add(new iOnePage { IsSelected = true });
            var sectionEvents = Raised(section);
            object changedTo = null;
            pages.SelectedItemChanged += (s, item) => changedTo = item;

            first.IsSelected = true;
            Assert.Same(first, pages.SelectedPage);
            Assert.Same(first, changedTo);
            Assert.Contains("IsSelected", sectionEvents);
            Assert.Equal(1, first.SelectionValue);
            // The total of 2 is this page plus the selected page in the sub-section.
            Assert.Equal(2, section.SelectedItemsCount);

            second.IsSelected = true;
            Assert.Same(second, pages.SelectedItem);
            // Selecting the second page leaves the first page's HtmlString null.
            Assert.Null(first.HtmlString);
            Assert.Equal(2, pages.SelectedPages.Count());
            first.IsSelected = false;
            // Once the first page is deselected, the one still selected becomes SelectedPage.
            Assert.Same(second, pages.SelectedPage);

            pages.SelectAll(false);
            Assert.Equal(0, pages.SelectedItemsCount);
            var sections = new iOneSectionList { section };
            // With no argument, SelectAll selects every item.
            sections.SelectAll();
            Assert.Single(sections.SelectedItems);
            Assert.Equal(1, sections.SelectedItemsCount);
        }

        [Fact]
        public void FiltersPagesAndWords() {
            var pages = new iOnePageList { new iOnePage { PageName = "Draft one" }, new iOnePage { PageName = "Plan" }, new iOnePage() };
            pages.NameFilter = "Draft";
            Assert.Equal("Draft one", Assert.Single(pages.FilteredPages).PageName);
            pages.NameFilter = "";
            // An empty filter returns every page, including the one without a name.
            Assert.Equal(3, pages.FilteredPages.Count());

            var words = new iOneWordList { new iOneWord("canard", 1), new iOneWord("bleu", 2), new iOneWord("Canada", 3) };
            words.WordFilter = "an";
            // "an" matches "canard" and "Canada", but not "bleu".
            Assert.Equal(2, words.FilteredWords.Count());
            // The prefix match keeps case here, so "Canada" is left out.
            Assert.Equal("canard", Assert.Single(words.WordsStartingBy("ca")).WordString);
            Assert.Empty(words.WordsStartingBy(" "));
        }

        [Fact]
        public void PagesThroughResults() {
            var paging = new PagingInfo { TotalPages = 3 };
            int changedTo = 0;
            paging.CurrentPageNumberChanged += (s, n) => changedTo = n;
            // The page size defaults to 50.
            Assert.Equal(50, paging.PageSize);
            Assert.False(paging.HasPrevious);
            paging.CurrentPageNumber = 2;
            Assert.Equal(2, changedTo);
            Assert.True(paging.HasNext && paging.HasPrevious);
            Assert.Equal(new[] { 1, 2, 3 }, paging.PageNumbers);
            paging.CurrentPageNumber = 0;
            paging.TotalPages = -1;
            paging.PageSize = 0;
            // The values 0, -1 and 0 are all ignored, so 2, 3 and 50 remain.
            Assert.Equal(2, paging.CurrentPageNumber);
            Assert.Equal(3, paging.TotalPages);
            Assert.Equal(50, paging.PageSize);

            var words = new iOneWordList { TotalPages = 2, PageSize = 10 };
            words.CurrentPageNumber = 2;
            // Page 2 of 2 has no next page, whereas page 3 of 4 below does.
            Assert.False(words.Paging.HasNext);
            var pages = new iOnePageList { TotalPages = 4 };
            pages.CurrentPageNumber = 3;
            Assert.True(pages.Paging.HasNext);
        }

        [Fact]
        public void NamesThePageLanguage() {
            var pages = new iOnePageList();
            pages.LoadPropertyBag(new List<PropertyBag> { Row("page_id", "1", "language_id", 3), Row("page_id", "2", "language_id", "9") });
            // Both the int 3 and the string "9" are converted before the names are looked up.
            Assert.Equal("Français", pages["1"].PageLanguage);
            Assert.Equal("English", pages["2"].PageLanguage);
            pages["2"].LanguageId = 4;
            // PageLanguage follows the current LanguageId.
            Assert.Equal("عربى", pages["2"].PageLanguage);
        }

        [Fact]
        public void NotifiesChanges() {
            var page = new iOnePage();
            var pageEvents = Raised(page);
            page.DbId = "4";
            page.ParentItem = new iOneSection();
            // Each change is followed by the property derived from it: DbId, then IsValid;
            // ParentItem, then FullPath.
            Assert.Equal(new[] { "DbId", "IsValid", "ParentItem", "FullPath" }, pageEvents);

            var author = new iOneAuthor();
            var authorEvents = Raised(author);
            author.AuthorPages = new iOnePageList();
            // PaperCount is raised before AuthorPages.
            Assert.Equal(new[] { "PaperCount", "AuthorPages" }, authorEvents);

            var words = new iOneWordList();
            var wordEvents = Raised(words);
            words.WordFilter = "a";
            var pages = new iOnePageList();
            var pageListEvents = Raised(pages);
            pages.NameFilter = "a";
            Assert.Equal(new[] { "WordFilter", "FilteredWords" }, wordEvents);
            Assert.Equal(new[] { "NameFilter", "FilteredPages" }, pageListEvents);

            Assert.Equal("PageName", RootObject.GetPropertyName(() => page.PageName));
            // Only a plain member access yields a name; arithmetic yields null.
            Assert.Null(RootObject.GetPropertyName(() => page.IdAsInt + 1));
        }

        /// <summary>
        /// The subclass exists only to reach the protected logging helpers.
        /// </summary>
        private class LoggingList : iOneAuthorList {
            public void Log() {
                SetStatusMessage("loaded");
                SetStatusMessage("slow", StatusFinal.Error);
                LogParameterError();
                LogDbConnectionError("no server");
                LogDbCommandExecError();
                LogDbReaderError();
            }
        }

        [Fact]
        public void RecordsStatusAndBusyState() {
            var list = new LoggingList();
            list.Log();
            // Messages are kept in call order. The single-argument overload records Success, the
            // Log helpers record Error with their fixed texts, and the connection helper records
            // the text it is given.
            Assert.Equal(new[] {
                new KeyValuePair<string, StatusFinal>("loaded", StatusFinal.Success),
                new KeyValuePair<string, StatusFinal>("slow", StatusFinal.Error),
                new KeyValuePair<string, StatusFinal>("internal error: parameter value not specified", StatusFinal.Error),
                new KeyValuePair<string, StatusFinal>("no server", StatusFinal.Error),
                new KeyValuePair<string, StatusFinal>("database command exeution error", StatusFinal.Error),
                new KeyValuePair<string, StatusFinal>("could not read database records", StatusFinal.Error)
            }, list.Status.Messages);

            var page = new iOnePage();
            Assert.False(page.IsBusy);
            // IsBusy is carried by Status.Status, set to Running or Idle.
            page.IsBusy = true;
            Assert.Equal(ObjectTaskStatus.Running, page.Status.Status);
            page.IsBusy = false;
            Assert.Equal(ObjectTaskStatus.Idle, page.Status.Status);
            Assert.False(page.IsBusy);
        }

        [Fact]
        public void ExecutesCommands() {
            var steps = new List<string>();
            // With async off, the action and then the callback both run before Execute returns.
            var command = new CommandExecuter(() => steps.Add("action"), () => false, false, () => steps.Add("callback"));
            command.Execute(null);
            Assert.Equal(new[] { "action", "callback" }, steps);
            Assert.False(command.CanExecute(null));
            // A command without a predicate can always execute.
            Assert.True(new CommandExecuter(null).CanExecute(null));
            bool enabled = false;
            var toggled = new CommandExecuter(null, () => enabled, false, null);
            toggled.CanExecuteChanged += (s, e) => steps.Add(toggled.CanExecute(null) ? "enabled" : "disabled");
            enabled = true;
            // Handlers see the predicate's new value at the time of the raise.
            toggled.RaiseCanExecuteChanged();
            Assert.Equal("enabled", steps.Last());

            var done = new ManualResetEventSlim();
            int actionThread = 0;
            var async = new CommandExecuter(() => actionThread = Environment.CurrentManagedThreadId, null, true, () => {
                steps.Add(actionThread == Environment.CurrentManagedThreadId ? "async callback" : "other thread");
                done.Set();
            });
            // With async on, the action runs off the test thread and the callback runs on the
            // action's thread. The ten-second wait bounds the test.
            async.Execute(null);
            Assert.True(done.Wait(TimeSpan.FromSeconds(10)));
            Assert.NotEqual(Environment.CurrentManagedThreadId, actionThread);
            Assert.Equal("async callback", steps.Last());
        }

        [Fact]
        public void MakesSqlText() {
            // Single quotes are doubled, and null stays null.
            Assert.Equal("O''Neil", "O'Neil".SqlString());
            Assert.Null(((string)null).SqlString());
            // The name is wrapped in brackets with any ']' doubled, while an empty name stays
            // empty.
            Assert.Equal("[a]]b]", "a]b".SqlFieldName());
            Assert.Equal("", "".SqlFieldName());
            Assert.True(" aGk= ".IsBase64String());
            // Surrounding spaces are accepted, but three characters without padding, or padding in
            // the middle, are rejected.
            Assert.False("aGk".IsBase64String());
            Assert.False("a=Gk".IsBase64String());
        }

        [Fact]
        public void BuildsDesignerSamples() {
            var notebook = new iOneNotebookDesignTime();
            // The designer notebook holds three sample sections, each parented to it with three
            // pages; the flat list reaches six by taking in the sub-section pages.
            Assert.Equal(3, notebook.SubSections.Count);
            iOneSection sample = notebook.SubSections[0];
            Assert.Same(notebook, sample.ParentItem);
            Assert.Equal(3, sample.Pages.Count);
            Assert.Equal(6, sample.PagesFlatList.Count);
            Assert.Equal("sample page 2", new iOnePageListDesigntime(null)["2"].ItemName);
            Assert.Equal("wordSample3", new iOneWordListDesignTime()["3"].WordString);
        }
    }
}
