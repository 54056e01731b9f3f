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
	/// <summary>
	/// Sends an identify command with the value 254 to one group on the selected module's network,
	/// after first stopping any ballast flashing shown in the view model. The group sent is
	/// IdentifyGroupValue plus 63, so a group value of 4 goes out as 67. It is enabled only when a
	/// module is selected, both the controller and master DALI are connected, and discovery is not
	/// running. It re-raises CanExecuteChanged through its stored dispatcher when one of six
	/// view-model properties changes, including IsFlashingBallast. DeregisterEvents undoes the
	/// subscription the constructor makes.
	/// </summary>
	public class IdentifyGroupMaxCommand : ICommand
	{
		/// <summary>
		/// This view model provides the selected module, the ballast list, IdentifyGroupValue and
		/// the state flags read by CanExecute.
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
			// Any false among the connection checks, the discovery check or the selection check
			// disables the command.
			return _ucDaliModuleType8ViewModel.IsControllerConnected && _ucDaliModuleType8ViewModel.MasterDaliIsConnected && !_ucDaliModuleType8ViewModel.IsInDiscovery
				&& _ucDaliModuleType8ViewModel.CurrentSelectedModule != null;
		}

		public IdentifyGroupMaxCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
		{
			// Application.Current is null when there is no WPF Application, so the constructing
			// thread's dispatcher is used instead.
			_dispatcher = Application.Current != null ? Application.Current.Dispatcher : System.Windows.Threading.Dispatcher.CurrentDispatcher;

			_ucDaliModuleType8ViewModel = carParkDiagnosticManagerViewModel;
			_ucDaliModuleType8ViewModel.PropertyChanged += UcDaliModuleType8ViewModel_PropertyChanged;
		}

		public void DeregisterEvents()
		{
			_ucDaliModuleType8ViewModel.PropertyChanged -= UcDaliModuleType8ViewModel_PropertyChanged;
		}

		void UcDaliModuleType8ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Changes to any property not named here leave the command's enabled state
			// unrefreshed.
			if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("MasterDaliIsConnected")
				|| e.PropertyName.Equals("CurrentSelectedModule") || e.PropertyName.Equals("IsFlashingBallast") || e.PropertyName.Equals("IsInDiscovery"))
			{
				// CanExecuteChanged goes out through the dispatcher stored in the constructor, and
				// only when it has subscribers.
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
			// With no selected module, nothing is cleared, notified or sent.
			if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
			{
				foreach (InstallationDiscoveredBallastViewModel ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
				{
					// Both flags on every ballast are cleared before the send. This undoes the
					// state set by IdentifyGroupFlashCommand, which sets IsFlashingBallast to
					// true.
					ballast.LampStatusFlashing = ballast.IsFlashingBallast = false;
				}

				// Runs after all flags are cleared, so it follows the final state rather than a
				// partial one.
				_ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();

				// The address is the module's SinHigh, SinMed, SinLow and network address. The
				// group is IdentifyGroupValue plus 63, and 254 is the last argument; the Off
				// command sends 0 in its place.
				CommandManager.GetInstance().SendIdentifyCmd(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
						_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow, _ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
						_ucDaliModuleType8ViewModel.IdentifyGroupValue + 63, 254);
			}
		}
	}
}
