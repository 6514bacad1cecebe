/*
 * Builds a sample section with fixed texts, a sample sub-section list and sample pages, starting
 * expanded.
 */
namespace iCanardObjects {
    public class iOneSectionDesignTime : iOneSection {
        public iOneSectionDesignTime(iOneDiskItem parent) : base(parent) {
            init_instance(1);
        }

        public iOneSectionDesignTime(iOneDiskItem parent, int ndx = 1) : base(parent) {
            init_instance(ndx);
        }

        private void init_instance(int ndx = 1) {
            DbId = ndx.ToString();
            DbId = "sample id";
            ItemName = "sample section";
            // The sample sub-section list is given this section's parent, not this section, as its
            // owner.
            SubSections = new iOneSectionListDesignTime(_parentItem as iOneDiskItem);
            Pages = new iOnePageListDesigntime(this);
            OneId = "sample uid";
            IsExpanded = true;
        }
    }
}
