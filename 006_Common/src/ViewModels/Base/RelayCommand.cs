namespace Common.ViewModels.Base
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// A command that always runs its action.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action action;

        public event EventHandler CanExecuteChanged = (sender, e) => { };

        public RelayCommand(Action action)
        {
            this.action = action;
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => action();
    }

    /// <summary>
    /// A command that hands the command parameter to its action.
    /// </summary>
    public class RelayParameterizedCommand : ICommand
    {
        private readonly Action<object> action;

        public event EventHandler CanExecuteChanged = (sender, e) => { };

        public RelayParameterizedCommand(Action<object> action)
        {
            this.action = action;
        }

        public bool CanExecute(object parameter) => true;

        public void Execute(object parameter) => action(parameter);
    }

    /// <summary>
    /// A parameterized command whose availability is asked of canExecute; WPF asks again when the
    /// CommandManager suggests a requery.
    /// </summary>
    public class RelayCommandCanExecute : ICommand
    {
        private readonly Predicate<object> canExecute;
        private readonly Action<object> action;

        public RelayCommandCanExecute(Predicate<object> canExecute, Action<object> action)
        {
            this.canExecute = canExecute;
            this.action = action;
        }

        public event EventHandler CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object parameter) => canExecute(parameter);

        public void Execute(object parameter) => action(parameter);
    }

    /// <summary>
    /// A command that runs an asynchronous action and cannot run again until it has finished.
    /// </summary>
    public class AsyncRelayCommand : ICommand
    {
        private readonly Func<System.Threading.Tasks.Task> action;
        private bool running;

        public event EventHandler CanExecuteChanged;

        public AsyncRelayCommand(Func<System.Threading.Tasks.Task> action)
        {
            this.action = action;
        }

        public bool CanExecute(object parameter) => !running;

        public async void Execute(object parameter)
        {
            running = true;
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            try
            {
                await action();
            }
            finally
            {
                running = false;
                CanExecuteChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}
