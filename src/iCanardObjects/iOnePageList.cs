using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using dorsato.ToolBox;
using dorsato.root;

namespace iCanardObjects
{
    /// <summary>
    /// delegate to set current page number
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="currentPage"></param>
    public delegate void CurrentPageNumberChangedHandler(object sender, int currentPage);



    /// <summary>
    /// list of pages related to a chapter in the clinical reasoning book
    /// </summary>
    public class iOnePageList : iDbObjectListTemplate<iOnePage>
    {
        public iOnePageList() {}

        // default constructor
        public iOnePageList(iOneDiskItem parent)
        {
            _parentItem = parent;
        }

        /// <summary>
        /// returns a page in a list from specified parent section and one note file name
        /// filters on the page item name
        /// </summary>
        /// <param name="parentSection"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public iOnePage this[iOneSection parentSection, string fileName]
        {
            // First page with that parent reference and exact item name, or null.
            get => (from i in this
                    where i.ParentItem == parentSection && i.ItemName == fileName
                    select i).FirstOrDefault();
        }

        protected string _filterName = "";

        // parent disk item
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
                // Same parent returns early, so pages are not re-parented again.
                if (value == _parentItem)
                    return;

                // must be section
                iOneSection sec = value as iOneSection;

                // set ref to value
                _parentItem = value;

                // all into contained items must conincide
                foreach (iOnePage pg in this)
                {
                    // A parent that is not a section gives pages a null parent, while the list
                    // itself keeps the value.
                    pg.ParentItem = sec;
                }
                // notify the change of parent
                NotifyPropertyChanged(() => ParentItem);
            }
        }


        #region paging 

        /// <summary>
        /// stores and returnes data use for paging info in the web api
        /// </summary>
        /// <returns></returns>
        protected PagingInfo _pagingInfo = new PagingInfo();

        /// <summary>
        /// gets the count limit for paging from server
        /// </summary>
        public PagingInfo Paging => _pagingInfo;

        /// <summary>
        /// sets/gets current page info
        /// </summary>
        /// <value></value>
        public int CurrentPageNumber
        {
            get => _pagingInfo.CurrentPageNumber;
            set
            {
                _pagingInfo.CurrentPageNumber = value;
                NotifyPropertyChanged(() => CurrentPageNumber);
            }
        }

        /// <summary>
        /// sets/gets page size when paging
        /// </summary>
        /// <value></value>
        public int PageSize
        {
            get => _pagingInfo.PageSize;
            set
            {
                _pagingInfo.PageSize = value;
                NotifyPropertyChanged(() => PageSize);
            }
        }

        /// <summary>
        /// sets/gets total paging info
        /// </summary>
        /// <value></value>
        public int TotalPages
        {
            get => _pagingInfo.TotalPages;
            set
            {
                _pagingInfo.TotalPages = value;
                NotifyPropertyChanged(() => TotalPages);
            }
        }
        #endregion

        public IEnumerable<iOnePage> FilteredPages
        {
            get
            {
                // Null or empty filter returns a copy of every page.
                if (string.IsNullOrEmpty(_filterName))
                    return this.ToList();
                // Case-sensitive substring match on the page name; pages with no name are left
                // out.
                return this.Where(i => i.PageName != null && i.PageName.Contains(_filterName)).ToList();
            }
        }

        /// <summary>
        /// Name filter property
        /// </summary>
        /// <value></value>
        public string NameFilter
        {
            get => _filterName;
            set
            {
                if (value == _filterName)
                    return;
                _filterName = value;
                NotifyPropertyChanged(() => NameFilter);
                // FilteredPages is computed, so bindings must be told to read it again whenever
                // the filter changes.
                NotifyPropertyChanged(() => FilteredPages);
            }
        }


        /// <summary>
        /// sets/gets current page
        /// </summary>
        /// <value></value>
        public iOnePage SelectedPage
        { 
            get => _selectedItem;
            set
            {
                // do this or teh page will go on reading the html string
                iOnePage pg = _selectedItem;
                // The outgoing page's html is dropped before switching, even when the same page is
                // set again.
                if (pg != null)
                {
                    // clear transient member that is loaded when the association changes (caused by the web filter)
                    pg.HtmlString = null;
                }
                // Goes through SelectedItem so the outgoing item is cleaned up and
                // SelectedItemChanged fires.
                SelectedItem = value;

                NotifyPropertyChanged( () => SelectedPage);
            }
        }

        /// <summary>
        /// returns collection of selected items. Or empty enumerable
        /// </summary>
        /// <value></value>
        public IEnumerable<iOnePage> SelectedPages
        {
            get => from p in this
                   where p.IsSelected == true
                   select p;
        }

        /// <summary>
        /// calclulates the total number of selected items
        /// </summary>
        /// <value></value>
        public int SelectedItemsCount {
            get => this.Count(i => i.IsSelected == true);
        }

        /// <summary>
        /// sets the selection of all pages
        /// </summary>
        /// <param name="value"></param>
        public void SelectAll (bool value = true)
        {
            foreach (iOnePage pg in this)
                pg.IsSelected = value;
        }

        /// <summary>
        /// adding a page must also add an async event handler
        /// </summary>
        /// <param name="item"></param>
        public override void Add(iOnePage item)
        {
            // do not add nulls
            if (item == null)
                return;

            // add to collection
            base.Add(item);

            // Each add attaches a handler, so adding the same page twice makes its selection
            // changes notify twice.
            item.SelectionChanged += Item_SelectionChanged;
        }

        /// <summary>
        /// Notifies only the count; SelectedPages is not raised here.
        /// </summary>
        private void Item_SelectionChanged(iOnePage sender)
        {
            // notify any this being  viewd have the count of totall and selected pages need to updaee
            NotifyPropertyChanged(() => SelectedItemsCount);
        }
    }
}
