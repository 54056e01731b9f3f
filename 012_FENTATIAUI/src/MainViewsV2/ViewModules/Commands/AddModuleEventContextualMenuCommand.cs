/*
 * Backs the contextual-menu entry for adding a module at the location last selected in the module
 * view. CanExecute refuses only while live data is on or a task is running; it does not look at
 * the selection. Execute first checks whether the installation has any configured network. If
 * there is none, it asks the user whether to add a master generator and may open that wizard
 * before the module wizard. The constructor's PropertyChanged subscription, undone by
 * DeregisterEvents, re-raises CanExecuteChanged through the dispatcher.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Wizards;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
	public class AddModuleEventContextualMenuCommand : ICommand
	{
		private readonly UcModuleViewModel _ucModuleViewModel;
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		public event EventHandler CanExecuteChanged;

		protected System.Windows.Threading.Dispatcher Dispatcher => _dispatcher;

        public bool CanExecute(object parameter)
        {
            if (_ucModuleViewModel == null) return false;
            if (CurrInstallation.IsLiveDataEnabled)
                return false;

            if (CurrInstallation.IsTaskInProgress)
                return false;

            // Unlike the master-generator command, no network or location condition applies here.
            return true;
        }
		public AddModuleEventContextualMenuCommand(UcModuleViewModel ucModuleViewModel)
		{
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
            // Only SelectedItem and IsLiveDataEnabled changes trigger a re-query; IsTaskInProgress
            // changes are not watched by this handler.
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
            // With zero configured networks the user is offered a master generator first. Whatever
            // the answer, the module wizard still opens afterwards, so both branches end in the
            // same AddModule call.
            if (CurrInstallation.NetRepos.ConfiguredNetworks.Count == 0)
            {
                if (ConfigurationModel.Instance.Dialog.ShowDialogWarning(Localization.Keys.Configuration.UserMessages.Questions.NoMasterGeneratorAddOne, DialogChoices.YesNo) == true)
                {
                    // For a line location the master-generator wizard receives the parent
                    // location; any other location is passed unchanged.
                    if (_ucModuleViewModel.Context.LastSelectedLocation.IsLineLocation())
                    {
                        WizardHelper.AddModuleSubMasterGenerator(_ucModuleViewModel.Context.LastSelectedLocation.Parent);
                    }
                    else
                    {
                        WizardHelper.AddModuleSubMasterGenerator(_ucModuleViewModel.Context.LastSelectedLocation);
                    }
                }
                // The "NONE" argument and the Module family are passed identically in both
                // branches, always with the selected location itself rather than its parent.
                WizardHelper.AddModule("NONE", _ucModuleViewModel.Context.LastSelectedLocation, Model.Common.ElementFamilies.Module);
            }
            else
            {
                WizardHelper.AddModule("NONE", _ucModuleViewModel.Context.LastSelectedLocation, Model.Common.ElementFamilies.Module);
            }
            return;
        }
	}
}
