/*
 * Context-menu command that starts the add-location wizard, either under the selected location or,
 * when the selected element is not a location, under that element's current location. CanExecute
 * consults the Installation singleton and the view model's SelectedItem. CanExecuteChanged is
 * raised through the stored dispatcher whenever SelectedItem or IsLiveDataEnabled changes on the
 * view model, or LastSelectedElement changes on its context. The constructor attaches both
 * handlers, and DeregisterEvents detaches the same two.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class AddLocationCommand : ICommand {
		private readonly UcLocationViewModel _ucLocationViewModel;

		/// <summary>
		/// Holds the application's dispatcher when an Application exists, otherwise the dispatcher
		/// of the thread that built the command; CanExecuteChanged is raised through it.
		/// </summary>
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

		/// <summary>
		/// Disabled when there is no view model, live data is on, a task is running, nothing is
		/// selected, or the selected location is a line location.
		/// </summary>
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
			// A selected item that is not a location passes this check, so the command is enabled
			// for it.
			if (_ucLocationViewModel.SelectedItem.IsLocation && (CurrInstallation[_ucLocationViewModel.SelectedItem.Id] as Model.Interfaces.ILocation).IsLineLocation()) {
				return false;
			}
			return true;
		}

		public AddLocationCommand(UcLocationViewModel ucLocationViewModel) {
			_dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
			_ucLocationViewModel = ucLocationViewModel;
			_ucLocationViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
			_ucLocationViewModel.Context.PropertyChanged += Context_PropertyChanged;
		}

		public void DeregisterEvents() {
			_ucLocationViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
			_ucLocationViewModel.Context.PropertyChanged -= Context_PropertyChanged;
		}

		private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (e.PropertyName.Equals(nameof(_ucLocationViewModel.Context.LastSelectedElement))) {
				Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
			}
		}

		private void _ucModuleViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			if (e.PropertyName.Equals(nameof(UcLocationViewModel.SelectedItem))) {
				Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
			}

			if (e.PropertyName.Equals(nameof(UcLocationViewModel.IsLiveDataEnabled))) {
				Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
			}
		}

		/// <summary>
		/// SelectedItem is dereferenced directly, because CanExecute has already required it to be
		/// set; the element is looked up by its Id in the installation.
		/// </summary>
		public void Execute(object parameter) {
			Model.Interfaces.IElement element = CurrInstallation[_ucLocationViewModel.SelectedItem.Id];
			if (_ucLocationViewModel.SelectedItem.IsLocation) {
				// add location on this location
				WizardHelper.AddLocation(element as Model.Interfaces.ILocation);
				return;
			}
			// add location on parent location
			WizardHelper.AddLocation((element as Model.Interfaces.ISignalProvider).CurrentLocation);
		}
	}
}
