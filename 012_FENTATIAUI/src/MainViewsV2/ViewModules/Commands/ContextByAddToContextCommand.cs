/*
 * Provides a WPF command that adds the module row selected in the view to the view's context by
 * its Id. Selection and live-data changes on the view model raise CanExecuteChanged through the
 * dispatcher. CanExecute then requires live data off, no task in progress and a selected row.
 * DeregisterEvents removes the handler attached in the constructor.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
    /// <summary>
    ///  Command to AddToContext
    /// </summary>
    public class ContextByAddToContextCommand : ICommand
    {
        readonly UcModuleViewModel _ucModuleViewModel;
        /// <summary>
        /// Falls back to the current thread's dispatcher when no WPF Application is running.
        /// </summary>
        private readonly System.Windows.Threading.Dispatcher _dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
        
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel == null) return false;
            return !CurrInstallation.IsLiveDataEnabled
                   && !CurrInstallation.IsTaskInProgress
                   && _ucModuleViewModel.SelectedItem != null;
        }

        public ContextByAddToContextCommand(UcModuleViewModel ucModuleViewModel)
        {
            _ucModuleViewModel = ucModuleViewModel;
            _ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
        }

        /// <summary>
        /// Deregistrazione eventi
        /// </summary>
        public void DeregisterEvents()
        {
            _ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
        }

        private void _ucModuleViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("SelectedItem") || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    CanExecuteChanged?.Invoke(this, new EventArgs());
                }, DispatcherPriority.Normal);
            }
        }

        private static Installation CurrInstallation => Installation.GetInstance();

        public void Execute(object parameter)
        {
            // Checked again because Execute can be called without a preceding CanExecute, and the
            // selection may have been cleared in between; with no selection nothing happens.
            if (_ucModuleViewModel.SelectedItem != null)
            {
                // Only the row's Id is handed over, not the row object itself.
                _ucModuleViewModel.Context.AddToContext(_ucModuleViewModel.SelectedItem.Id, false);
            }
        }

        #endregion ICommand Members
    }
}
