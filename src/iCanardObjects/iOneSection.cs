/*
 * A section or section group in the tree, adding a name, nest level and tooltip to the disk item.
 * It counts selected pages across itself and every nested section, and can flatten the pages of
 * its whole subtree into one list. Clearing through SubSections or Cleanup empties the lists in
 * place rather than dropping them.
 */
using System.Runtime.Serialization;
using System.Windows.Threading;
using dorsato.ToolBox;

namespace iCanardObjects
{
    [DataContract]
    public  class iOneSection : iOneDiskItem
    {
        protected int _nest_level = 0;

        protected string _tooltip;

        public iOneSection() {
        }

        public iOneSection(iOneDiskItem parent, string dbId, string oneId, string name) : base(parent, dbId, name,oneId) {
        }

        /// <summary>
        /// Only the parent field is set; the page and sub-section lists come from the base default
        /// constructor.
        /// </summary>
        public iOneSection(iOneDiskItem parent) {
            _parentItem = parent;
        }

        [PropertyNames("section_name")]
        public string SectionName {
            get { return _name; }
            set {
                _name = value;
                RaisePropertyChanged("SectionName");
            }
        }

        [PropertyNames("nest_level")]
        public int NestLevel {
            get { return _nest_level; }
            set {
                if (value == _nest_level) {
                    return;
                }

                _nest_level = value;
                RaisePropertyChanged("NestLevel");
            }
        }

        [DataMember]
        [PropertyNames("tooltip")]
        [PropertyNames("section_tooltip")]
        public string Tooltip {
            get { return _tooltip; }
            set {
                _tooltip = value;
                RaisePropertyChanged("Tooltip");
            }
        }

        /// <summary>
        /// Adds section-specific key names to the inherited id; get and set pass straight through.
        /// </summary>
        [PropertyNames("DbId")]
        [PropertyNames("section_id")]
        [PropertyNames("id")]
        public override string DbId {
            get { return base.DbId; }
            set {
                base.DbId = value;
            }
        }


        [PropertyNames("name")]
        public override string ItemName {
            get { return base.ItemName; }
            set {
                base.ItemName = value;
            }
        }

        [PropertyNames("comment")]
        public override string Comment {
            get { return base.Comment; }
            set { base.Comment = value; }
        }

        public override bool AssignPropertyBag(PropertyBag bag) {
            return PropertyBag.AssignObjectProperties(this, bag);
        }

        public int SelectedItemsCount {
            get {
                // Starts from this section's own selected pages and adds each nested section's
                // total recursively, e.g. 2 here plus 1 and 3 below gives 6.
                int retVal = _pageList == null ? 0 : _pageList.SelectedItemsCount;
                if (_subSections == null || _subSections.Count <= 0) {
                    return retVal;
                }

                foreach (iOneSection section in _subSections) {
                    retVal = retVal + section.SelectedItemsCount;
                }

                return retVal;
            }
        }

        [DataMember]
        public override iOneSectionList SubSections {
            get { return _subSections; }
            set {
                if (value == null) {
                    // The selection is cleared before emptying so no removed section stays
                    // selected.
                    _subSections.SelectedItem = null;
                    _subSections.Clear();
                }
                else {
                    _subSections = value;
                }

                RaisePropertyChanged(nameof(SubSections));
            }
        }

        /// <summary>
        /// Base cleanup runs first; then both setters receive null, which empties the page and
        /// sub-section lists in place.
        /// </summary>
        public override void Cleanup() {
            base.Cleanup();
            Pages = null;
            SubSections = null;
        }

        public iOnePageList PagesFlatList {
            get {
                // A new list is built on every read: this section's pages first, then each
                // sub-section's flattened pages in order, depth first; pages A, B here and C in a
                // child give A, B, C.
                var retVal = new iOnePageList(this);
                if (_pageList != null && _pageList.Count > 0) {
                    foreach (var page in _pageList) {
                        retVal.Add(page);
                    }
                }

                if (null != _subSections && _subSections.Count > 0) {
                     foreach (iOneSection section in SubSections) {
                        var pageList = section.PagesFlatList;
                        if (pageList != null && pageList.Count > 0) {
                            foreach (iOnePage page in pageList) {
                                retVal.Add(page);
                            }
                        }
                    }
                }

                return retVal;
            }
        }

        internal void RaiseSelectedItemsChanged() {
            // Raises IsSelected for this section through the calling thread's dispatcher, so bound
            // views read it again.
            Dispatcher.CurrentDispatcher.Invoke(() => this.NotifyPropertyChanged(() => this.IsSelected));
        }

        public override bool IsNotebook => false;

        public override bool IsSectionGroup {
            get {
                // Any sub-section makes this a group, and a group is never reported as a section;
                // an empty or null list gives the reverse.
                if (_subSections == null || _subSections.Count <= 0) {
                    return false;
                }

                return true;
            }
        }

        public override bool IsSection {
            get {
                if (_subSections != null && _subSections.Count > 0) {
                    return false;
                }

                return true;
            }
        }

        public override bool IsPage => false;
    }
}
