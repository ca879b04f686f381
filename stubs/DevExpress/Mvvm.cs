// Stand-in for the DevExpress MVVM types that this project calls; written from its callers, not the vendor's code.
using System;
using System.Windows.Input;

namespace DevExpress.Mvvm
{
    public class DelegateCommand : ICommand
    {
        private readonly Action execute;
        private readonly Func<bool> canExecute;

        public DelegateCommand(Action execute) : this(execute, null)
        {
        }

        public DelegateCommand(Action execute, Func<bool> canExecute)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return canExecute == null || canExecute();
        }

        public void Execute(object parameter)
        {
            if (CanExecute(parameter))
            {
                execute();
            }
        }
    }

    /// <summary>
    /// Only named by the project, as the type of a command field that nothing creates.
    /// </summary>
    public class DelegateCommand<T>
    {
    }

    public class UICommand
    {
        public object Caption { get; set; }

        public bool IsDefault { get; set; }

        public bool IsCancel { get; set; }

        public object Id { get; set; }
    }
}
