/*
 * Holds one word with its occurrence count, selection flag and the pages it appears on, raising a
 * notification from each setter. The occurrence count is clamped at zero, and the page list is
 * kept non-null by clearing it in place when null is set.
 */
using dorsato.root;
using dorsato.ToolBox;

namespace iCanardObjects {
    public class iOneWord : iDbObjectRoot {
        private string _word_string;
        private int _totalOccurrences;
        private bool _isSelected;
        private iOnePageList _wordPages = new iOnePageList();

        public iOneWord() {
        }

        /// <summary>
        /// The numeric id is kept as its decimal text, e.g. 7 becomes "7".
        /// </summary>
        public iOneWord(string word, int id) {
            _word_string = word;
            _dbId = id.ToString();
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

        public string WordString {
            get { return _word_string; }
            set {
                if (value == _word_string) {
                    return;
                }

                _word_string = value;
                RaisePropertyChanged("WordString");
            }
        }

        public int TotalOccurrences {
            get { return _totalOccurrences; }
            set {
                // Clamped at zero, e.g. -3 is stored as 0; unlike the other setters, an unchanged
                // value still raises the notification.
                if (value < 0) {
                    _totalOccurrences = 0;
                }
                else {
                    _totalOccurrences = value;
                }

                RaisePropertyChanged("TotalOccurrences");
            }
        }

        public iOnePageList WordPages {
            get => _wordPages;
            set {
                // Null empties the current list in place rather than leaving the field null.
                if (value == null) {
                    _wordPages.Clear();
                }
                else {
                    _wordPages = value;
                }

                RaisePropertyChanged(nameof(WordPages));
            }
        }

        public override bool AssignPropertyBag(PropertyBag bag) {
            return PropertyBag.AssignObjectProperties(this, bag);
        }
    }
}
