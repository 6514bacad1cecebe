using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace dorsato.ToolBox {
    /// <summary>
    /// holds the property values of an object in a property bag
    /// </summary>
    public class PropertyBagContainer {
        public PropertyBag Bag { get; } = new PropertyBag();

        /// <summary>
        /// reads each public property of the item under its own name, only those named when
        /// propertyNames is given; null for a null item
        /// </summary>
        public static PropertyBagContainer ParseObject(object item, IEnumerable<string> propertyNames) {
            if (item == null) {
                return null;
            }

            var retVal = new PropertyBagContainer();
            foreach (PropertyInfo prop in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
                if (prop.GetIndexParameters().Length > 0 || prop.GetGetMethod() == null) {
                    continue;
                }

                if (propertyNames == null || propertyNames.Contains(prop.Name)) {
                    retVal.Bag[prop.Name] = prop.GetValue(item);
                }
            }

            return retVal;
        }
    }
}
