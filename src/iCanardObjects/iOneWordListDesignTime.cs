/*
 * Sample list filled with three numbered words, wordSample1 to wordSample3.
 */
namespace iCanardObjects {
    public class iOneWordListDesignTime : iOneWordList {
        public iOneWordListDesignTime() {
            Add( new iOneWordDesignTime(1));
            Add( new iOneWordDesignTime(2));
            Add( new iOneWordDesignTime(3));
        }
    }
}
