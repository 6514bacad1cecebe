namespace iCanardObjects
{
    /// <summary>
    /// sample page for user intentce design
    /// </summary>
    public class iOnePageDesignTime : iOnePage
    {
        /// <summary>
        /// sample page design constructor
        /// </summary>
        public iOnePageDesignTime(iOnePageList parentList = null, iOneSection parentSection = null,
        int ndx = 1) : base(parentList, parentSection, "sample one id", "sample page " + ndx.ToString())
        {
            // The sample index doubles as the database id, so sample page 2 has id "2" and counts
            // as valid.
            DbId = ndx.ToString();
        }
    }
}
