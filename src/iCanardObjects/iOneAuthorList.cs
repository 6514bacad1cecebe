/*
 * A typed list of iOneAuthor objects with no members of its own.
 */
using dorsato.root;

namespace iCanardObjects {
    public class iOneAuthorList : iDbObjectListTemplate<iOneAuthor> {
        public iOneAuthorList() {
        }
    }
}
