/*
 * Deletes the selected function through CopyPasteHelper and exposes an Alt+Delete gesture. It is
 * enabled when a row is selected, live data is off, no installation task is running and the copy
 * helper allows deletion. It is requeried on the UI dispatcher for SelectedItem, IsRowSelected,
 * IsLiveDataEnabled and IsTaskInProgress, and for any property whose name contains ExecuteFx.
 * Execute first drops a pending paste of the same function. It then removes the function from its
 * context if it is in one, and finally deletes it while the wait cursor is shown.
 */
using System;
using FENTATIA.UI.Extensions;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.ContextualMenu
{
    public class DeleteFunctionCommand : ICommand
    {
        private readonly UcFunctionViewModel _ucFunctionViewModel;
        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }
        protected static CopyPasteHelper CopyManager => CopyPasteHelper.GetInstance();
        private static Installation CurrInstallation => Installation.GetInstance();
        public KeyGesture Gesture { get; set; }

        public string InputGestureText { get; set; }

        public DeleteFunctionCommand(UcFunctionViewModel ucFunctionViewModel)
        {
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucFunctionViewModel = ucFunctionViewModel;
            _ucFunctionViewModel.PropertyChanged += UcFunctionViewModelOnPropertyChanged;
            // Display text only; the key binding itself is the Gesture set next.
            InputGestureText = "Alt+Canc";
            Gesture = new KeyGesture(Key.Delete, ModifierKeys.Alt);
        }

        void UcFunctionViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.Equals("IsLiveDataEnabled") &&
              !e.PropertyName.Equals("IsTaskInProgress") &&
              !e.PropertyName.Equals("SelectedItem") &&
              !e.PropertyName.Equals("IsRowSelected") &&
              !e.PropertyName.Contains("ExecuteFx")) return;

            Dispatcher.InvokeIfRequired(() =>
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            });
        }

        public bool CanExecute(object parameter)
        {
            if (_ucFunctionViewModel.SelectedItem == null)
                return false;

            return !_ucFunctionViewModel.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress && 
                (CopyManager.IsDeleteEnable);
        }
        /// <summary>
        /// Relies on SelectedItem being non-null, which CanExecute requires before the command can
        /// run.
        /// </summary>
        public void Execute(object parameter)
        {
            // Resetting the copy helper first keeps a later paste from pointing at the function
            // about to be deleted.
            if (CopyManager.NextElementToPaste != null && CopyManager.NextElementToPaste.UId == _ucFunctionViewModel.SelectedItem.FxId)
            {
                CopyManager.Reset();
            }
            var function = CurrInstallation.GetInstalled(_ucFunctionViewModel.SelectedItem.FxId) as IFunction;
            if (function == null)
                return;

            // The wait cursor applies to the whole application until it is set back to null after
            // DeleteFunction returns.
            Mouse.OverrideCursor = Cursors.Wait;

            if (function.IsInContext) //remove to context
            {
                ContextHelper.GetInstance().RemoveFromContext(function);
            }

            CopyPasteHelper.DeleteFunction(function);
            Mouse.OverrideCursor = null;
        }
    }
}
