/*
 * Context-menu command that opens the module wizard for a RAM module on the last selected
 * location. It is enabled only for a selected location item that is not a lane location, and only
 * while live data and tasks are off. Execute first checks whether any network is configured. If
 * none is, a Yes/No warning offers to add a master generator before the module wizard opens. As in
 * AddLocationCommand, CanExecute is re-queried on SelectedItem, IsLiveDataEnabled and
 * LastSelectedElement changes, marshalled through the stored dispatcher.
 */
using System;
using FENTATIA.UI.Extensions;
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

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddModuleCommand : ICommand {
		private readonly UcLocationViewModel _ucLocationViewModel;
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		public event EventHandler CanExecuteChanged;
		protected System.Windows.Threading.Dispatcher Dispatcher {
			get {
				return _dispatcher;
			}
		}
		private Installation CurrInstallation {
			get {
				return Installation.GetInstance();
			}
		}

		public bool CanExecute(object parameter) {
			if (_ucLocationViewModel == null) {
				return false;
			}
			if (CurrInstallation.IsLiveDataEnabled) {
				return false;
			}
			if (CurrInstallation.IsTaskInProgress) {
				return false;
			}
			if (_ucLocationViewModel.SelectedItem == null) {
				return false;
			}
			// Modules are offered only on locations, unlike AddLocationCommand, which also accepts
			// other elements.
			if (!_ucLocationViewModel.SelectedItem.IsLocation) {
				return false;
			}
			if ((CurrInstallation[_ucLocationViewModel.SelectedItem.Id] as Model.Interfaces.ILocation).IsLaneLocation()) {
				return false;
			}
			return true;
		}

		public AddModuleCommand(UcLocationViewModel ucLocationViewModel) {
			_dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
			_ucLocationViewModel = ucLocationViewModel;
			_ucLocationViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
			_ucLocationViewModel.Context.PropertyChanged += Context_PropertyChanged;
		}

		public void DeregisterEvents() {
			_ucLocationViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
			_ucLocationViewModel.Context.PropertyChanged -= Context_PropertyChanged;
		}

		private void _ucModuleViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			if (e.PropertyName.Equals(nameof(UcLocationViewModel.SelectedItem))) {
				Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
			}

			if (e.PropertyName.Equals(nameof(UcLocationViewModel.IsLiveDataEnabled))) {
				Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
			}
		}

		private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (e.PropertyName.Equals(nameof(_ucLocationViewModel.Context.LastSelectedElement))) {
				Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
			}
		}

		/// <summary>
		/// The selection check is repeated here, but the wizards below use the context's
		/// LastSelectedLocation, not SelectedItem.
		/// </summary>
		public void Execute(object parameter) {
			if (_ucLocationViewModel.SelectedItem == null) {
				return;
			}

			// An empty ConfiguredNetworks list triggers the offer to create a master generator
			// first.
			if (CurrInstallation.NetRepos.ConfiguredNetworks.Count == 0) {
				// user must configured some network
				// do you want to autoconfigured one?
				if (ConfigurationModel.Instance.Dialog.ShowDialogWarning(Localization.Keys.Configuration.UserMessages.Questions.NoMasterGeneratorAddOne, DialogChoices.YesNo).GetValueOrDefault()) {
					// add network
					if (_ucLocationViewModel.Context.LastSelectedLocation.IsLineLocation() || _ucLocationViewModel.Context.LastSelectedLocation.IsLaneLocation()) {
						// Line and lane locations get the car-park generator, placed at the
						// installation root; any other location gets the generator on itself.
						WizardHelper.AddModuleSubMasterGeneratorCarPark(CurrInstallation.RootLocation);
					} else {
						WizardHelper.AddModuleSubMasterGenerator(_ucLocationViewModel.Context.LastSelectedLocation);
					}
				}
				// Reached whatever the answer, so the module wizard opens even when no generator
				// was added; a null dialog result counts as No through GetValueOrDefault.
				WizardHelper.AddModule("NONE", _ucLocationViewModel.Context.LastSelectedLocation, Model.Common.ElementFamilies.ModuleRAM);
			} else {
				// Same call, used when at least one network already exists.
				WizardHelper.AddModule("NONE", _ucLocationViewModel.Context.LastSelectedLocation, Model.Common.ElementFamilies.ModuleRAM);
			}
		}
	}
}
