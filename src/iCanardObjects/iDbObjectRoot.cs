using System;
using System.Linq;
using dorsato.root;
using dorsato.ToolBox;
using System.Linq.Expressions;

namespace iCanardObjects
{
    /// <summary>
    /// base to all database objects
    /// </summary>
    public abstract class iDbObjectRoot : RootObject
    {
        #region declarations



        protected string _dbId;
        protected string _oneId;
        protected string _name;
        protected string _comment;

        /// <summary>
        /// copies values from an other object to this current instance
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public virtual bool CopyOther(iDbObjectRoot item)
        {

            // do not copy nulls or self
            if (item == null || item == this)
                return false;

            // parse the object to getvalues
            PropertyBag bag = PropertyBagContainer.ParseObject(item, null)?.Bag;
            // A null parse result means nothing can be copied and the target stays unchanged.
            if (bag == null)
                return false;

            // Values go through a property bag, so only properties the bag mapping knows are
            // copied, not raw fields.
            return PropertyBag.AssignObjectProperties(this, bag);
        }

        /// <summary>
        /// verifies if a string id is valid
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public static bool IsValidId(string strId)
        {
            // Null, empty and whitespace ids are all invalid.
            if (string.IsNullOrWhiteSpace(strId))
                return false;

            // Surrounding spaces are trimmed first, so " 0 " counts as invalid, while "00" is
            // still valid.
            return strId.Trim() != "0";
        }


        // holds additional information to be retrieved on each list item
        protected PropertyBag _attributeBag = new PropertyBag();

        #endregion

        #region constructor / destructor
        public iDbObjectRoot()
        {

        }

        /// <summary>
        /// constructor with specified Onenote id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="oneId"></param>
        /// <param name="name"></param>
        public iDbObjectRoot(string id, string oneId, string name)
        {
            // Fields are written directly, so no change notification fires during construction.
            _dbId = id;
            _oneId = oneId;
            _name = name;
        }

        /// <summary>
        /// specific constructor with numeric id
        /// </summary>
        /// <param name="id"></param>
        /// <param name="oneId"></param>
        /// <param name="name"></param>
        public iDbObjectRoot(int id, string oneId, string name) : this(id.ToString(), oneId, name)
        {
        }


        /// <summary>
        /// assign object properties from property bag
        /// </summary>
        /// <param name="bag"></param>
        public iDbObjectRoot(PropertyBag bag)
        {
            // This calls the abstract method from the constructor, so a derived override runs
            // before the derived constructor body and its field initializers must not be relied
            // on.
            AssignPropertyBag(bag);
        }
        #endregion

        /// <summary>
        /// clean up garbage & stuff
        /// </summary>
        public virtual void Cleanup()
        {

        }


        /// <summary>
        /// int32 representation of mysql object id
        /// </summary>
        [PropertyNames("dbId")]
        [PropertyNames("DbId")]
        [PropertyNames("BookId")]
        [PropertyNames("SectionId")]
        [PropertyNames("PageId")]
        [PropertyNames("id")]
        [PropertyNames("Id")]
        [PropertyNames("dbId")]
        public virtual int IdAsInt
        {
            get
            {
                // Any non-numeric id, such as "abc", reads as 0, the same as a missing id.
                int _res = 0;
                if (string.IsNullOrEmpty(_dbId))
                    return 0;

                if (!int.TryParse(_dbId, out _res))
                    return 0;

                return _res;
            }
            set
            {
                // Setting goes through DbId so the change and IsValid notifications both fire; 5
                // stores "5".
                DbId = value.ToString();
            }
        }

        /// <summary>
        /// property db id string value notify property changed
        /// </summary>
        public virtual string DbId
        {
            get { return _dbId; }
            set
            {
                // Identical strings are skipped, so setting the same id raises no notification.
                if (value == _dbId) return;
                _dbId = value;

                RaisePropertyChanged("DbId");
                // IsValid depends on the id, so bound views must be told it may have changed too.
                NotifyPropertyChanged(() => IsValid);
            }
        }


        /// <summary>
        /// database object name
        /// </summary>
        [PropertyNames("name")]
        public virtual string ItemName
        {
            get { return _name; }
            set
            {
                if (value == _name) return;
                _name = value;
                RaisePropertyChanged("ItemName");
            }
        }



        /// <summary>
        /// OneNote id value (some older pages do not have an id assigned and onenote adds one after parsing the content)
        /// </summary>
        [PropertyNames("one_id")]
        [PropertyNames("onenote_id")]
        public virtual string OneId
        {
            get { return _oneId; }
            set
            {
                if (value == _oneId) return;
                _oneId = value;
                RaisePropertyChanged("OneId");
            }
        }

        /// <summary>
        /// comment on the database object
        /// </summary>
        public virtual string Comment
        {
            get { return _comment; }
            set
            {
                if (value == _comment) return;
                _comment = value;
                RaisePropertyChanged("Comment");
            }
        }



        /// <summary>
        /// return the logical value of the db id not being zero (numeric value) an assined value sanity check
        /// </summary>
        /// <value></value>
        public bool IsValid => IsValidId(_dbId);


        /// <summary>
        /// can be used to pass in misc information into the controller classes
        /// </summary>
        /// <returns></returns>
        public virtual PropertyBag AttributeBag
        {
            get => _attributeBag;
            set
            {
                // Null clears the current bag in place rather than storing null, so AttributeBag
                // never returns null.
                if (value == null)
                    _attributeBag.Clear();
                else
                    _attributeBag = value;
                RaisePropertyChanged("AttributeBag");
            }
        }

        /// <summary>
        /// assigns a list of properties (expected to be named as such in the property bag)
        /// </summary>
        /// <param name="bag"></param>
        public abstract bool AssignPropertyBag(PropertyBag bag);
    }
}
