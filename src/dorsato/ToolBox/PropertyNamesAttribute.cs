using System;

namespace dorsato.ToolBox {
    /// <summary>
    /// names one more property bag column that the property is loaded from
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class PropertyNamesAttribute : Attribute {
        public PropertyNamesAttribute(string name) {
            Name = name;
        }

        public string Name { get; }
    }
}
