using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;

namespace dorsato.root {
    /// <summary>
    /// ICommand built from delegates. A null canExecute leaves the command always enabled.
    /// </summary>
    public class CommandExecuter : ICommand {
        private Action _execAction;
        private Func<bool> _canExecute;
        private Action _callBack;

        private bool _async;

        public CommandExecuter(Action execute) : this(execute, null, false, null) {
        }

        public CommandExecuter(Action execute, Func<bool> canExecute, bool execAsync, Action callBack) {
            _execAction = execute;
            _canExecute = canExecute;
            _async = execAsync;
            _callBack = callBack;
        }

        public bool IsAsync {
            get { return _async; }
            set { _async = value; }
        }

        public bool CanExecute(object parameter) {
            return _canExecute == null || _canExecute.Invoke();
        }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// tells bound controls to ask CanExecute again, after the state that canExecute reads has changed
        /// </summary>
        public void RaiseCanExecuteChanged() {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public void Execute(object parameter) {
            // The action runs, then the callback, on a background task when IsAsync; a null one is
            // skipped.
            Action run = () => { _execAction?.Invoke(); _callBack?.Invoke(); };
            if (_async) {
                Task.Run(run);
            }
            else {
                run();
            }
        }
    }
}
