/*
 * Provides a WPF command that saves the UcsFile option text of the selected LoRa module to a .json
 * file chosen in a save dialog. The command listens both to the view model (SelectedItem,
 * IsLiveDataEnabled) and to its context (LastSelectedElement), and re-raises CanExecuteChanged
 * through the dispatcher for each. CanExecute and Execute both resolve the selected row's Id
 * against the Installation singleton and require an IModule for which IsLoRa() holds.
 * DeregisterEvents detaches both subscriptions and must run before the command is dropped.
 */
using FENTATIA.UI.Extensions;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using ICommand = System.Windows.Input.ICommand;

namespace FENTATIA.UI.MainViewsV2.ViewModules.Commands
{
	/// <summary>
	/// Comando per l'esportazione del file LoraFile
	/// </summary>
	public class ExportLoRaFileCommand : ICommand
	{

		readonly UcModuleViewModel _ucModuleViewModel;

        /// <summary>
        /// Static accessor to the configuration singleton; only its Dialog service is used here.
        /// </summary>
        static ConfigurationModel ConfigurationModel => ConfigurationModel.Instance;

        #region ICommand Members

		public event EventHandler CanExecuteChanged;

        protected System.Windows.Threading.Dispatcher Dispatcher { get; }

        public string InputGestureText { get; set; }

		public ExportLoRaFileCommand(UcModuleViewModel ucModuleViewModel)
		{
			Dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;
			_ucModuleViewModel = ucModuleViewModel;
			_ucModuleViewModel.PropertyChanged += _ucModuleViewModel_PropertyChanged;
			// Context must be non-null when the command is built.
			_ucModuleViewModel.Context.PropertyChanged += Context_PropertyChanged;
		}

		/// <summary>
		/// Deregistrazione eventi
		/// </summary>
		public void DeregisterEvents()
		{
			_ucModuleViewModel.PropertyChanged -= _ucModuleViewModel_PropertyChanged;
			_ucModuleViewModel.Context.PropertyChanged -= Context_PropertyChanged;
		}

		private void Context_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("LastSelectedElement"))
			{
				Dispatcher.InvokeIfRequired(() =>
				{
					CanExecuteChanged?.Invoke(this, new EventArgs());
				}, DispatcherPriority.Normal);
			}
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

		public bool CanExecute(object parameter)
		{
			if (_ucModuleViewModel == null) return false;
			if (_ucModuleViewModel.SelectedItem == null) return false;
			if (CurrInstallation.IsLiveDataEnabled) return false;
			if (CurrInstallation.IsTaskInProgress) return false;
			// The as-cast gives null for elements that are not IModule, which leaves the command
			// disabled.
			var SelectedModule = CurrInstallation[_ucModuleViewModel.SelectedItem.Id] as IModule;
			// comando visibile solo in caso di Modulo
			if (SelectedModule != null && SelectedModule.IsLoRa())
			{
				return true;
			}
			return false;
		}


		public void Execute(object parameter)
		{
			// ottengo il modulo come IModule
			var SelectedModule = CurrInstallation[_ucModuleViewModel.SelectedItem.Id] as IModule;
			if (SelectedModule != null && SelectedModule.IsLoRa())
			{
				// Relies on IsLoRa() being true only for modules that also implement IModuleLoRa,
				// since the result is dereferenced on the next line.
				var SelectedModuleLoRa = (SelectedModule as IModuleLoRa);
				// ottengo la proprietà che identifica il valore dello UcsFile
				string fileToSave = SelectedModuleLoRa.GetLoRaOptions().UcsFile.Value;
				// The arguments are the default extension, the filter and the module name as the
				// suggested file name; a null result means the dialog gave no file.
				FileInfo saveFileInfo = ConfigurationModel.Dialog.GetSaveFileDialog(".json", "*.json|*.json", SelectedModule.Name);
				if (saveFileInfo != null)
				{
					// Let's check to make sure that the user didn't just click OK with an empty filename.
					if (!String.IsNullOrEmpty(saveFileInfo.FullName))
					{
						// WriteAllText creates the file, or overwrites an existing one, with the
						// option text as is.
						File.WriteAllText(saveFileInfo.FullName, fileToSave);
					}
				}
			}
		}

		#endregion ICommand Members
	}
}
