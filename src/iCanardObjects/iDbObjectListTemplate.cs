using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using System.Linq.Expressions;
using dorsato.ToolBox;
using dorsato.root;

namespace iCanardObjects
{
    /// <summary>
    /// list of item objects loaded from database queries
    /// </summary>
    public class iDbObjectListTemplate<T> : RootListTemplate<T> where T : iDbObjectRoot, new()
    {

        #region declarations

        // status object for statistics and displaying messages
        protected  ObjectStatus _objStatus = new ObjectStatus();

        // sql command used to load the items
        protected string _loadItemsSqlCommand;

        /// <summary>
        /// index accessor by mySql id
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public virtual T this[string strId]
        {
            // Linear scan that compares the string id exactly, so "07" and "7" are different keys;
            // the first match wins when ids repeat and null comes back when none match.
            get => (from i in this
                    where i.DbId == strId
                    select i).FirstOrDefault();
        }

        /// <summary>
        /// holds number of items found in memory
        /// </summary>
        /// <value></value>
        public ObjectStatus Status => _objStatus;

        // the list of data objects to load
        protected List<PropertyBag> _dataBags = new List<PropertyBag>();
        #endregion

        #region constructor / destructor





        /// <summary>
        /// Base construction runs before any bag is loaded, so a new list starts empty with a fresh
        /// status object.
        /// </summary>
        public iDbObjectListTemplate()  : base() { }
        #endregion

        #region Selection Property

        /// <summary>
        /// Fired when the selcted item changes
        /// </summary>
        public event SelectedItemChangedHandler SelectedItemChanged;


        /// <summary>
        /// current selected item
        /// </summary>
        protected T _selectedItem = null;

        /// <summary>
        /// gets/sets selected item
        /// </summary>
        /// <value></value>
        public virtual T SelectedItem
        {
            get => _selectedItem;
            set
            {
                // Same-reference assignment returns early, so the old item is not cleaned up and
                // no notification fires twice.
                if (value == _selectedItem)
                    return;

                if (_selectedItem != null)
                {
                    // The outgoing item is cleaned up before the field changes, so its Cleanup
                    // still sees itself as the current selection's predecessor.
                    _selectedItem.Cleanup();
                }
                _selectedItem = value;

                // Invoke goes to the dispatcher of the calling thread, so this runs synchronously
                // on whatever thread set the value.
                Dispatcher.CurrentDispatcher.Invoke(() =>
               {
                   NotifyPropertyChanged(() => SelectedItem);
               });

                if (SelectedItemChanged != null)
                {
                    // The event is raised after the field is updated, so handlers read the new
                    // selection through either the argument or the property.
                    Dispatcher.CurrentDispatcher.Invoke(() =>
                    {
                        SelectedItemChanged(this, _selectedItem);
                    });
                }
            }
        }

        #endregion

        /// <summary>
        /// Null items are dropped silently, so Count after a load can be lower than the number of
        /// bags given.
        /// </summary>
        public override void Add(T item)
        {
            // do not add nulls into the database object list
            if (item == null)
                return;

            base.Add(item);
        }


        /// <summary>
        /// load data from root bag item parameters
        /// </summary>
        /// <param name="rootBag"></param>
        /// <returns></returns>
        public virtual int LoadPropertyBag(PropertyBag rootBag)
        {
            // check for valid set of items. header names must match data class name
            if (rootBag == null)
                return 0;


            // Child bags are picked by the item class name, so a bag list headed with another name
            // loads nothing and clears nothing.
            List<PropertyBag> bags = rootBag.PropertyBagNamedList(typeof(T).Name, true);
            return LoadPropertyBag(bags);
        }

        /// <summary>
        /// loads data from rootBag/RowItemName properties
        /// 
        /// </summary>
        /// <param name="rootBag"></param>
        /// <param name="rowItemsName"></param>
        /// <returns></returns>
        public virtual int LoadDataRowsBag (PropertyBag rootBag, string rowItemsName)
        {
            // check for valid set of items. header names must match data class name
            if (rootBag == null || string.IsNullOrEmpty(rowItemsName))
                return 0;


            List<PropertyBag> bags = rootBag.PropertyBagNamedList(rowItemsName, true);
            return LoadPropertyBag(bags);
        }


        
        /// <summary>
        /// assigns objects from the property bags
        /// </summary>
        /// <param name="itemBags"></param>
        public virtual int LoadPropertyBag(List<PropertyBag> itemBags)
        {
            // check for valid set of items. header names must match data class name
            if (itemBags == null)
                return 0;

            // iterate list of node objects and assign each bag to a working database object
            Clear();


            // The list is cleared before this loop even when the bag list is empty, so an empty
            // result leaves an empty list and returns 0.
            foreach (PropertyBag bag in itemBags)
            {
                // create new object and add to list
                T newItem = new T();


                // Each bag goes into a freshly built item; the boolean result of the assignment is
                // ignored, so a bag that fails to map still adds an item.
                newItem.AssignPropertyBag(bag);
                Add(newItem);

            }
            // Returns the items held after loading, not the number of bags read.
            return Count;
        }

        #region status messages

        protected void SetStatusMessage(string message, StatusFinal status)
        {
            _objStatus.AddMessage(message, status);
        }


        /// <summary>
        /// adds a successful message
        /// </summary>
        /// <param name="message"></param>
        protected void SetStatusMessage(string message)
        {
            _objStatus.AddMessage(message);
        }

        protected void LogParameterError(string message = null)
        {
            // An empty or null message falls back to the default text, so every error entry has
            // readable text.
            string errmsg = string.IsNullOrEmpty(message) ? "internal error: parameter value not specified" : message;
            _objStatus.AddError(errmsg);
        }
        protected void LogDbConnectionError(string message = null)
        {
            string errmsg = string.IsNullOrEmpty(message) ? "database connection error" : message;
            _objStatus.AddError(errmsg);
        }
        protected void LogDbCommandExecError(string message = null)
        {
            string errmsg = string.IsNullOrEmpty(message) ? "database command exeution error" : message;
            _objStatus.AddError(errmsg);
        }
        protected void LogDbReaderError(string message = null)
        {
            string errmsg = string.IsNullOrEmpty(message) ? "could not read database records" : message;
            _objStatus.AddError(errmsg);
        }

        #endregion
    }
}
