/*
 * Deletes the selected module from the installation, showing a wait cursor meanwhile. Execute
 * first resets the CopyPasteHelper if the pending paste item is the module being deleted. It then
 * removes the module from its context when it is in one, and calls CopyPasteHelper.DeleteModule.
 * CanExecute also depends on the helper's IsDeleteEnable flag. The command listens to both the
 * view model and its Context, so selection, live-data and last-selected-element changes all
 * re-raise CanExecuteChanged on the dispatcher. DeregisterEvents detaches both handlers.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    public class DeleteModuleCommand : ICommand
    {
        private readonly UcModuleViewModel _ucModuleViewModel;

        public event EventHandler CanExecuteChanged;

        private static CopyPasteHelper CopyManager => CopyPasteHelper.GetInstance();

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public KeyGesture Gesture { get; set; }

        public string InputGestureText { get; set; }

        private static Installation CurrInstallation => Installation.GetInstance();

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel?.SelectedItem == null)
                return false;

            if (CurrInstallation.IsLiveDataEnabled || CurrInstallation.IsTaskInProgress)
                return false;

            // SelectedItem was already checked above, so this result reduces to IsDeleteEnable.
            return CopyManager.IsDeleteEnable && _ucModuleViewModel.SelectedItem != null;
        }

        public DeleteModuleCommand(UcModuleViewModel ucModuleViewModel)
        {
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
            // Context is dereferenced at construction, so the view model must already have one;
            // the same Context object is unsubscribed in DeregisterEvents.
            _ucModuleViewModel.Context.PropertyChanged += Context_PropertyChanged;

            InputGestureText = "Alt+Canc";
            Gesture = new KeyGesture(Key.Delete, ModifierKeys.Alt);
        }

        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
            _ucModuleViewModel.Context.PropertyChanged -= Context_PropertyChanged;
        }

        private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(_ucModuleViewModel.Context.LastSelectedElement)))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                });
            }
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

        public void Execute(object parameter)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            // Resetting first stops the helper from holding a module that is about to be removed:
            // for example, NextElementToPaste.UId 7 and SelectedItem.Id 7 trigger Reset.
            if (CopyManager.NextElementToPaste != null && CopyManager.NextElementToPaste.UId == _ucModuleViewModel.SelectedItem.Id)
                CopyManager.Reset();
            if (CurrInstallation[_ucModuleViewModel.SelectedItem.Id] is IModule module)
            {
                // Modules in a context are taken out of it before DeleteModule is called.
                if (module.IsInContext)
                    Model.Helpers.ContextHelper.GetInstance().RemoveFromContext(module);

                CopyPasteHelper.DeleteModule(module);
            }
            Mouse.OverrideCursor = null;
        }
    }
}
