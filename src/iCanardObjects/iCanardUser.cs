using dorsato.ToolBox;

namespace iCanardObjects {
    public class iCanardUser : iDbObjectRoot {
        public iCanardUser() {
        }

        /// <summary>
        /// Assigns property values from the given bag
        /// </summary>
        public override bool AssignPropertyBag(PropertyBag bag) {
            
            // Copies matching values from the bag onto this user through PropertyBag.
            return PropertyBag.AssignObjectProperties(this, bag);
        }
    }
}
