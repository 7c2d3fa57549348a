/*
 * Wraps a pair of delegates as a WPF ICommand: Execute runs the action only when CanExecute allows
 * it, and CanExecute is true whenever no predicate was supplied.
 */
using System;
using System.Windows.Input;

namespace Xscope.Com
{
    public class XCmd : ICommand
    {
        private Action<object> _execute;
        private Func<object, bool> _canExecute;

        public event EventHandler CanExecuteChanged
        {
            // Handlers are forwarded to CommandManager.RequerySuggested only when a predicate
            // exists; a command without one is never re-queried because its answer cannot change.
            add
            {
                if (this._canExecute != null)
                    CommandManager.RequerySuggested += value;
            }
            remove
            {
                if (this._canExecute != null)
                    CommandManager.RequerySuggested -= value;
            }
        }

        public XCmd(Action<object> execute)
          : this(execute, null)
        {
        }

        public XCmd(Action<object> execute, Func<object, bool> canExecute)
        {
            this._execute = execute;
            this._canExecute = canExecute;
        }

        public bool CanExecute(object parameter)
        {
            if (this._canExecute == null)
                return true;
            return this._canExecute(parameter);
        }

        public void Execute(object parameter)
        {
            if (this._execute == null || !this.CanExecute(parameter))
                return;
            this._execute(parameter);
        }
    }
}
