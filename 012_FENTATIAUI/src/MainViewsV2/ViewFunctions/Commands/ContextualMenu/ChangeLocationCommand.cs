/*
 * Moves the selected function to another location picked through an ElementFinder. CanExecute
 * requires live data off, no installation task in progress and a selected row. The command raises
 * CanExecuteChanged on the UI dispatcher whenever the view model reports a change to one of those
 * three property names. Execute resolves the selected FxId to an installed IFunction, asks the
 * finder for a location starting from the function's current one, and assigns the result only when
 * it differs.
 */
using System;
using FENTATIA.UI.Extensions;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Finder;
using FENTATIA.Model.Installation.StandardCriteria;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    public class ChangeLocationCommand : ICommand
    {
        private readonly UcFunctionViewModel _ucFunctionViewModel;
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public ChangeLocationCommand(UcFunctionViewModel ucFunctionViewModel)
        {
            // Without a WPF Application object, the dispatcher of the thread that builds the
            // command is used instead.
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucFunctionViewModel = ucFunctionViewModel;
            _ucFunctionViewModel.PropertyChanged += UcFunctionViewModelOnPropertyChanged;
        }

        void UcFunctionViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any other property name is ignored, so only changes that can flip CanExecute trigger
            // a requery.
            if (!e.PropertyName.Equals("IsLiveDataEnabled") &&
              !e.PropertyName.Equals("IsTaskInProgress") &&
              !e.PropertyName.Equals("SelectedItem")) return;

            Dispatcher.InvokeIfRequired(() =>
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            });
        }

        private static Installation CurrInstallation => Installation.GetInstance();
        public bool CanExecute(object parameter) => !_ucFunctionViewModel.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress && _ucFunctionViewModel.SelectedItem != null;
        public void Execute(object parameter)
        {
            if (_ucFunctionViewModel.SelectedItem == null)
                return;
            var function = CurrInstallation.GetInstalled(_ucFunctionViewModel.SelectedItem.FxId) as IFunction;
            if (function == null)
                return;
            var _elementFinder = new ElementFinder();

            // The criteria start with an empty list of ints.
            LocationSearchCriteria locationSearchCriteria = new LocationSearchCriteria(new List<int>());
            var location = _elementFinder.GetSelectedLocation(locationSearchCriteria, function.CurrentLocation.UId, _ucFunctionViewModel.SelectedItem.FxId);
            // A null result or the same UId leaves the function untouched; the new location is set
            // through the installation entry cast to ISignalProvider.
            if (location != null && location.UId != function.CurrentLocation.UId)
            {
                ((ISignalProvider)CurrInstallation[_ucFunctionViewModel.SelectedItem.FxId]).CurrentLocation = location;
            }
        }
    }
}
