/*
 * Tracks page navigation for a list: total pages, current page and page size, from which it
 * derives whether a next or previous page exists and the page numbers to show. Each setter raises
 * its own notification and then refreshes HasNext, HasPrevious and PageNumbers, because those are
 * computed on read and have no setters of their own. A change of current page also fires
 * CurrentPageNumberChanged with the new number.
 */
using System.Collections.Generic;
using dorsato.root;
using dorsato.ToolBox;

namespace iCanardObjects {
    public class PagingInfo : RootObject {
        public event CurrentPageNumberChangedHandler CurrentPageNumberChanged;

        protected int _totalPages;
        private const int _defaultPageSize = 50;

        protected int _pageSize = _defaultPageSize;
        protected int _currentPageNumber = 1;

        public PagingInfo() {
        }

        public int TotalPages {
            get { return _totalPages; }
            set {
                if (value < 0) {
                    return;
                }

                _totalPages = value;
                RaisePropertyChanged();
                NotifyHasPrevOrNext();
            }
        }

        public int CurrentPageNumber {
            get { return _currentPageNumber; }
            set {
                // Page numbers start at 1, so zero, negatives and the page already set are ignored
                // and raise nothing.
                if (value <= 0 || value == _currentPageNumber) {
                    return;
                }

                _currentPageNumber = value;
                RaisePropertyChanged();
                NotifyHasPrevOrNext();
                if (CurrentPageNumberChanged != null) {
                    // The handler runs synchronously through the calling thread's dispatcher,
                    // after the property notifications above.
                    System.Windows.Threading.Dispatcher.CurrentDispatcher.Invoke(() => CurrentPageNumberChanged?.Invoke(this, _currentPageNumber));
                }
            }
        }

        private void NotifyHasPrevOrNext() {
            this.NotifyPropertyChanged(() => HasNext);
            this.NotifyPropertyChanged(() => HasPrevious);
            this.NotifyPropertyChanged(() => PageNumbers);
        }

        public int PageSize {
            get => _pageSize;
            set {
                // A zero or negative size falls back to 50 instead of being rejected, e.g.
                // PageSize = 0 leaves 50.
                if (value <= 0) {
                    _pageSize = _defaultPageSize;
                }
                else {
                    _pageSize = value;
                }

                RaisePropertyChanged();
                NotifyHasPrevOrNext();
            }
        }

        /// <summary>
        /// With 3 total pages, page 3 has no next; with TotalPages 0, page 1 has none either.
        /// </summary>
        public bool HasNext => _currentPageNumber < _totalPages;

        public bool HasPrevious => _currentPageNumber > 1;

        public IEnumerable<int> PageNumbers {
            get {
                var retVal = new List<int>();
                // A new list is built on each read: TotalPages 3 gives 1, 2, 3, and zero gives an
                // empty list.
                for (var i = 1; i <= _totalPages; i++) {
                    retVal.Add(i);
                }

                return retVal;
            }
        }

        public bool AssignPropertyBag(PropertyBag bag) {
            return PropertyBag.AssignObjectProperties(this, bag);
        }
    }
}
