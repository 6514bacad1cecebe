/*
 * A list of words with paging and text filtering. Paging state lives in a PagingInfo object that
 * the list's page properties forward to, and FilteredWords is recomputed from the current filter
 * on each read. The list's own notification is raised after each forwarded set, even when
 * PagingInfo has ignored the value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace iCanardObjects {
    public class iOneWordList : iDbObjectListTemplate<iOneWord> {
        protected string _filterWord = "";
        protected PagingInfo _pagingInfo = new PagingInfo();

        public iOneWordList() {
        }

        public PagingInfo Paging => _pagingInfo;

        public int CurrentPageNumber {
            get { return _pagingInfo.CurrentPageNumber; }
            set {
                _pagingInfo.CurrentPageNumber = value;
                NotifyPropertyChanged(() => CurrentPageNumber);
            }
        }

        public int PageSize {
            get => _pagingInfo.PageSize;
            set {
                _pagingInfo.PageSize = value;
                NotifyPropertyChanged(() => PageSize);
            }
        }

        public int TotalPages {
            get { return _pagingInfo.TotalPages; }
            set {
                _pagingInfo.TotalPages = value;
                NotifyPropertyChanged(() => TotalPages);
            }
        }


        /// <summary>
        /// Find all words starting with the given text
        /// </summary>
        /// <param name="startWord">The text the words start with</param>
        public IEnumerable<iOneWord> WordsStartingBy( string startWord) {
            // Blank or whitespace input gives an empty list; otherwise the prefix test is
            // case-sensitive and uses the current culture.
            var retVal = new iOneWordList();
            if (string.IsNullOrWhiteSpace(startWord)) {
                return retVal;
            }

            return this.Where(i => i.WordString.StartsWith(startWord)).ToList();
        }


        /// <summary>
        /// Find all words containing the current filter
        /// </summary>
        public IEnumerable<iOneWord> FilteredWords {
            get {
                if (string.IsNullOrEmpty(_filterWord)) {
                    return this.ToList();
                }

                // An empty filter returns a copy of all words; otherwise an ordinal,
                // case-sensitive substring test, so filter "ar" keeps "card" but not "Art".
                return this.Where(i => i.WordString.Contains(_filterWord)).ToList();
            }
        }
        public string WordFilter {
            get { return _filterWord; }
            set {
                if (value == _filterWord) {
                    return;
                }

                _filterWord = value;
                NotifyPropertyChanged(() => WordFilter);
                // FilteredWords has no setter of its own, so a filter change must announce it
                // here.
                NotifyPropertyChanged(() => FilteredWords);
            }
        }


    }
}
