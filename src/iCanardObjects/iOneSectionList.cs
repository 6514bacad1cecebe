using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using dorsato.ToolBox;
using dorsato.root;

namespace iCanardObjects
{
    /// <summary>
    /// collection of disk item objects
    /// </summary>
    public class iOneSectionList : iDbObjectListTemplate<iOneSection>
    {
        public iOneSectionList() {}

        public iOneSectionList(iOneDiskItem parent)
        {
            _parentItem = parent;
        }

        /// <summary>
        /// clear the contents of the list . cuurent this is failing to do the linked object updates
        /// </summary>
        public override void Clear()
        {
            // Each section's selected page is reset before its pages are cleared, so the page's
            // cached html is dropped first.
            foreach (var item in this)
            {
                // do this until parents are fixed
                if (item.Pages != null)
                    item.Pages.SelectedPage = null;

                item.Pages?.Clear();
                item.SubSections?.Clear();
            }
            base.Clear();
        }

        // parent object
        protected iOneDiskItem _parentItem;

        /// <summary>
        /// sets/ gets parent item
        /// </summary>
        /// <value></value>
        public iOneDiskItem ParentItem
        {
            get => _parentItem;
            set
            {
                _parentItem = value;
                // Every contained section is re-parented, so sections always share the list's
                // parent after this setter.
                foreach (iOneSection sec in this)
                {
                    sec.ParentItem = value;
                }
                NotifyPropertyChanged(() => ParentItem);
            }
        }

        /// <summary>
        /// returns the section with the specified parent item and section name
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="sectionName"></param>
        /// <returns></returns>
        public iOneSection this[iOneDiskItem parent, string sectionName]
        {
            // Matches on parent reference and exact name, returning the first hit or null.
            get => this.Where(i => i.ParentItem == parent && i.ItemName == sectionName).FirstOrDefault();
        }
        

        /// <summary>
        /// returns collection of selected items. Or empty enumerable
        /// </summary>
        /// <value></value>
        public IEnumerable<iOneSection> SelectedItems
        {
            get => from i in this
                   where i.IsSelected == true
                   select i;
        }

        /// <summary>
        /// counts the number of selected items
        /// </summary>
        /// <value></value>
        public int SelectedItemsCount
        {
            get
            {
                // start of iteration
                int count = 0;

                // select all pages in the section
                foreach (iOneSection sec in this)
                {
                    // sum the selections in each section
                    count += sec.SelectedItemsCount;
                }
                // Totals what each section reports, which lets nested selections count, not just
                // the sections selected here.
                return count;
            }
        }

        /// <summary>
        /// iterates the list of sections to set the selection
        /// </summary>
        public void SelectAll (bool value = true)
        {
            foreach (iOneSection sec in this)
            {
                // set the value
                sec.IsSelected = value;
            }
        }
    }
}
