using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using FENTATIA.IO;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.DimmerFunction {
	/// <summary>
	/// Provides an <see cref="ICommand"/> for UserControls based on <see cref="UcDimmerCommandViewModel"/>.
	/// </summary>
	public class SendDataCommand : ICommand {
		private readonly UcDimmerCommandViewModel _ucViewModel;

		private readonly System.Windows.Threading.Dispatcher _dispatcher;

		/// <summary>
		/// Protected access to the UI-dispatcher which should be used in all classes working
		/// on the UI.
		/// </summary>
		protected System.Windows.Threading.Dispatcher Dispatcher {
			get { return this._dispatcher; }
		}
		public event EventHandler CanExecuteChanged;

		/// <summary>
		/// Default predicate can execute for <see cref="CommandManager"/>.
		/// </summary>
		/// <param name="parameter">Parameter for the predicate.</param>
		/// <returns><c>true</c> if command can execute else <c>false</c>.</returns>
		public bool CanExecute(object parameter) {
			// The command is disabled only when there is no view model. Otherwise it is enabled
			// whatever the parameter is.
			if (this._ucViewModel == null) {
				return false;
			}

			return true;
		}
		/// <summary>
		/// Default constructor
		/// </summary>
		/// <param name="ucViewModel">The view model for the created usercontrol.</param>
		public SendDataCommand(UcDimmerCommandViewModel ucViewModel) {
			// Falls back to the calling thread's dispatcher when no WPF Application object exists.
			this._dispatcher = Application.Current != null
				? Application.Current.Dispatcher
				: System.Windows.Threading.Dispatcher.CurrentDispatcher;
			this._ucViewModel = ucViewModel;
		}
		/// <summary>
		/// Executes the command.
		/// </summary>
		/// <param name="parameter">An object representing the changed value.</param>
		public void Execute(object parameter) {
			if (this._ucViewModel.CurrentFunction != null && parameter != null) {
				// The parameter must be a Commands value. Any other non-null type throws
				// InvalidCastException.
				var cmd = (FENTATIA.Model.LiveCommands.Commands)parameter;
				// Commands the function does not offer are dropped without sending anything.
				if (this._ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands.ContainsKey(cmd)) {
					var command = this._ucViewModel.CurrentFunction.RawFunction.AvailableLiveCommands[cmd];
					// Only the lux setpoint is refreshed from the view model. Every other command
					// is sent with the value it already holds.
					if (cmd == FENTATIA.Model.LiveCommands.Commands.LuxValue) {
						// set the value and send the command
						command.Value = Convert.ToInt32(this._ucViewModel.LuxCurrentValue, CultureInfo.InvariantCulture);
					}
					CurrInstallation.CommunicationManager.SendCommand(command.GetSmartDuplineCommand());
				}
			}
		}

		private static Installation CurrInstallation {
			get { return Installation.GetInstance(); }
		}
	}
}
