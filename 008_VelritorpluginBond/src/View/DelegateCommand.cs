/*
 * A generic ICommand that forwards Execute and CanExecute to delegates held in settable
 * properties, so bound controls can run view-model code with a typed parameter. The object-typed
 * interface members cast the parameter to T and call the typed overloads.
 */
using System;
using System.Windows.Input;

namespace Velritor.Plugin.Bond.View
{
    public class DelegateCommand<T> : ICommand
    {
        #region DelegateCommand()

        public DelegateCommand()
            : this(null, null)
        {
        }

        #endregion

        #region DelegateCommand(Action<T> executeMethod)

        public DelegateCommand(Action<T> executeMethod)
            : this(executeMethod, null)
        {
        }

        #endregion

        #region DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)

        public DelegateCommand(Action<T> executeMethod, Func<T, bool> canExecuteMethod)
        {
            TargetExecuteMethod = executeMethod;
            TargetCanExecuteMethod = canExecuteMethod;
        }

        #endregion

        public Action<T> TargetExecuteMethod { get; set; }

        public Func<T, bool> TargetCanExecuteMethod { get; set; }

        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Nothing raises this event on its own, so call this method after changing either property
        /// or the predicate's inputs, or bound controls keep their old enabled state.
        /// </summary>
        public void OnCanExecuteChanged()
        {
            // Copying the event to a local before the null test stops a handler that is removed
            // between the test and the call from causing a null invocation.
            EventHandler handler = CanExecuteChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        public void Execute(T parameter)
        {
            if (TargetExecuteMethod != null)
            {
                TargetExecuteMethod(parameter);
            }
        }

        /// <summary>
        /// The decision order is as follows. A supplied predicate decides. Without one, the command
        /// is enabled whenever an action is set. With neither, as from the parameterless
        /// constructor, it is disabled.
        /// </summary>
        public bool CanExecute(T parameter)
        {
            if (TargetCanExecuteMethod != null)
            {
                return TargetCanExecuteMethod(parameter);
            }
            if (TargetExecuteMethod != null)
            {
                return true;
            }

            return false;
        }

        #region Implementation of ICommand

        bool ICommand.CanExecute(object parameter)
        {
            // The cast throws InvalidCastException when the binding passes a value that is not a
            // T.
            return CanExecute((T)parameter);
        }

        void ICommand.Execute(object parameter)
        {
            Execute((T)parameter);
        }

        #endregion
    }
}
