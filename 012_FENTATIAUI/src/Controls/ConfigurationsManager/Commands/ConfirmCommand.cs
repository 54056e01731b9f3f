/*
 * Writes the edited configuration rows back into ConfigurationModel and closes the manager. The
 * command is enabled only while the manager view model is not working. It listens to that view
 * model's PropertyChanged, and when IsWorking changes it raises CanExecuteChanged through the
 * captured dispatcher so bound buttons query it again. Execute sends each row whose
 * ConfigurationIndex is nonzero as sub-project info and then the row with index 0 as master info.
 * It then calls Close, which sets the timeout task to Killing, and only after that sets IsDone.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Configurations;
using static FENTATIA.Localization.Keys.Windows.Carpark.ManagerWindow.UserMessages.Warnings;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ConfigurationsManager.Commands
{
    public class ConfirmCommand : ICommand
    {
        /// <summary>
        /// Manager view model whose IsWorking flag gates this command and whose rows Execute writes
        /// out; it is set once, in the constructor.
        /// </summary>
        private readonly ConfigurationsManagerViewModel _configurationManagerViewModel;
        /// <summary>
        /// Taken from Application.Current when there is one, otherwise from the thread that builds
        /// the command, so CanExecuteChanged can be marshalled onto that dispatcher's thread.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher { get { return _dispatcher; } }

        public bool CanExecute(object parameter)
        {
            if (_configurationManagerViewModel == null)
                return false;

            // IsWorking is true while the rows are first loaded and while a GetEthAddresses
            // request waits for its reply or its timeout, so confirming is blocked during those
            // times.
            return !_configurationManagerViewModel.IsWorking;
        }

        public ConfirmCommand(ConfigurationsManagerViewModel locatorManagerViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _configurationManagerViewModel = locatorManagerViewModel;
            // Without this subscription CanExecute would never be queried again, and a bound
            // button would keep whatever enabled state it had when it first appeared.
            _configurationManagerViewModel.PropertyChanged += _locatorManagerViewModel_PropertyChanged;
        }

        private void _locatorManagerViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only IsWorking affects CanExecute, so other notifications are ignored; nameof yields
            // "IsWorking", the same string the view model passes to OnPropertyChanged.
            if (e.PropertyName.Equals(nameof(_configurationManagerViewModel.IsWorking)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // Every row except index 0 is treated as a sub-project and is keyed by its own
            // ConfigurationIndex.
            foreach (var locRow in _configurationManagerViewModel.ConfigurationsManagerViewSource.Where(l => l.ConfigurationIndex != 0))
            {
                ConfigurationModel.Instance.UpdateSubProjectInfos(
                    locRow.ConfigurationIndex,
                    locRow.MacAddress,
                    locRow.WanIpAddress,
                    locRow.LanIpAddress,
                    locRow.CurrentProjectName
                    );
            }
            // SingleOrDefault returns null when no row has index 0 and throws if more than one
            // does; AddConfigurations adds exactly one master row with index 0.
            var masterRow = _configurationManagerViewModel.ConfigurationsManagerViewSource.SingleOrDefault(l => l.ConfigurationIndex == 0);
            if (masterRow != null)
            {
                ConfigurationModel.Instance.UpdateMasterProjectInfos(
                    0,
                    masterRow.MacAddress,
                    masterRow.WanIpAddress,
                    masterRow.LanIpAddress,
                    masterRow.CurrentProjectName
                    );
            }

            // The pending timeout task is set to Killing before IsDone is raised, so the wait for
            // an address reply is closed off first.
            _configurationManagerViewModel.Close();
            // IsDone raises PropertyChanged only when its value changes, so only the first confirm
            // produces the notification.
            _configurationManagerViewModel.IsDone = true;
        }
    }
}
