/*
 * Builds a plain-text dump of the diagnostic charts and copies it to the clipboard. It takes the
 * raw echo image, echo mask and echo array graphs from the view model, puts each value on its own
 * line and separates the three blocks with blank lines. It then appends the table-1 RAM input read
 * for the module flagged as first. The command tracks the view model's busy state through
 * PropertyChanged, so DeregisterEvents must be called when the command is discarded.
 */
namespace FENTATIA.UI.Controls.CarParkDiagnosticManager.Commands.ChartManagement
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Threading;
    using FENTATIA.Model.Extensions;
    using FENTATIA.Model.Helpers;
    using FENTATIA.Model.Installation;

    using FENTATIA.UI.Extensions;
    using IModule = FENTATIA.Model.Interfaces.IModule;
    public class CopyToClipboard : ICommand
    {
        private readonly UcCarParkDiagnosticManagerViewModel _carParkDiagnosticManagerViewModel;
        private readonly Dispatcher _dispatcher;

        /// <inheritdoc />
        public event EventHandler CanExecuteChanged;

        /// <summary>
        /// Gets the dispatcher
        /// </summary>
        protected Dispatcher Dispatcher => _dispatcher;

        /// <summary>
        /// Enabled only while the view model reports it is not working; a command built without a
        /// view model is never enabled.
        /// </summary>
        public bool CanExecute(object parameter)
        {
            if (_carParkDiagnosticManagerViewModel == null)
            {
                return false;
            }

            return _carParkDiagnosticManagerViewModel.IsNotWorking;
        }

        public CopyToClipboard(UcCarParkDiagnosticManagerViewModel carParkDiagnosticManagerViewModel)
        {
            // Uses the application dispatcher when a WPF Application exists. Otherwise it falls
            // back to the dispatcher of the thread that constructs the command.
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _carParkDiagnosticManagerViewModel = carParkDiagnosticManagerViewModel;
            // The view model's event holds a reference to this command until DeregisterEvents
            // detaches the handler.
            _carParkDiagnosticManagerViewModel.PropertyChanged += CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _carParkDiagnosticManagerViewModel.PropertyChanged -= CarParkDiagnosticManagerViewModel_PropertyChanged;
        }

        private void CarParkDiagnosticManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // IsWorking is the only property that can change CanExecute here, so other
            // notifications are ignored. The event is raised through the dispatcher so that WPF
            // command sources re-query on the UI thread.
            if (e.PropertyName.Equals("IsWorking"))
            {
                Dispatcher.InvokeIfRequired(() => { CanExecuteChanged?.Invoke(this, new EventArgs()); }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Graph values are taken in the dictionaries' enumeration order, one per line. For
            // example, image values 10 and 20 give "10", "20" and then a blank separator line.
            var textToCopy = string.Empty;
            foreach (var graph in _carParkDiagnosticManagerViewModel.EchoImageGraphsRaw)
            {
                textToCopy += graph.Value + Environment.NewLine;
            }

            textToCopy += Environment.NewLine;
            foreach (var graph in _carParkDiagnosticManagerViewModel.EchoMaskGraphsRaw)
            {
                textToCopy += graph.Value + Environment.NewLine;
            }

            textToCopy += Environment.NewLine;
            foreach (var graph in _carParkDiagnosticManagerViewModel.EchoArrayGraphsRaw)
            {
                textToCopy += graph.Value + Environment.NewLine;
            }

            textToCopy += Environment.NewLine;

            // Only the first row flagged IsFirstModule is used. If there is none, or the
            // installation has no IModule with that id, the text ends after the three graph
            // blocks.
            var module = _carParkDiagnosticManagerViewModel.SensorsSource.Where(p => p.IsFirstModule).FirstOrDefault();
            if (module != null)
            {
                if (Installation.GetInstance()[module.Id] is IModule installationModule)
                {
                    var cpModuleTable1RamInput = ModuleEepromConfigurationHelper.GetInstance().GetCpModuleTable1RamInput(installationModule);
                    foreach (var data in cpModuleTable1RamInput)
                    {
                        textToCopy += data + Environment.NewLine;
                    }
                }
            }

            // Runs on the thread that invoked the command, normally the UI thread, which the WPF
            // clipboard requires.
            Clipboard.SetText(textToCopy);
        }
    }
}
