/*
 * Sends an identify command with the value 0 to one group of the selected module's network, after
 * clearing the flashing flags on every ballast in the view model and calling
 * NotifyIsFlashingBallast. It matches IdentifyGroupMaxCommand except that the final argument is 0
 * instead of 254. CanExecute requires a connected controller and master DALI, no discovery, and a
 * selected module. The view-model PropertyChanged handler raises CanExecuteChanged on the captured
 * dispatcher for six property names, and it stays attached until DeregisterEvents is called.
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
	public class IdentifyGroupOffCommand : ICommand
	{
		/// <summary>
		/// Assigned once in the constructor. Every method reads selection and state through it at
		/// call time rather than caching values.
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
			// Short-circuit evaluation means later checks are skipped once one is false;
			// CurrentSelectedModule is tested last.
			return _ucDaliModuleType8ViewModel.IsControllerConnected && _ucDaliModuleType8ViewModel.MasterDaliIsConnected && !_ucDaliModuleType8ViewModel.IsInDiscovery
				&& _ucDaliModuleType8ViewModel.CurrentSelectedModule != null;
		}

		public IdentifyGroupOffCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
		{
			// Chosen once; if Application.Current is null, the dispatcher of whichever thread
			// builds the command is used.
			_dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

			_ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
			_ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
		}

		public void DeregisterEvents()
		{
			// Must be paired with the constructor's subscription. Otherwise the view model's event
			// list keeps this instance alive and keeps calling it.
			_ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
		}

		void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Includes IsFlashingBallast, so a flashing change also triggers a re-query of
			// CanExecute.
			if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("MasterDaliIsConnected")
				|| e.PropertyName.Equals("CurrentSelectedModule") || e.PropertyName.Equals("IsFlashingBallast") || e.PropertyName.Equals("IsInDiscovery"))
			{
				// Raised via the stored dispatcher's InvokeIfRequired, with a null check so the
				// event is skipped when no subscribers exist.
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
			// Returns without any effect when no module is selected.
			if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
			{
				foreach (InstallationDiscoveredBallastViewModel ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
				{
					// IsFlashingBallast becomes false, and LampStatusFlashing takes that same
					// false value, on every ballast.
					ballast.LampStatusFlashing = ballast.IsFlashingBallast = false;
				}

				// Called after the loop, once every ballast has been cleared.
				_ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();

				// The group argument is IdentifyGroupValue plus 63, so a group value of 1 is sent
				// as 64. The trailing 0 is the only argument that differs from the Max command.
				CommandManager.GetInstance().SendIdentifyCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
						_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
						_ucDaliModuleType8ViewModel.IdentifyGroupValue + 63, 0);
			}
			
		}
	}
}
