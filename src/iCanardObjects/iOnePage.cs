using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Serialization;
using dorsato.ToolBox;
using dorsato.root;

namespace iCanardObjects
{
    /// <summary>
    /// object that represents a page in microsoft onenote notebook
    /// should have a two way properties link on bookID, chapterId and pageId to resolve parent/child realtion 
    /// used by xml document and microsoft onenote application to implement the display of the object
    /// MySQL json objects returned by the stored procedure definition
    /// </summary>

    [DataContract]
    public class iOnePage : iOneItem
    {
        // object is a generic tree item that is a page
        public iOnePage()
        {
            // Marks the item as a page for the base tree item logic.
            _isPage = true;
        }

        /// <summary>
        /// constructor with no parent list
        /// this constructo can be used for serailization
        /// </summary>
        /// <param name="parentSection"></param>
        public iOnePage (iOneSection parentSection)
        {
            _isPage = true;
            _parentItem = parentSection;
        }


        /// <summary>
        /// constructor with specified parent list and parent section
        /// </summary>
        /// <param name="parentList"></param>
        /// <param name="parent"></param>
        /// <param name="oneId"></param>
        /// <param name="name"></param>
        public iOnePage (iOnePageList parentList, iOneSection parent, string oneId, string name)
        {
            // This constructor does not set the page flag; IsPage is still overridden to return
            // true.
            _parentList = parentList;
            _parentItem = parent;
            _oneId = oneId;
            _name = name; 
        }

        // notify client when selection changes
        public event SelectionChangedHandler SelectionChanged;

        // parent list of pages that this page belongs to
        protected iOnePageList _parentList;

        /// <summary>
        /// gets/sets a reference to teh parent page list that contains this object
        /// </summary>
        /// <value></value>
        public iOnePageList ParentList
        {
            get => _parentList;
            set
            {
                _parentList = value;
                RaisePropertyChanged("ParentList");
            }
        }

        /// <summary>
        /// database id of the page
        /// </summary>
        [PropertyNames("DbId")]
        [PropertyNames("page_id")]
        [PropertyNames("id")]
        public override string DbId
        {
            get { return base.DbId; }
            set { base.DbId = value; }
        }


        /// <summary>
        /// Unicode text representation of page names
        /// </summary>
        [PropertyNames("page_name")]
        public string PageName
        {
            // PageName and ItemName share the same field, so writing one changes the other while
            // only this property's notification fires.
            get { return _name; }
            set
            {
                _name = value;
                RaisePropertyChanged("PageName");
            }
        }


        /// <summary>
        /// hover over tooltip, added to object by AssignPropertyBag method
        /// </summary>
        protected string _tooltip;

        /// <summary>
        /// name of the page language
        /// </summary>
        protected string _languageName;

        // database id of the page language
        protected int _language_id;

        // database returns the id of the language (read that and assign it to an enum like object to get the language name
        [PropertyNames("language_id")]
        public int LanguageId
        {
            get => _language_id;
            set
            {
                _language_id = value;
                RaisePropertyChanged("LanguageId");
                SetLanguageByValue(value);
            }
        }

        /// <summary>
        /// set language name according to known list (refactor)
        /// </summary>
        /// <param name="value"></param>
        private void SetLanguageByValue(int value)
        {
            // determine language name from list
            string langname = "English";
            // Ids missing from Lang fall back to English; 3 gives "Français", 7 gives "English".
            if (Enum.IsDefined(typeof(Lang), value))
            {
                langname = Enum.GetName(typeof(Lang), value);
            }
            PageLanguage = langname;
        }


        /// <summary>
        /// returns the language name of the page in the database
        /// </summary>
        [PropertyNames("language_name")]
        public string PageLanguage
        {
            get => _languageName;
            internal set
            {
                _languageName = value;
                RaisePropertyChanged("PageLanguage");
            }
        }


        /// <summary>
        /// PlainText property value set and get
        /// </summary>
        [PropertyNames("plain_text")]
        public string PlainText
        {
            get { return _plain_text; }
            set
            {
                _plain_text = value;
                RaisePropertyChanged("PlainText");
            }
        }
        // php enries from the catalog engine
        protected string _plain_text = "";


