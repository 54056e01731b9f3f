/*
 * Two WPF commands that act on an FnLiveDataViewModel. EditCommand looks up the function in the
 * Installation singleton by the view model's model id and opens the smart light edit wizard for
 * it. ShowHideLiveCommandPanelCommand switches the view model's live command panel between visible
 * and collapsed. It also listens to the view model and raises CanExecuteChanged when
 * IsLiveDataEnabled changes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using FENTATIA.Model;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.UI.LiveDataControls.Functions.SmartLight.Commands;
using FENTATIA.Events;
using FENTATIA.ObjectModel;
using FENTATIA.Localization;
using FENTATIA.UI.Wizards;
using FENTATIA.ObjectModel.Extensions;

namespace FENTATIA.UI.LiveDataControls.Functions.SmartLight.Commands
{
    public class EditCommand : System.Windows.Input.ICommand
    {
        private FnLiveDataViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public EditCommand(FnLiveDataViewModel vm)
        {
            _vm = vm;
        }

        public bool CanExecute(object parameter)
        {
            return _vm != null;
        }

        public void Execute(object parameter)
        {
            // If the indexer result is not an IFunction, the as-cast yields null and no wizard
            // opens.
            var fx = Installation.GetInstance()[_vm.GetFxModelId()] as IFunction;

            if (fx != null)
            {
                WizardHelper.EditFunctionSmartLight(fx);
            }
        }
    }

    public class ShowHideLiveCommandPanelCommand : System.Windows.Input.ICommand
    {
        private FnLiveDataViewModel _vm;

        public event EventHandler CanExecuteChanged;

        public ShowHideLiveCommandPanelCommand(FnLiveDataViewModel vm)
        {
            _vm = vm;
            // A null view model throws here, and the view model's event keeps a reference to this
            // command afterwards.
            _vm.PropertyChanged += OnVmPropertyChanged;
        }

        private void OnVmPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsLiveDataEnabled")
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            }
        }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            // A Hidden value matches neither branch, so the panel is left unchanged.
            if (_vm.LiveCommanadPanelVisibility == Visibility.Visible)
            {
                _vm.LiveCommanadPanelVisibility = Visibility.Collapsed;
            }
            else if (_vm.LiveCommanadPanelVisibility == Visibility.Collapsed)
            {
                _vm.LiveCommanadPanelVisibility = Visibility.Visible;
            }
        }
    }
}
