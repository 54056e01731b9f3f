/*
 * Context-menu command that opens the Modbus driver editor focused on the selected module's
 * driver. It is enabled when a selection exists, live data and tasks are off, and the selected
 * element is a module whose DctDriverInfo is present and IsValid. Execute parses
 * DctDriverInfo.IdDriver as a long and publishes ModbusDriverEditorRowHasFocus with it through the
 * event service. It then opens a new ModbusDriverEditorWindow modally. Handlers re-query
 * CanExecute on SelectedItem, IsLiveDataEnabled and LastSelectedElement changes.
 */
using System;
using FENTATIA.UI.Extensions;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Events;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Windows.ModbusDriverEditor;
using FENTATIA.UI.Windows.ModbusDriverEditor.Events;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class ShowDriverModuleCommand : ICommand {
		/// <summary>
		/// Taken from FactoryEventService on each access rather than held in a field.
		/// </summary>
		private static IEventService EventSrv {
			get {
				return FactoryEventService.GetEventService();
			}
		}

		private readonly UcLocationViewModel _ucLocationViewModel;
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		public event EventHandler CanExecuteChanged;
		protected System.Windows.Threading.Dispatcher Dispatcher {
			get {
				return _dispatcher;
			}
		}

		private Model.Installation.Installation CurrInstallation {
			get {
				return Model.Installation.Installation.GetInstance();
			}
		}

		public bool CanExecute(object parameter) {
			if (_ucLocationViewModel == null) {
				return false;
			}
			if (_ucLocationViewModel.SelectedItem == null) {
				return false;
			}
			if (CurrInstallation.IsLiveDataEnabled) {
				return false;
			}
			if (CurrInstallation.IsTaskInProgress) {
				return false;
			}
			// The as cast yields null for non-module elements, which the next check turns into a
			// disabled command.
			Model.Interfaces.IModule module = CurrInstallation[_ucLocationViewModel.SelectedItem.Id] as Model.Interfaces.IModule;
			if (module != null && module.DctDriverInfo != null && module.DctDriverInfo.IsValid) {
				return true;
			}

			return false;
		}

		public ShowDriverModuleCommand(UcLocationViewModel ucLocationViewModel) {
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

		public void Execute(object parameter) {
			if (_ucLocationViewModel.SelectedItem == null) {
				return;
			}

			// Same module and driver checks as CanExecute.
			Model.Interfaces.IModule module = CurrInstallation[_ucLocationViewModel.SelectedItem.Id] as Model.Interfaces.IModule;
			if (module != null && module.DctDriverInfo != null && module.DctDriverInfo.IsValid) {
				// An IdDriver that does not parse as a long ends the command silently, even though
				// CanExecute allowed it.
				if (long.TryParse(module.DctDriverInfo.IdDriver, out long idDriver)) {
					// show driver editor window
					EventSrv.Publish(new ModbusDriverEditorRowHasFocus(idDriver));
					ModbusDriverEditorWindow _driverWindow = new ModbusDriverEditorWindow();
					// Blocks until the editor is closed.
					_driverWindow.ShowDialog();
				}
			}
		}
	}
}