        /// <summary>
        /// html content of onenote page
        /// </summary>
        [PropertyNames("html_content")]
        public string HtmlString
        {
            get { return _html_content; }
            set
            {
                _html_content = value;
                RaisePropertyChanged("HtmlString");
            }
        }
        // default empty html string
        protected string _html_content = "<html />";





        #region prd server additional attributes (not loaded from one note directly)

        /// <summary>
        /// gets/sets the parent section name (from the production web site view)
        /// </summary>
        /// <value></value>
        [PropertyNames("section_name")]
        public string SectionName
        {
            get
            {
                // A live parent section takes priority, and the offline name from the query is
                // used only when the parent is not a section.
                iOneSection sec = _parentItem as iOneSection;

                // Setting SectionName while a section parent exists stores the value, but the
                // getter keeps returning the parent's name.
                return sec == null ? _offline_section_name : sec.ItemName;
            }
            set
            {
                _offline_section_name = value;
                RaisePropertyChanged("SectionName");
            }
        }
        protected string _offline_section_name;  //sent by the php website

        /// <summary>
        /// gets/sets the parent notebook name (from the production web site view)
        /// </summary>
        /// <value></value>
        [PropertyNames("notebook_name")]
        public string NotebookName
        {
            get
            {
                iOneSection sec = _parentItem as iOneSection;
                // The notebook comes from the section's root item, so both the section and its
                // root must be of the right types for the live name to be used.
                iOneNotebook notebk = sec == null ? null : sec.RootItem as iOneNotebook;

                return notebk == null ? _offline_notebook_name : notebk.ItemName;
            }
            set
            {
                _offline_notebook_name = value;
                RaisePropertyChanged("NotebookName");
            }
        }
        protected string _offline_notebook_name;  //sent by the php website

        /// <summary>
        /// gets/sets the word string of the page (from the production web site view)
        /// </summary>
        /// <value></value>
        [PropertyNames("word_string")]
        [PropertyNames("WordString")]
        public string WordString
        {
            get { return _offlineWordString; }
            set
            {
                _offlineWordString = value;
                RaisePropertyChanged("WordString");
            }
        }
        protected string _offlineWordString;

        /// <summary>
        /// Main author name
        /// </summary>
        [PropertyNames("main_author_name")]
        public string MainAuthorName
        {
            get { return _main_author_name; }
            set
            {
                if (value == _main_author_name) return;
                _main_author_name = value;
                RaisePropertyChanged("MainAuthorName");
            }
        }

        protected string _main_author_name;

        [PropertyNames("all_authors")]
        public string AllAuthorNames
        {
            get { return _all_author_names; }
            set
            {
                if (value == _all_author_names) return;
                _all_author_names = value;
                RaisePropertyChanged("AllAuthorNames");
            }
        }
        protected string _all_author_names;


        /// <summary>
        /// read created date
        /// </summary>
        [PropertyNames("page_date")]
        public DateTime? DateCreated
        {
            get { return _dateCreated; }
            set
            {
                if (value ==  _dateCreated) return;
                _dateCreated = value;
                RaisePropertyChanged("DateCreated");
            }
        }
        protected DateTime? _dateCreated;

        [PropertyNames("last_update_date")]
        public DateTime? DateUpdated
        {
            get { return _dateUpdated; }
            set
            {
                if (value ==  _dateUpdated) return;
                _dateUpdated = value;
                RaisePropertyChanged("DateUpdated");
            }
        }
        protected DateTime? _dateUpdated;

        // value bindable for the selected indicator value
        public virtual int SelectionValue
        {
            // Gives 1 for selected and 0 otherwise, for bindings that need a number.
            get => _isSelected ? 1 : 0;
        }
        #endregion

        /// <summary>
        /// property value of whether the object is selected or not, person not working with this property is wasting their time.
        /// notifies the parent section that the selection has changed  in a thread safe manner
        /// </summary>
        /// <value></value>
        [DataMember]
        [PropertyNames("is_selected")]
        public override bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Unchanged values return early, so parents and listeners are not told about
                // non-changes.
                if (value == _isSelected)
                    return;

