/*
 * Pastes the element held by CopyPasteHelper and exposes an Alt+V gesture. It is enabled only when
 * live data is off, no installation task is running, the helper allows pasting and the pending
 * element is an IFunction. It listens to two sources: the view model for IsLiveDataEnabled,
 * IsTaskInProgress and SelectedItem, and the shared copy helper for IsPasteEnable. A change from
 * either source raises CanExecuteChanged on the UI dispatcher. Execute calls Paste while the wait
 * cursor is shown.
 */
using System;
using FENTATIA.UI.Extensions;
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
    public class PasteFunctionCommand : ICommand
    {
        private readonly UcFunctionViewModel _ucFunctionViewModel;
        public event EventHandler CanExecuteChanged;
        protected System.Windows.Threading.Dispatcher Dispatcher { get; }
        protected static CopyPasteHelper CopyManager => CopyPasteHelper.GetInstance();
        private static Installation CurrInstallation => Installation.GetInstance();
        public KeyGesture Gesture { get; set; }
        public string InputGestureText { get; set; }

        public PasteFunctionCommand(UcFunctionViewModel ucFunctionViewModel)
        {
            Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
            _ucFunctionViewModel = ucFunctionViewModel;
            _ucFunctionViewModel.PropertyChanged += UcFunctionViewModelOnPropertyChanged;
            // The shared copy helper keeps a reference to this command through the subscription.
            CopyManager.PropertyChanged += CopyManagerOnPropertyChanged;
            InputGestureText = "Alt+V";
            Gesture = new KeyGesture(Key.V, ModifierKeys.Alt);
        }

        private void CopyManagerOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only IsPasteEnable from the helper triggers a requery.
            if (!e.PropertyName.Equals("IsPasteEnable")) return;

            Dispatcher.InvokeIfRequired(() =>
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            });
        }

        void UcFunctionViewModelOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (!e.PropertyName.Equals("IsLiveDataEnabled") &&
              !e.PropertyName.Equals("IsTaskInProgress") &&
              !e.PropertyName.Equals("SelectedItem")) return;

            Dispatcher.InvokeIfRequired(() =>
            {
                CanExecuteChanged?.Invoke(this, new EventArgs());
            });
        }

        /// <summary>
        /// The is-check also fails when NextElementToPaste is null.
        /// </summary>
        public bool CanExecute(object parameter) => !_ucFunctionViewModel.IsLiveDataEnabled && !CurrInstallation.IsTaskInProgress && (CopyManager.IsPasteEnable && CopyManager.NextElementToPaste is IFunction);
        public void Execute(object parameter)
        {
            // The wait cursor covers the whole application until Paste returns.
            Mouse.OverrideCursor = Cursors.Wait;

            CopyManager.Paste();
            Mouse.OverrideCursor = null;
        }
    }
}
