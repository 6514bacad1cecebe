/*
 * Base for nodes in the notebook tree, holding the parent link, selection and expansion flags, a
 * busy status and the kind flags that subclasses override. Path and root are found by walking
 * ParentItem links upward, and when no parent object is set ParentDbId falls back to an id stored
 * separately. Several members are marked for data-contract serialization.
 */
using System.Runtime.Serialization;
using dorsato.root;
using dorsato.ToolBox;

namespace iCanardObjects {
    [DataContract]
    public class iOneItem : iDbObjectRoot {
        protected bool _isSelected = false;
        protected bool _isExpanded = false;
        protected bool _isNotebook = false;
        protected bool _isSectionGroup = false;
        protected bool _isSection = false;
        protected bool _isPage = false;
        protected iOneItem _parentItem;
        protected string _offline_parent_db_id;

        public iOneItem() {
        }

        public iOneItem(string dbId, string name, string oneId) {
            _dbId = dbId;
            ItemName = name;
            _oneId = oneId;
        }

        protected dorsato.root.ObjectStatus _status = new ObjectStatus(ObjectTaskStatus.Idle);

        public ObjectStatus Status => _status;

        /// <summary>
        /// Busy is read from the status object; setting true or false maps to Running or Idle.
        /// </summary>
        public bool IsBusy {
            get => _status.IsRunning;
            set {
                _status.Status = value ? ObjectTaskStatus.Running : ObjectTaskStatus.Idle;
                RaisePropertyChanged(nameof(IsBusy));
                // The lambda names IsRunning, so this second notification carries the name
                // "IsRunning" and is raised on this object.
                NotifyPropertyChanged(() => _status.IsRunning);
            }
        }

        [DataMember(IsRequired = false)]
        public virtual string ParentDbId {
            get {
                // The stored id is used only while no parent object is set; once one is, its DbId
                // wins and a value set here is not seen until the parent is cleared.
                if (_parentItem == null) {
                    return _offline_parent_db_id;
                }

                return ParentItem.DbId;
            }
            set {
                _offline_parent_db_id = value;
                RaisePropertyChanged(nameof(ParentDbId));
            }
        }

        public virtual iOneItem ParentItem {
            get => _parentItem;
            set {
                _parentItem = value;
                RaisePropertyChanged(nameof(ParentItem));
                NotifyPropertyChanged(() => FullPath);
            }
        }

        public virtual iOneItem RootItem {
            get {
                // Recurses up the chain: for notebook, group, section, the section's call returns
                // the notebook, and a node without a parent is its own root.
                if (ParentItem == null) {
                    return this;
                }

                if (ParentItem.ParentItem != null) {
                    return ParentItem.RootItem;
                }

                return ParentItem;
            }
        }

        [DataMember(IsRequired = false)]
        public virtual string FullPath {
            get {
                if (ParentItem == null) {
                    return ItemName;
                }

                // Names are joined with backslashes from the root down, e.g. "Book\Group\Section".
                return ParentItem.FullPath + @"\" + ItemName;
            }
            set {
            }
        }

        
        public virtual bool IsNotebook => false;

        public virtual bool IsSectionGroup => false;

        public virtual bool IsSection => false;

        public virtual bool IsPage => false;


        [DataMember(IsRequired = false)]
        public virtual bool IsSelected {
            get => _isSelected;
            set {
                if (value == _isSelected) {
                    return;
                }
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        [DataMember(IsRequired = false)]
        public virtual bool IsExpanded {
            get => _isExpanded;
            set {
                if( value == _isExpanded) {
                    return;
                }

                _isExpanded = value;
                RaisePropertyChanged("IsExpanded");
            }
        }

        public override bool AssignPropertyBag(PropertyBag bag) {
            return PropertyBag.AssignObjectProperties(this, bag);
        }
    }
}
