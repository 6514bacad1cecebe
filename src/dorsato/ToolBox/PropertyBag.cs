using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace dorsato.ToolBox {
    /// <summary>
    /// one row of named values as the database or the web returns it; a value is a plain value or,
    /// for named child rows, a List of PropertyBag
    /// </summary>
    public class PropertyBag : Dictionary<string, object> {
        /// <summary>
        /// returns the child rows stored under the name, or null when the bag holds no such list
        /// </summary>
        public List<PropertyBag> PropertyBagNamedList(string name, bool ignoreCase) {
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            return this.Where(p => string.Equals(p.Key, name, comparison))
                       .Select(p => p.Value as List<PropertyBag>)
                       .FirstOrDefault(l => l != null);
        }

        /// <summary>
        /// assigns each settable property of the target from the first bag column it answers to:
        /// its own name, then its PropertyNames. Returns false when a value could not be assigned.
        /// </summary>
        public static bool AssignObjectProperties(object target, PropertyBag bag) {
            if (target == null || bag == null) {
                return false;
            }

            bool retVal = true;
            foreach (PropertyInfo prop in target.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
                if (prop.GetIndexParameters().Length > 0 || prop.GetGetMethod() == null || prop.GetSetMethod(true) == null) {
                    continue;
                }

                IEnumerable<string> names = new[] { prop.Name }.Concat(
                    Attribute.GetCustomAttributes(prop, typeof(PropertyNamesAttribute), true)
                             .Cast<PropertyNamesAttribute>().Select(a => a.Name));
                string column = names.FirstOrDefault(bag.ContainsKey);
                if (column == null) {
                    continue;
                }

                try {
                    object value = bag[column];
                    Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                    if (value != null && !type.IsInstanceOfType(value)) {
                        value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                    }
                    prop.SetValue(target, value);
                }
                catch (Exception) {
                    retVal = false;
                }
            }

            return retVal;
        }
    }
}
