/*
 * Pastes the module held by the shared CopyPasteHelper singleton. CanExecute requires a selection,
 * no live data or running task, an IModule as NextElementToPaste and IsPasteEnable on the helper.
 * Execute then calls Paste while a wait cursor is shown. Alt+V is exposed through Gesture and
 * InputGestureText. It re-raises CanExecuteChanged on the dispatcher when the view model reports
 * SelectedItem or IsLiveDataEnabled changes, until DeregisterEvents detaches the handler.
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
using FENTATIA.Model.Tasks.PasteSpecial;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    public class PasteModuleCommand : ICommand
    {
        private readonly UcModuleViewModel _ucModuleViewModel;

        private readonly System.Windows.Threading.Dispatcher _dispatcher;

        public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        private static CopyPasteHelper CopyManager => CopyPasteHelper.GetInstance();

        private static Installation CurrInstallation => Installation.GetInstance();

        public KeyGesture Gesture { get; set; }

        public string InputGestureText { get; set; }

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel?.SelectedItem == null)
                return false;

            if (CurrInstallation.IsLiveDataEnabled || CurrInstallation.IsTaskInProgress)
                return false;

            // Only an IModule waiting in the helper enables pasting; an element of another type
            // leaves the command disabled.
            return (CopyManager.NextElementToPaste is IModule) && CopyManager.IsPasteEnable;
        }

        public PasteModuleCommand(UcModuleViewModel ucModuleViewModel)
        {
            _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;

            InputGestureText = "Alt+V";
            // The gesture is only stored for the view to use; the command itself registers no key
            // binding.
            Gesture = new KeyGesture(Key.V, ModifierKeys.Alt);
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

        public void Execute(object parameter)
        {
            // The wait cursor covers the synchronous Paste call and is cleared after it returns.
            Mouse.OverrideCursor = Cursors.Wait;
            // Both arguments are null.
            CopyManager.Paste(null, null);
            Mouse.OverrideCursor = null;
        }
    }
}
