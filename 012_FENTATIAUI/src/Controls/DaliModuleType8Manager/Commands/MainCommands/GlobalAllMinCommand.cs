/*
 * Sends 1 as the all-device value to the currently selected module's network, after switching off
 * the flashing flags on every ballast. Apart from that final argument, it behaves like the Max and
 * Off commands. Enablement follows the view model: a PropertyChanged for IsWorking,
 * CurrentSelectedModule, IsControllerConnected, MasterDaliIsConnected or IsInDiscovery makes the
 * command raise CanExecuteChanged through its stored dispatcher. The constructor subscribes at
 * once, and DeregisterEvents removes that handler again.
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
	public class GlobalAllMinCommand : ICommand
	{
		/// <summary>
		/// View model shared with the window. Its PropertyChanged event holds this command until
		/// DeregisterEvents runs.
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
			// Disabled if there is no selected module, either connection is down, or discovery is
			// running. Any single false gives false.
			return _ucDaliModuleType8ViewModel.CurrentSelectedModule != null && _ucDaliModuleType8ViewModel.IsControllerConnected &&
					_ucDaliModuleType8ViewModel.MasterDaliIsConnected && !_ucDaliModuleType8ViewModel.IsInDiscovery;
		}

		public GlobalAllMinCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
		{
			// This is the WPF application's dispatcher when one exists; otherwise it is the
			// current thread's dispatcher, which is used to raise CanExecuteChanged.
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
			if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CurrentSelectedModule") ||
				e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("MasterDaliIsConnected")
				|| e.PropertyName.Equals("IsInDiscovery"))
			{
				// The event is raised through the stored dispatcher's InvokeIfRequired, and only
				// when someone has subscribed.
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
			// Returns early when nothing is selected, because the send below reads SinHigh,
			// SinMed, SinLow and GetNetwork() from that module.
			if (_ucDaliModuleType8ViewModel.CurrentSelectedModule == null) { return; }

			foreach (InstallationDiscoveredBallastViewModel ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
			{
				// Both flags on every ballast become false. No NotifyIsFlashingBallast call
				// follows, unlike in the identify commands.
				ballast.LampStatusFlashing = ballast.IsFlashingBallast = false;
			}

			// Identical to the Max command except for the final 1. The 80 stays the same across
			// all three global commands.
			CommandManager.GetInstance().SendAllDeviceValueCommand(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
					_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
					_ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, 80, 1);
		}
	}
}
