/*
 * Puts every listed ballast into the flashing state, then asks CommandManager to send a
 * set-flash-task command for the selected group on the selected module's network. The group
 * argument is the view model's IdentifyGroupValue plus 63, read at the moment Execute runs.
 * Enablement follows the same four checks as the global commands. CanExecuteChanged is also raised
 * when IsFlashingBallast changes, besides the connection, selection, discovery and IsWorking
 * properties. The handler is attached in the constructor, and DeregisterEvents removes it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.Model.Controller.Commands;
using FENTATIA.Model.Extensions;
using CommandManager = FENTATIA.Model.Controller.Commands.CommandManager;
using FENTATIA.ObjectModel;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.DaliModuleType8Manager.Commands.MainCommands
{
	public class IdentifyGroupFlashCommand : ICommand
	{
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
			// The same four conditions as in the global commands, in a different order. The &&
			// chain short-circuits on the first false.
			return _ucDaliModuleType8ViewModel.IsControllerConnected && _ucDaliModuleType8ViewModel.MasterDaliIsConnected && !_ucDaliModuleType8ViewModel.IsInDiscovery 
				&& _ucDaliModuleType8ViewModel.CurrentSelectedModule != null;
		}

		public IdentifyGroupFlashCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
		{
			// Falls back to the current thread's dispatcher when Application.Current is null.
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
			// IsFlashingBallast is on this list in addition to the five properties the global
			// commands watch.
			if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("MasterDaliIsConnected")
				|| e.PropertyName.Equals("CurrentSelectedModule") || e.PropertyName.Equals("IsFlashingBallast") || e.PropertyName.Equals("IsInDiscovery"))
			{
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
			// Skips everything when no module is selected, since the send needs that module's
			// addressing values.
			if (_ucDaliModuleType8ViewModel.CurrentSelectedModule != null)
			{
				foreach (InstallationDiscoveredBallastViewModel ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
				{
					// Only IsFlashingBallast is set, to true. LampStatusFlashing keeps whatever
					// value it had, unlike in the commands that clear both flags.
					ballast.IsFlashingBallast = true;
				}

				// Called once after the loop, so it runs after every ballast's flag has already
				// been updated.
				_ucDaliModuleType8ViewModel.NotifyIsFlashingBallast();

				// The group value is offset before sending; for example, an IdentifyGroupValue of
				// 2 is sent as 65 and 0 is sent as 63.
				CommandManager.GetInstance().SendSetFlashTaskCommand(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
						_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
						_ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress,
						_ucDaliModuleType8ViewModel.IdentifyGroupValue + 63);
			}
			
		}
	}
}
