/*
 * ObservableCollection base whose Add and Clear are redeclared virtual, so subclasses can override
 * them. Calls made through the base collection types still reach the original methods.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq.Expressions;

namespace dorsato.root {
    /// <summary>
    /// observable base of the object lists; Add and Clear can be overridden
    /// </summary>
    public class RootListTemplate<T> : ObservableCollection<T> {
        public new virtual void Add(T item) {
            base.Add(item);
        }

        public new virtual void Clear() {
            base.Clear();
        }

        /// <summary>
        /// Raises nothing when the expression does not name a member.
        /// </summary>
        protected void NotifyPropertyChanged<TProperty>(Expression<Func<TProperty>> property) {
            string propertyName = RootObject.GetPropertyName(property);
            if (string.IsNullOrEmpty(propertyName)) {
                return;
            }

            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
