namespace iCanardObjects
{
    /// <summary>
    /// Sample tree for the designer: three top sections, the first with three sub sections, one of
    /// which has sample pages.
    /// </summary>
    public class iOneSectionListDesignTime : iOneSectionList
    {
        // constructor
        public iOneSectionListDesignTime(iOneDiskItem parent) : base(parent)
        {
            // add sample sections 1, 2 and 3
            iOneSection sec1 = CreateSection(parent, 1);
            iOneSection sec2 = CreateSection(parent, 2);
            iOneSection sec3 = CreateSection(parent, 3);

            //subsections of section 1
            iOneSection sec11 = CreateSection(sec1, 10);
            iOneSection sec12 = CreateSection(sec1, 20);
            iOneSection sec13 = CreateSection(sec1, 30);

            // links sections as children of 1
            sec1.SubSections = new iOneSectionList(sec1) { sec11, sec12, sec13 };

            // create sample pages for the sub sections
            sec11.Pages = new iOnePageListDesigntime(sec11);

            // add the sections to the list of contained items
            Add(sec1);
            Add(sec2);
            Add(sec3);
        }

        /// <summary>
        /// creates a sample section
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="ndx"></param>
        /// <returns></returns>
        iOneSection CreateSection(iOneDiskItem parent, int ndx)
        {
            string ids = ndx.ToString();

            // Expanded so the designer shows the nested levels; ids 10, 20 and 30 keep sub
            // sections apart from 1 to 3.
            return new iOneSection(parent, ids, "one id " + ids, "section" + ids) { IsExpanded = true };
        }
    }
}
