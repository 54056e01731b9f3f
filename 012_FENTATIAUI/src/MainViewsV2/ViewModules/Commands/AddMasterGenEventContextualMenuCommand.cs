/*
 * Backs a contextual-menu entry that opens the wizard for adding a sub master generator at the
 * location last selected in the module view. CanExecute reads the shared Installation singleton
 * and the view model's context. The constructor subscribes to the view model's PropertyChanged, so
 * a change of SelectedItem or IsLiveDataEnabled re-raises CanExecuteChanged on the UI dispatcher.
 * DeregisterEvents should be called when the command is dropped, because the view model's event
 * holds a reference to the command.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
	public class AddMasterGenEventContextualMenuCommand : ICommand
	{
		private readonly UcModuleViewModel _ucModuleViewModel;
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		public event EventHandler CanExecuteChanged;

		protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

		public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel == null) return false;

            // Editing is blocked while live data runs or while another installation task is in
            // progress.
            if (CurrInstallation.IsLiveDataEnabled)
                return false;

            if (CurrInstallation.IsTaskInProgress)
                return false;

			// Enabled only when both network checks on NetRepos pass and the selected location is
			// not a line location; any other combination returns false.
			if (CurrInstallation.NetRepos.IsAvailableDuplineNetwork() && CurrInstallation.NetRepos.IsAvailableNetwork(NetworkFamilies.SmartDupline) && !_ucModuleViewModel.Context.LastSelectedLocation.IsLineLocation())
			{
				return true;
			}
			return false;
        }

		public AddMasterGenEventContextualMenuCommand(UcModuleViewModel ucModuleViewModel)
		{
            // Without a WPF Application (Application.Current is null), the dispatcher of the
            // constructing thread is used instead.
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
            // The string literal must match the name the view model raises; other property names
            // do not make bound controls re-query CanExecute.
            if (e.PropertyName.Equals(nameof(_ucModuleViewModel.SelectedItem)) || e.PropertyName.Equals("IsLiveDataEnabled"))
            {
                Dispatcher.InvokeIfRequired(() =>
                {
                    if (CanExecuteChanged != null)
                    {
                        CanExecuteChanged(this, new EventArgs());
                    }
                });
            }
        }
        private static Installation CurrInstallation => Installation.GetInstance();
        public void Execute(object parameter)
		{
			WizardHelper.AddModuleSubMasterGenerator(_ucModuleViewModel.Context.LastSelectedLocation);
			return;
		}
        
	}
}
