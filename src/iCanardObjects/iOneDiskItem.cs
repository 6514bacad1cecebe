/*
 * Base for tree nodes that can hold pages and child sections; each constructor creates both lists
 * with this node as their owner. Page counts come in two forms: the live count of loaded pages,
 * and totals stored as given from outside, clamped at zero. Whether a node reports as a section or
 * a section group depends only on whether it has any sub-sections.
 */
using System;
using dorsato.ToolBox;

namespace iCanardObjects {
    public  class iOneDiskItem : iOneItem {
        protected string _path;
        protected iOnePageList _pageList;
        protected iOnePage _selectedPage;
        protected iOneSection _selectedSection;
        protected iOneSectionList _subSections;
        protected iOneDiskItem _selectedSubItem;
        protected int _offlinePageCount;
        protected int _offlineTotalPagesCount;

        public iOneDiskItem() {
            _pageList = new iOnePageList(this);
            _subSections = new iOneSectionList(this);
        }

        /// <summary>
        /// The parent field is set directly, so no ParentItem or FullPath notification is raised
        /// here.
        /// </summary>
        public iOneDiskItem(iOneDiskItem parent, string dbId, string name, string oneId) : base(dbId, name, oneId) {
            _parentItem = parent;
            _pageList = new iOnePageList(this);
            _subSections = new iOneSectionList(this);
        }

        [PropertyNames("total_page_count")]
        [PropertyNames("total_pages")]
        public int TotalPagesCount {
            get {
                return _offlineTotalPagesCount;
            }
            set {
                // Negative values are stored as 0, e.g. -5 becomes 0.
                _offlineTotalPagesCount = Math.Max(0, value);
                RaisePropertyChanged("TotalPagesCount");
            }
        }

        [PropertyNames("n_pages")]
        public int PageCount {
            get {
                // Loaded pages take precedence; only a missing or empty list falls back to the
                // stored count.
                if (_pageList != null && _pageList.Count > 0) {
                    return _pageList.Count;
                }

                return _offlinePageCount;
            }
            set {
                _offlinePageCount = Math.Max(0, value);
                RaisePropertyChanged("PageCount");
            }
        }

        public iOnePageList Pages {
            get => _pageList;
            set {
                // Null clears the existing list in place, keeping its owner, instead of leaving
                // the field null.
                if (value == null) {
                    _pageList.Clear();
                }
                else {
                    _pageList = value;
                }
                RaisePropertyChanged(nameof(Pages));
            }
        }

        public virtual iOneSectionList SubSections {
            get => _subSections;
            set {
                // Unlike Pages, null is stored as is; IsSection then reports true and
                // IsSectionGroup false.
                _subSections = value;
                RaisePropertyChanged(nameof(SubSections));
            }
        }

        public override bool IsNotebook => false;

        public override bool IsSectionGroup {
            get {
                if (_subSections == null || _subSections.Count <= 0) {
                    return false;
                }

                return true;
            }
        }

        public override bool IsSection {
            get {
                if (_subSections == null || _subSections.Count <= 0) {
                    return true;
                }

                return false;
            }
        }

        public override bool IsPage => false;
    }
}
