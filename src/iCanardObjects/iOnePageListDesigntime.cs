namespace iCanardObjects
{
    /// <summary>
    /// sample pages for user interface design
    /// </summary>
    public class iOnePageListDesigntime : iOnePageList
    {
        public iOnePageListDesigntime(iOneDiskItem parent) : base(parent)
        {
            // Runs after the base constructor has stored the parent, so the sample pages share
            // that list.
            init_instance();
        }

        // fake parent for items
        iOneSection _parentSection = new iOneSection(null, "1", "sample one id", "parent section");

        /// <summary>
        /// Clear first so the list holds exactly the three sample pages.
        /// </summary>
        private void init_instance()
        {
            // clear the list first
            Clear();

            // add pages for design purposes
            Add(new iOnePageDesignTime(this, _parentSection, 1));
            Add(new iOnePageDesignTime(this, _parentSection, 2));
            Add(new iOnePageDesignTime(this, _parentSection, 3));
        }
    }
}
