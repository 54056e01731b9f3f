/*
 * Context-menu command that saves a LoRa module's UCS file content to a JSON file the user picks.
 * CanExecute requires a selection, live data and tasks off, and a selected element that is a
 * module for which IsLoRa() holds. Handlers re-query it through the dispatcher on SelectedItem,
 * IsLiveDataEnabled and LastSelectedElement changes. Execute repeats the LoRa check, reads the
 * text from the module's LoRa options, asks for a path and writes the file.
 */
using System;
using FENTATIA.UI.Extensions;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu {
	public class ExportLoRaFileCommand : ICommand {

		private readonly UcLocationViewModel _ucLocationViewModel;
		/// <summary>
		/// Fetched from the ConfigurationModel singleton on every access; only its Dialog is used
		/// here.
		/// </summary>
		private static ConfigurationModel ConfigurationModel {
			get {
				return ConfigurationModel.Instance;
			}
		}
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
			if (_ucLocationViewModel.SelectedItem == null) {
				return false;
			}
			if (CurrInstallation.IsLiveDataEnabled) {
				return false;
			}
			if (CurrInstallation.IsTaskInProgress) {
				return false;
			}
			// An element that is not an IModule, or a module for which IsLoRa() is false, leaves
			// the command disabled.
			if (CurrInstallation[_ucLocationViewModel.SelectedItem.Id] is Model.Interfaces.IModule module && module.IsLoRa()) {
				return true;
			}
			return false;
		}

		public ExportLoRaFileCommand(UcLocationViewModel ucLocationViewModel) {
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

		private void Context_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
			if (e.PropertyName.Equals(nameof(_ucLocationViewModel.Context.LastSelectedElement))) {
				Dispatcher.InvokeIfRequired(() => CanExecuteChanged?.Invoke(this, new EventArgs()));
			}
		}

		public void Execute(object parameter) {
			if (_ucLocationViewModel.SelectedItem == null) {
				return;
			}
			if (CurrInstallation[_ucLocationViewModel.SelectedItem.Id] is Model.Interfaces.IModule module && module.IsLoRa()) {
				Model.Interfaces.IModuleLoRa module2 = module as Model.Interfaces.IModuleLoRa;
				// The text is read before the save dialog opens.
				string ucsInformation = module2.GetLoRaOptions().UcsFile.Value;

				// Suggests the module's Name as the file name and offers only *.json.
				FileInfo fInfo = ConfigurationModel.Dialog.GetSaveFileDialog(".json", "*.json|*.json", module2.Name);
				// Cancelling the dialog gives null or an empty path, and either one ends the
				// command without writing.
				if (fInfo == null) {
					return;
				}

				if (string.IsNullOrEmpty(fInfo.FullName)) {
					return;
				}

				// Writes the string as is, replacing any existing file at that path.
				File.WriteAllText(fInfo.FullName, ucsInformation);
			}
		}
	}
}
