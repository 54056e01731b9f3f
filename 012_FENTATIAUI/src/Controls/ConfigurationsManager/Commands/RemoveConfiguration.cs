/*
 * Command that deletes the selected configuration from both the model and the manager's list. It
 * is enabled only when the manager is not working, a configuration is selected, the selection's
 * index is not 0 and the selection is not active. CanExecuteChanged is re-raised on list changes
 * and on IsWorking or SelectedConfiguration notifications. Execute removes the rows from the list
 * only after the model confirms the removal.
 */
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ConfigurationsManager.Commands
{
    public class RemoveConfiguration : ICommand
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
            // All four conditions must hold: for example, a selected inactive configuration with
            // index 2 can be removed, but the one with index 0 never can, active or not.
            return !_configurationManagerViewModel.IsWorking
                   && _configurationManagerViewModel.SelectedConfiguration != null
                   && _configurationManagerViewModel.SelectedConfiguration.ConfigurationIndex != 0
                   && !_configurationManagerViewModel.SelectedConfiguration.IsActive;
        }

        public event EventHandler CanExecuteChanged;

        public RemoveConfiguration(ConfigurationsManagerViewModel locatorManagerViewModel)
        {
            // Uses the application dispatcher when an Application exists, and otherwise the
            // dispatcher of the constructing thread.
            _dispatcher = Application.Current != null
                              ? Application.Current.Dispatcher
                              : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            this._configurationManagerViewModel = locatorManagerViewModel;
            this._configurationManagerViewModel.ConfigurationsManagerViewSource.CollectionChanged +=
                OnLocatorObjectListChanged;
            this._configurationManagerViewModel.PropertyChanged += _locatorLocatorViewModel_PropertyChanged;
        }

        private void OnLocatorObjectListChanged(object sender,
                                                NotifyCollectionChangedEventArgs e)
        {
            if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs());
        }

        private void _locatorLocatorViewModel_PropertyChanged(object sender,
                                                              System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Either property can flip the outcome of CanExecute, so both trigger a re-query
            // through the captured dispatcher.
            if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("SelectedConfiguration"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null) CanExecuteChanged(this, new EventArgs());
                }, System.Windows.Threading.DispatcherPriority.Normal);
            }
        }

        public void Execute(object parameter)
        {
            // RemoveSubProject reports success as a bool; when it returns false the list is left
            // untouched.
            if (ConfigurationModel.Instance.RemoveSubProject(_configurationManagerViewModel.SelectedConfiguration.ConfigurationIndex))
            {

                // ToList runs the filter to the end before any Remove, so SelectedConfiguration is
                // read for every row before the list changes, and every row with that index is
                // removed, not just the first.
                foreach (var viewModel in _configurationManagerViewModel.ConfigurationsManagerViewSource.Where(
                c => c.ConfigurationIndex == _configurationManagerViewModel.SelectedConfiguration.ConfigurationIndex).ToList())
                {
                    _configurationManagerViewModel.ConfigurationsManagerViewSource.Remove(viewModel);
                }
            }

        }
    }
}
