/*
 * Command that appends a new sub-project configuration to the manager's list. CanExecute is false
 * while the manager view model is working or the list already holds more than 10 entries.
 * CanExecuteChanged is re-raised whenever the list changes or IsWorking changes. Execute asks the
 * ConfigurationModel singleton to create a sub-project, reads it back by its index and copies its
 * values into a new ConfigurationViewModel. Adding that row to the list raises CollectionChanged,
 * which re-evaluates this command.
 */
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Configurations;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ConfigurationsManager.Commands
{
    public class AddConfigurationCommand : ICommand
    {
        private readonly ConfigurationsManagerViewModel _configurationManagerViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;
        protected System.Windows.Threading.Dispatcher Dispatcher
        {
            get { return _dispatcher; }
        }

        public bool CanExecute(object parameter)
        {
            if (_configurationManagerViewModel == null)
            {
                return false;
            }
            // The test is Count > 10: with 10 entries another add is still allowed, and after it
            // Count is 11 and the command disables.
            return !_configurationManagerViewModel.IsWorking
                   && !(_configurationManagerViewModel.ConfigurationsManagerViewSource.Count > 10);
        }

        public event EventHandler CanExecuteChanged;

        public AddConfigurationCommand(ConfigurationsManagerViewModel locatorManagerViewModel)
        {
            // Uses the application dispatcher when an Application exists, and otherwise the
            // dispatcher of the constructing thread.
            _dispatcher = Application.Current != null
                              ? Application.Current.Dispatcher
                              : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            // The argument is dereferenced at once, so a null view model throws here and never
            // reaches the null check in CanExecute.
            this._configurationManagerViewModel = locatorManagerViewModel;
            this._configurationManagerViewModel.ConfigurationsManagerViewSource.CollectionChanged +=
                OnLocatorObjectListCollectionChanged;
            this._configurationManagerViewModel.PropertyChanged += _locatorLocatorViewModel_PropertyChanged;
        }

        private void _locatorLocatorViewModel_PropertyChanged(object sender,
                                                              System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("IsWorking"))
            {
                // The IsWorking notification is passed to the InvokeIfRequired extension of the
                // captured dispatcher at Normal priority before the event is raised.
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs());
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }


        private void OnLocatorObjectListCollectionChanged(object sender,
                                                          NotifyCollectionChangedEventArgs e)
        {
            // Collection changes raise CanExecuteChanged directly on the thread that changed the
            // list.
            if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs());
        }

        public void Execute(object parameter)
        {
            var index = ConfigurationModel.Instance.AddNewSubProject();

            // A null index means the model created no sub-project; nothing is added and the
            // command state stays as it was.
            if (!index.HasValue)
            {
                return;
            }

            var objModel = ConfigurationModel.Instance.GetSubProjectByIndex(index.Value);

            var configuration = new ConfigurationViewModel(_configurationManagerViewModel)
            {
                ConfigurationId = objModel.Identifier.Id,

                ConfigurationIndex = objModel.Index.Value,

                ConfigurationIndexString = Common.UILabels.Config.Localize() + " " + objModel.Index.Value,

                IsActive = objModel.IsActive.Value,

                CurrentProjectName = objModel.CurrentProjectName.Value,

                MacAddress = objModel.MacAddress.Value,

                WanIpAddress = objModel.WanIpAddress.Value,

                LanIpAddress = objModel.LanIpAddress.Value,

                CompiledVisibility = objModel.IsNecessaryCompiling.Value ? Visibility.Collapsed : Visibility.Visible
            };

            // Adding the row raises CollectionChanged, so OnLocatorObjectListCollectionChanged
            // re-evaluates the 10-entry limit.
            _configurationManagerViewModel.ConfigurationsManagerViewSource.Add(configuration);
        }
    }
}
