using System.Linq;
using dorsato.ToolBox;

namespace iCanardObjects {
    public class iOneNotebookList : iDbObjectListTemplate<iOneNotebook> {
        public iOneNotebookList() {
        }

        public override iOneNotebook this[string dbId] {
            get {
                // Null or empty ids match nothing. Otherwise the first notebook with an equal DbId
                // is returned, or null.
                if (string.IsNullOrEmpty(dbId)) {
                    return null;
                }

                return this.FirstOrDefault(i => i.DbId == dbId);
            }
        }

        public override void Clear() {
            // Each notebook's sub-sections, where it has a list, are emptied before the notebooks
            // themselves are removed.
            foreach (var item in this) {
                item.SubSections?.Clear();
            }

            base.Clear();
        }
    }
}
