/*
 * Holds an object's task state (Idle or Running) together with a growing list of messages, each
 * tagged Success or Error. Changing Status raises notifications for both Status and the derived
 * IsRunning.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace dorsato.root {
    public enum ObjectTaskStatus {
        Idle,
        Running
    }

    public enum StatusFinal {
        Success,
        Error
    }

    /// <summary>
    /// task state of an object and the messages recorded on it
    /// </summary>
    public class ObjectStatus : RootObject {
        private ObjectTaskStatus _status;

        public ObjectStatus() : this(ObjectTaskStatus.Idle) {
        }

        public ObjectStatus(ObjectTaskStatus status) {
            _status = status;
        }

        public ObjectTaskStatus Status {
            get => _status;
            // Assigning the current value again returns early, so no events fire.
            set {
                if (value == _status) {
                    return;
                }

                _status = value;
                RaisePropertyChanged(nameof(Status));
                // IsRunning has no setter of its own, so it must be announced whenever Status
                // changes.
                NotifyPropertyChanged(() => IsRunning);
            }
        }

        public bool IsRunning => _status == ObjectTaskStatus.Running;

        /// <summary>
        /// recorded messages, each with its final status
        /// </summary>
        public ObservableCollection<KeyValuePair<string, StatusFinal>> Messages { get; } = new ObservableCollection<KeyValuePair<string, StatusFinal>>();

        public void AddMessage(string message, StatusFinal status) {
            Messages.Add(new KeyValuePair<string, StatusFinal>(message, status));
        }

        /// <summary>
        /// A message without an explicit status is recorded as Success.
        /// </summary>
        public void AddMessage(string message) {
            AddMessage(message, StatusFinal.Success);
        }

        public void AddError(string message) {
            AddMessage(message, StatusFinal.Error);
        }
    }
}
