/*
 * Clicking this drives every device on the selected module's network to one level. It first clears
 * the flashing flags on every ballast in the view model, then calls
 * CommandManager.GetInstance().SendAllDeviceValueCommand with 254 as the final value. The command
 * re-evaluates whether it is enabled when certain view-model properties change, and raises
 * CanExecuteChanged through the dispatcher captured at construction. DeregisterEvents must be
 * called when the command is dropped, since the view model's event keeps a reference to it.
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
	public class GlobalAllMaxCommand : ICommand
	{
		/// <summary>
		/// Set once in the constructor. It supplies the selected module, the ballast list and every
		/// flag that CanExecute reads.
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
			// All four must hold, evaluated left to right with short-circuiting: a selected
			// module, a connected controller, a connected master DALI, and no discovery in
			// progress.
			return _ucDaliModuleType8ViewModel.CurrentSelectedModule != null && _ucDaliModuleType8ViewModel.IsControllerConnected &&
					_ucDaliModuleType8ViewModel.MasterDaliIsConnected && !_ucDaliModuleType8ViewModel.IsInDiscovery;
		}

		public GlobalAllMaxCommand(UcDaliModuleType8ViewModel carParkDiagnosticManagerViewModel)
		{
			// Application.Current is null when no WPF Application object exists, so the dispatcher
			// of the constructing thread is used instead.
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
			// Any other property name is ignored, so bound controls re-query CanExecute only after
			// one of these five changes.
			if (e.PropertyName.Equals("IsWorking") || e.PropertyName.Equals("CurrentSelectedModule") ||
				e.PropertyName.Equals("IsControllerConnected") || e.PropertyName.Equals("MasterDaliIsConnected")
				|| e.PropertyName.Equals("IsInDiscovery"))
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
			// Execute can be called without a prior CanExecute check, so the selection is tested
			// again. With no module it returns before any ballast is touched.
			if (_ucDaliModuleType8ViewModel.CurrentSelectedModule == null) { return; }

			foreach (InstallationDiscoveredBallastViewModel ballast in _ucDaliModuleType8ViewModel.InstallationBallastSource)
			{
				// In the chained assignment, IsFlashingBallast is set to false and that result is
				// copied into LampStatusFlashing, so both flags end up false.
				ballast.LampStatusFlashing = ballast.IsFlashingBallast = false;
			}

			// The module's SinHigh, SinMed and SinLow plus its network's NetworkAddress are passed
			// along with 80 and 254 as they stand. The Min and Off commands differ only in that
			// last value.
			CommandManager.GetInstance().SendAllDeviceValueCommand(_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinHigh,
					_ucDaliModuleType8ViewModel.CurrentSelectedModule.SinMed, _ucDaliModuleType8ViewModel.CurrentSelectedModule.SinLow,
					_ucDaliModuleType8ViewModel.CurrentSelectedModule.GetNetwork().NetworkAddress, 80, 254);
		}
	}
}
