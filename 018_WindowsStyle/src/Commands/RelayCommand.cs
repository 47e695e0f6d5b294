/*
 * Wraps a delegate, plus an optional predicate, as an ICommand that a view model can hand to WPF
 * bindings, while WPF's CommandManager decides when CanExecute is asked again.
 */
using System;
using System.Windows.Input;

namespace WindowsStyle.Commands
{
    /// <summary>
    /// Command that runs a delegate with the command parameter; it can run unless its predicate
    /// says otherwise.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object> _Execute;
        private readonly Predicate<object> _CanExecute;

        public RelayCommand(Action<object> Execute) : this(Execute, null) { }

        public RelayCommand(Action<object> Execute, Predicate<object> CanExecute)
        {
            if (Execute == null)
                throw new ArgumentNullException("Execute");
            _Execute = Execute;
            _CanExecute = CanExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            // The command raises no event of its own: listeners hear CommandManager's requery
            // suggestions instead.
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // With no predicate the command can always run.
            return _CanExecute == null || _CanExecute(parameter);
        }

        public void Execute(object parameter)
        {
            _Execute(parameter);
        }
    }
}
