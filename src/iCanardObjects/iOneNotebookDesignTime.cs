/*
 * Fills a notebook with a fixed name and three sample sections numbered 1 to 3, each given this
 * notebook as parent.
 */
namespace iCanardObjects {
    public class iOneNotebookDesignTime : iOneNotebook {
        public iOneNotebookDesignTime() {
            ItemName = "sample note book";


            _subSections = new iOneSectionList{
                new iOneSectionDesignTime(this,1),
                new iOneSectionDesignTime(this,2),
                new iOneSectionDesignTime(this,3)};
        }
    }
}
