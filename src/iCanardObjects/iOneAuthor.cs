/*
 * Holds one author's name, initials, selection flag and the pages linked to them, raising a change
 * notification from each setter. PaperCount reports the number of loaded pages when there are any
 * and otherwise falls back to a separately stored count, which is what its setter writes. Because
 * of that link, replacing AuthorPages also announces a PaperCount change.
 */
using dorsato.ToolBox;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using dorsato.root;

namespace iCanardObjects {
    // ReSharper disable once InconsistentNaming
    public class iOneAuthor : iDbObjectRoot {
        private string _full_name;
        private string _initials;
        private bool _isSelected;
        private iOnePageList _authorPages = new iOnePageList();

        public iOneAuthor() {
        }

        /// <summary>
        /// The numeric id is kept as its decimal text in the inherited _dbId, e.g. 12 becomes "12".
        /// </summary>
        public iOneAuthor(string full_name, int id) {
            _full_name = full_name;
            _dbId = id.ToString();
        }

        [PropertyNames("paper_count")]
        public int PaperCount {
            get {
                // A null or empty page list falls through to the stored count; three loaded pages
                // give 3 whatever was set.
                if (_authorPages?.Count > 0) {
                    return _authorPages.Count;
                }

                return _offlinePaperCount;
            }
            set {
                // Only the fallback is written, so while pages are loaded a value set here is not
                // seen through the getter.
                _offlinePaperCount = value;
                RaisePropertyChanged("PaperCount");
            }
        }

        public bool IsSelected {
            get { return _isSelected; }
            set {
                if (value == _isSelected) {
                    return;
                }

                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        [PropertyNames("full_name")]
        public string FullName {
            get { return _full_name; }
            set {
                if (value == _full_name) {
                    return;
                }

                _full_name = value;
                RaisePropertyChanged("FullName");
            }
        }

        [PropertyNames("initials")]
        public string Initials {
            get { return _initials; }
            set {
                if (value == _initials) {
                    return;
                }

                _initials = value;

                RaisePropertyChanged("Initials");
            }
        }

        private int _offlinePaperCount;

        public iOnePageList AuthorPages {
            get => _authorPages;
            set {
                // Null empties the current list in place rather than dropping it, so the field
                // stays non-null.
                if (value == null) {
                    _authorPages.Clear();
                }
                else {
                    _authorPages = value;
                }
                // PaperCount is derived from this list, so its change is announced as well.
                NotifyPropertyChanged(() => PaperCount);
                RaisePropertyChanged(nameof(AuthorPages));
            }
        }

        public override bool AssignPropertyBag(PropertyBag bag) {
            return PropertyBag.AssignObjectProperties(this, bag);
        }
    }
}
