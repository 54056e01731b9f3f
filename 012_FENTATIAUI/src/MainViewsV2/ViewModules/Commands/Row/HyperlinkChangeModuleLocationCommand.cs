/*
 * Row hyperlink command that lets the user pick a new location for a module. Execute resolves the
 * row id to an installation module. It then opens the element finder with empty search criteria,
 * the module's current location and the module id. If a location comes back, the module's location
 * is set and the installation is updated. It is executable whenever a row was given.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands.Row
{
    public class HyperlinkChangeModuleLocationCommand : ICommand
    {
        private readonly RowModuleViewModel _rowModuleViewModel;
        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_rowModuleViewModel == null) return false;

            return true;
        }

        public HyperlinkChangeModuleLocationCommand(RowModuleViewModel rowModuleViewModel)
        {

            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _rowModuleViewModel = rowModuleViewModel;
            _rowModuleViewModel.PropertyChanged += _rowModuleViewModel_PropertyChanged;
        }

        public void DeregisterEvents()
        {
            _rowModuleViewModel.PropertyChanged -= _rowModuleViewModel_PropertyChanged;
        }

        private void _rowModuleViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        private static Installation CurrInstallation => Installation.GetInstance();

        public void Execute(object parameter)
        {
            // A row whose element is not a module is ignored.
            if (CurrInstallation[_rowModuleViewModel.Id] is Model.Interfaces.IModule module)
            {
                var finder = new FENTATIA.UI.Finder.ElementFinder();
                // A null result, meaning no location was picked, leaves the module unchanged.
                var newLoc = finder.GetSelectedLocation(new Model.Installation.StandardCriteria.LocationSearchCriteria(new List<int>()), module.CurrentLocation.UId, module.UId);
                if (newLoc != null)
                {
                    ((Model.Interfaces.ISignalProvider)CurrInstallation[module.UId]).CurrentLocation = newLoc;
                    // The same element is assumed to implement ISignalProvider; the explicit cast
                    // throws if it does not.
                    CurrInstallation.Update(module);
                }

            }
        }

        private CopyPasteHelper CopyManager
        {
            get { return CopyPasteHelper.GetInstance(); }
        }
    }
}
