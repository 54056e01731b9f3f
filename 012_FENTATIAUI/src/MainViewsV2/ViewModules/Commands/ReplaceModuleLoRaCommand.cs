using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Windows.Import.LoRa;
using ICommand = System.Windows.Input.ICommand;
using Installation = FENTATIA.Model.Installation.Installation;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
	/// <summary>
	/// Opens the LoRa adapter replacement dialog for the module in the selected row.
	/// </summary>
	public class ReplaceModuleLoRaCommand : ICommand
	{
        readonly UcModuleViewModel _ucModuleViewModel;
		/// <summary>
		/// Falls back to the current thread's dispatcher when no WPF Application exists.
		/// </summary>
		private readonly System.Windows.Threading.Dispatcher _dispatcher = Application.Current != null ? Application.Current.Dispatcher : Dispatcher.CurrentDispatcher;
        
        protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        #region ICommand Members

        public event EventHandler CanExecuteChanged;

        static Installation CurrInstallation => Installation.GetInstance();

        public bool CanExecute(object parameter)
        {
            // The null-conditional covers both a missing view model and an empty selection.
            if(_ucModuleViewModel?.SelectedItem == null) return false;

            if(CurrInstallation.IsLiveDataEnabled || CurrInstallation.IsTaskInProgress) return false;
            // Tests the IModuleLoRa interface directly, unlike the export command, which uses
            // IsLoRa().
            return CurrInstallation[_ucModuleViewModel.SelectedItem.Id] is IModuleLoRa;
        }

        public ReplaceModuleLoRaCommand(UcModuleViewModel ucModuleViewModel)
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

        public void Execute(object parameter)
        {
            // Only the id is passed to the window.
            var window = new ReplaceAdapterLoRaWindow(_ucModuleViewModel.SelectedItem.Id);
            // Modal: Execute returns only after the window has been closed.
            window.ShowDialog();
        }

        #endregion ICommand Members
    }
}