                _isSelected = value;
                RaisePropertyChanged("IsSelected");

                // notify binding object
                NotifyPropertyChanged(() => SelectionValue);

                // parent section must be notified so that slected items display can be refreshed
                iOneSection sec = _parentItem as iOneSection;
                // Parent section and list are read into locals before notifying, so handlers that
                // reassign them do not affect this pass.
                iOnePageList list = _parentList;

                if (sec != null)
                {
                    sec.RaiseSelectedItemsChanged();
                }
                if (list != null && value)
                {
                    // Selecting a page also makes it the list's current page; clearing a selection
                    // leaves the current page as it is.
                    list.SelectedPage = this;
                }
                // notify any listeners
                if (SelectionChanged != null)
                {
                    // Raised last, after the section and list have been updated, so listeners see
                    // a consistent state.
                    SelectionChanged(this);
                }
            }
        }

        /// <summary>
        /// [page details] serializable version of object
        /// </summary>
        [DataMember(IsRequired = false)]
        public override string FullPath
        {
            // The setter ignores the value, so the path is written out for serialization but never
            // read back.
            get => base.FullPath;
            set
            {
            }
        }

        /// <summary>
        /// retrieve item as is in database
        /// </summary>
        public iOneDiskItem RootSection
        {
            get => RootItem as iOneDiskItem;
        }



        /// <summary>
        /// onenote id goes here
        /// </summary>
        [DataMember]
        [PropertyNames("onenote_id")]
        public override string OneId
        {
            get { return _oneId; }
            // Redeclared here to carry the DataMember and onenote_id mapping; behaviour matches
            // the base property.
            set
            {
                if (value == _oneId) return;
                _oneId = value;
                RaisePropertyChanged("OneId");
            }
        }

        /// <summary>
        /// Item name goes here
        /// </summary>
        [DataMember]
        [PropertyNames("name")]
        public override string ItemName
        {
            get { return base.ItemName; }
            set
            {
                // The base setter already raises ItemName, so a real change notifies twice.
                base.ItemName = value;
                RaisePropertyChanged("ItemName");
            }
        }

        [DataMember]
        [PropertyNames("comment")]
        [PropertyNames("page_comment")]
        public override string Comment
        {
            get { return base.Comment; }
            set
            {
                // The base setter already raises Comment, so a real change notifies twice.
                base.Comment = value;
                RaisePropertyChanged("Comment");
            }
        }

        /// <summary>
        /// page tool tip
        /// </summary>
        [DataMember]
        [PropertyNames("tooltip")]
        [PropertyNames("page_tooltip")]
        public string Tooltip
        {
            get { return _tooltip; }
            set
            {
                _tooltip = value;
                RaisePropertyChanged("Tooltip");
            }
        }

        /// <summary>
        /// we are not a notebook
        /// </summary>
        public override bool IsNotebook => false;

        /// <summary>
        /// we are not a section group
        /// </summary>
        public override bool IsSectionGroup => false;

        /// <summary>
        /// we are not a section
        /// </summary>
        public override bool IsSection => false;

        /// <summary>
        /// we are page
        /// </summary>
        public override bool IsPage => true;

        /// <summary>
        /// words found in the page text
        /// </summary>
        protected iOneWordList _pageWords = new iOneWordList();

        /// <summary>
        /// gets/sets the list of words on the page (loaded from a seperate search in the database)
        /// </summary>
        /// <value></value>
        public iOneWordList Words
        {
            get => _pageWords;
            set
            {
                // Null clears the current word list in place, so Words never returns null.
                if (value == null)
                    _pageWords.Clear();
                else
                    _pageWords = value;
                RaisePropertyChanged("Words");
            }
        }

        /// <summary>
        /// assigns object value from a string pair collection
        /// </summary>
        /// <param name="bag"></param>
        public override bool AssignPropertyBag(PropertyBag bag)
        {
            // Mapping uses the PropertyNames attributes on this class, so a column is picked up
            // only if one of its names matches.
            return PropertyBag.AssignObjectProperties(this, bag);
        }

    }
}
