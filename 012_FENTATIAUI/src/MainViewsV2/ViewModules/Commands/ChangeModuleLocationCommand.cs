/*
 * Moves the selected module to another location chosen by the user. Execute resolves the selected
 * item's Id against the Installation singleton. It then asks an ElementFinder for a location,
 * seeded with the current location and the module's Id. The result is assigned as the element's
 * CurrentLocation only when a different location was picked. CanExecute requires a selection and
 * no live data or running task. The constructor hooks the view model's PropertyChanged so that
 * selection and live-data changes re-raise CanExecuteChanged on the dispatcher, until
 * DeregisterEvents detaches it.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Finder;
using ICommand = System.Windows.Input.ICommand;
using FENTATIA.Model.Installation.StandardCriteria;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    public class ChangeModuleLocationCommand : ICommand
    {
        private readonly UcModuleViewModel _ucModuleViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel == null) return false;

            if (CurrInstallation.IsLiveDataEnabled)
                return false;

            if (CurrInstallation.IsTaskInProgress)
                return false;

            return _ucModuleViewModel.SelectedItem != null;
        }

        public ChangeModuleLocationCommand(UcModuleViewModel ucModuleViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_ucModuleViewModel.SelectedItem)) || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
            }
        }

        private static Installation CurrInstallation => Installation.GetInstance();

        public void Execute(object parameter)
        {
            // Stays null unless the Id resolves in the installation and GetInstalled returns an
            // IModule; either failure makes Execute do nothing.
            IModule installedModule = null;

            if (_ucModuleViewModel.SelectedItem != null)
            {
                if (CurrInstallation[_ucModuleViewModel.SelectedItem.Id] != null)
                {
                    installedModule = CurrInstallation.GetInstalled(_ucModuleViewModel.SelectedItem.Id) as IModule;
                }
            }

            if (_ucModuleViewModel.SelectedItem != null && installedModule != null)
            {
                var finder = new ElementFinder();

                // The criteria are built from an empty list of ints.
                var criteria = new LocationSearchCriteria(new System.Collections.Generic.List<int>());

                // A null result leaves the module where it is.
                var selectedLocation = finder.GetSelectedLocation(criteria, _ucModuleViewModel.SelectedItem.LocationId, _ucModuleViewModel.SelectedItem.Id);

                // Picking the module's current location changes nothing: for example, LocationId
                // 12 and a returned UId of 12 skip the assignment. The write goes through the
                // installation indexer and an ISignalProvider cast, not through installedModule.
                if (selectedLocation != null && selectedLocation.UId != _ucModuleViewModel.SelectedItem.LocationId)
                {
                    ((ISignalProvider)CurrInstallation[_ucModuleViewModel.SelectedItem.Id]).CurrentLocation = selectedLocation;
                }
            }
        }
    }
}
