/*
 * A top-level tree node that always reports itself as a notebook and can take sections as
 * children. Its identity properties override the inherited ones only to add PropertyNames tags,
 * several per id, while get and set pass straight through to the base.
 */
using dorsato.ToolBox;

namespace iCanardObjects {
    public class iOneNotebook : iOneDiskItem {
        public iOneNotebook() {
        }

        [PropertyNames("notebook_id")]
        [PropertyNames("book_id")]
        [PropertyNames("id")]
        [PropertyNames("dbId")]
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

        [PropertyNames("onenote_id")]
        public override string OneId {
            get { return base.OneId; }
            set { base.OneId = value; }
        }

        [PropertyNames("comment")]
        public override string Comment {
            get { return base.Comment; }
            set { base.Comment = value; }
        }

        public override bool AssignPropertyBag(PropertyBag bag) {
            return PropertyBag.AssignObjectProperties(this, bag);
        }

        public bool AddSection(iOneSection section) {
            if (_subSections == null) {
                return false;
            }

            // The parent is set before the add, so the section's FullPath and RootItem already
            // lead to this notebook.
            section.ParentItem = this;
            _subSections.Add(section);
            return true;
        }

        /// <summary>
        /// These fixed values replace the sub-section based answers of iOneDiskItem, so a notebook
        /// with sections is still not a section group.
        /// </summary>
        public override bool IsNotebook => true;
        public override bool IsSectionGroup => false;
        public override bool IsSection => false;
        public override bool IsPage => false;
    }
}
