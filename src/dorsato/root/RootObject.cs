using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace dorsato.root {
    /// <summary>
    ///     This class is an example of how to abider by the INotifyPropertyChanged interface. This will allow you
    ///     to create your own propertry notification with the normal +=, -= operators.
    /// </summary>
    [DataContract]
    public abstract class RootObject : INotifyPropertyChanged {
        public event PropertyChangedEventHandler PropertyChanged;
       

        protected void NotifyPropertyChanged<TProperty>(Expression<Func<TProperty>> property) {
            // Returns early when there are no subscribers, so the expression is not parsed without
            // listeners.
            if (property == null || PropertyChanged == null) {
                return;
            }
            var propertyName = GetPropertyName(property);
            // An expression that is not a plain member access gives no name, and no event is
            // raised.
            if (string.IsNullOrEmpty(propertyName)) {
                return;
            }

            NotifyPropertyChanged(propertyName);
        }

        /// <summary>
        ///     This is the implementation of the property notification. This method takes in
        ///     a string that is the name of which you are raising the event for. It then invokes
        ///     the event task, allowing subscribers to deal with the notification accordingly.
        ///     The CallerMemberName attribute will allow NotifyPropertyChanged to be called without perameters. It takes
        ///     care of naming consistancy issues.
        /// </summary>
        /// <param name="property_name">The name of the changed property</param>
        protected void NotifyPropertyChanged([CallerMemberName] string property_name = "") {
            // Does nothing without subscribers. An explicitly passed empty name is read by WPF
            // bindings as a change to every property.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(property_name));
        }

        public static string GetPropertyName<TProperty>(Expression<Func<TProperty>> property) {
            if (property == null) {
                return (null);
            }

            // Only a direct member access yields a name, e.g. () => PaperCount gives "PaperCount",
            // while () => Count + 1 gives null.
            MemberExpression memberExpression = property.Body as MemberExpression;
            if (memberExpression == null || memberExpression.Member == null) {
                return null;
            }

            // For a chained access such as () => _status.IsRunning, the last member's name is
            // returned: "IsRunning".
            return memberExpression.Member.Name;
        }


        /// <summary>
        ///     This class is a simple convinence method for raising notifications. By making use of the CallerMemberName
        ///     attribute the method will attempt to retrieve the name of the member that is raising the notifictaion and named it.
        ///     This will stop the user from hard coding anything and minimises the possible problems of inconsistancy in naming.
        ///     If for some reason the user wants to Define the name it can simpley do so with the same method.
        /// </summary>
        /// <param name="propertyName">The name associated with the notification</param>
        protected void RaisePropertyChanged([CallerMemberName] string propertyName = "") {
            // Forwards to NotifyPropertyChanged, so both methods raise the same event.
            NotifyPropertyChanged(propertyName);
        }
    }
}
