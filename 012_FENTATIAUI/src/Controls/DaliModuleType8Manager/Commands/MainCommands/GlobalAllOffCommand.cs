/*
 * Sends 0 as the all-device value to the network of the module selected in the view model, after
 * clearing the flashing flags on every listed ballast. The flow is the same as in the Max and Min
 * commands: CanExecute checks selection, connection and discovery state, and a PropertyChanged for
 * one of five named properties raises CanExecuteChanged via the dispatcher captured in the
 * constructor. The PropertyChanged handler is attached in the constructor and stays attached until
 * DeregisterEvents is called.
 */
using System;
using System.Windows;
using FENTATIA.Model.Controller;
using FENTATIA.Model.Controller.Commands;
using FENTATIA.Model.Extensions;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
	public class GlobalAllOffCommand : ICommand
	{
		/// <summary>
		/// Both readonly fields are assigned only in the constructor.
		/// </summary>
		readonly UcDaliModuleType8ViewModel _ucDaliModuleType8ViewModel;
		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		public event EventHandler CanExecuteChanged;

		protected System.Windows.Threading.Dispatcher Dispatcher
		{
			get
			{
				return _dispatcher;
			}
		}

		public bool CanExecute(object parameter)
		{
			if (_ucDaliModuleType8ViewModel == null)
			{
				return (false);
			}
			// Returns true only with a module selected, the controller and master DALI connected,
			// and IsInDiscovery false.
			return _ucDaliModuleType8ViewModel.CurrentSelectedModule != null && _ucDaliModuleType8ViewModel.IsControllerConnected &&
					_ucDaliModuleType8ViewModel.MasterDaliIsConnected && !_ucDaliModuleType8ViewModel.IsInDiscovery;
		}

		public GlobalAllOffCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
		{
			// The dispatcher is chosen once here and kept for the command's lifetime.
			_dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

			_ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
			_ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
		}

		public void DeregisterEvents()
		{
			// Detaches the handler added in the constructor. Without this call, the view model
			// keeps raising events into this command.
			_ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
		}

		void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CurrentSelectedModule") ||
				e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("MasterDaliIsConnected")
				|| e.PropertyName.Equals("IsInDiscovery"))
			{
				// Marshalled through the dispatcher stored at construction. The null check skips
				// the event when no control has subscribed.
				Dispatcher.InvokeIfRequired(() =>
				{
					if (CanExecuteChanged != null)
					{
						CanExecuteChanged.Invoke(this, new EventArgs());
					}
				});
			}
		}

		public void Execute(object parameter)
		{
			// Stops before the ballast loop and the send if no module is selected.
			if (_ucDaliModuleType8ViewModel.CurrentSelectedModule == null) { return; }

			foreach (InstallationDiscoveredBallastViewModel ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
			{
				// Sets IsFlashingBallast to false and then LampStatusFlashing to that same false
				// value on every ballast.
				ballast.LampStatusFlashing = ballast.IsFlashingBallast = false;
			}

			// Routed by the module's three Sin values and its network address. The last argument,
			// 0, is the only difference from the Max and Min commands.
			CommandManager.GetInstance().SendAllDeviceValueCommand(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
					_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
					_ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, 80, 0);
		}
	}
}
