/*
 * Sample word with 280 occurrences; the numbered form names it, e.g. wordSample2, and uses the
 * number as its id.
 */
namespace iCanardObjects {
    public class iOneWordDesignTime : iOneWord {
        public iOneWordDesignTime() {
            WordString = "wordSample";
            TotalOccurrences = 280;
        }

        public iOneWordDesignTime(int ndx = 1) : base("wordSample" + ndx.ToString(), ndx) {
            TotalOccurrences = 280;
        }
    }
}
