/*
 * Implements the command that stops a running compile. It is enabled only while the shared
 * UcCompileViewModel reports IsWorking. Executing it sends an abort token to the
 * ConfigurationCompileManager singleton and clears IsWorking. The view model's IsWorking change
 * notification is what drives re-evaluation, and it is turned into CanExecuteChanged through the
 * dispatcher.
 */
namespace FENTATIA.UI.Controls.Compile.Commands
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Model.Management;
    using FENTATIA.Model.Management.ConfigurationCompile;
    using FENTATIA.UI.Extensions;

    public class AbortCommand
        : ICommand
    {
        private readonly UcCompileViewModel _compileViewModel;
        private readonly Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;

        protected Dispatcher Dispatcher =>
            _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_compileViewModel == null)
            {
                return false;
            }

            return _compileViewModel.IsWorking;
        }

        public AbortCommand(UcCompileViewModel compileManagerViewModel)
        {
            // Uses the application's dispatcher when an Application exists, otherwise the
            // dispatcher of the thread creating the command; CanExecuteChanged is raised through
            // it.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;

            _compileViewModel = compileManagerViewModel;
            _compileViewModel.PropertyChanged += _bacnetManagerViewModel_PropertyChanged;
        }

        private void _bacnetManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsWorking affects CanExecute, so other property changes are ignored.
            if (!e.PropertyName.Equals("IsWorking"))
            {
                return;
            }

            Dispatcher.InvokeIfRequired(() =>
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }, DispatcherPriority.Normal);
        }

        public void Execute(object parameter)
        {
            var reqAbort =
                FENTATIA.Model.Management.ConfigurationCompile.TokenFactory.GetCompileConfigurationAbort();
            CompileManager.ProcessToken(reqAbort);

            // Clearing IsWorking raises PropertyChanged, which comes back through the handler
            // above and disables this command.
            _compileViewModel.IsWorking = false;
        }

        private ConfigurationCompileManager CompileManager =>
            ConfigurationCompileManager.Instance;
    }
}
