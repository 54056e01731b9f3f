/*
 * Lets the user edit one numeric value in a spin editor and send it to the installation as a live
 * command taken from the editor's Tag. Six overwrite-counter command types are sent as a parameter
 * set-value. Each is sent only when its owner function has the expected type: the three entry/exit
 * counter types need FnDpo001, and the three bay/transit/total types need FnMzc001. The value is
 * sent as an invariant-culture number string keyed by the command's UId. Any other command has its
 * own Value set and builds its own message. Editing turns the editor yellow; sending, by button or
 * Return key, sets it back to transparent.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Editors;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls
{
	/// <summary>
	/// Interaction logic for TraskBarEditWithLabel.xaml
	/// </summary>
	public partial class TraskBarEditWithLabel : UserControl
	{
		public TraskBarEditWithLabel()
		{
			InitializeComponent();
            // The button caption is localized once, at construction.
            btnSendCommand.Content = Common.UILabels.Send.Localize();
		}

		/// <summary>
		/// The button and the Return key both go through SendCommand, so both paths behave the
		/// same.
		/// </summary>
		private void btnSendCommand_Click(object sender, RoutedEventArgs e)
		{
			SendCommand();
		}

		private void SendCommand()
		{
			if (spinValue != null)
			{
				// The target command is read from the editor's Tag on every send, so whatever Tag
				// holds at that moment is what gets sent.
				var command = spinValue.Tag as LiveCommand;
				if (command is LiveCommandOverwriteEntryExitCounter)
				{
					var smartCommand = command as LiveCommandOverwriteEntryExitCounter;
					var pfunction = smartCommand.OwnerFunction.GetAsPredefinedFunction();
					if (pfunction is FnDpo001)
					{
						// Formatting with the invariant culture gives a dot decimal separator
						// whatever the UI culture is, e.g. a value of 3.5 becomes the string "3.5"
						// and 12 becomes "12".
						var newValue = Convert.ToDouble(spinValue.Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
						Param_SetValue Params = new Param_SetValue();
						// The parameter is identified by the command's UId, and the new value
						// travels as text in ParamData.
						Params.ParamId = smartCommand.UId;
						Params.ParamData = newValue;
						Installation.GetInstance().CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(Params));
					}
				}
				else if (command is LiveCommandOverwriteEntryCounter)
				{
					var smartCommand = command as LiveCommandOverwriteEntryCounter;
					var pfunction = smartCommand.OwnerFunction.GetAsPredefinedFunction();
					if (pfunction is FnDpo001)
					{
						var newValue = Convert.ToDouble(spinValue.Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
						Param_SetValue Params = new Param_SetValue();
						Params.ParamId = smartCommand.UId;
						Params.ParamData = newValue;
						Installation.GetInstance().CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(Params));
					}
				}
				else if (command is LiveCommandOverwriteExitCounter)
				{

					var smartCommand = command as LiveCommandOverwriteExitCounter;
					var pfunction = smartCommand.OwnerFunction.GetAsPredefinedFunction();
					if (pfunction is FnDpo001)
					{
						var newValue = Convert.ToDouble(spinValue.Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
						Param_SetValue Params = new Param_SetValue();
						Params.ParamId = smartCommand.UId;
						Params.ParamData = newValue;
						Installation.GetInstance().CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(Params));
					}

				}
				else if (command is LiveCommandOverWriteAvailableBays)
				{
					var smartCommand = command as LiveCommandOverWriteAvailableBays;
					var pfunction = smartCommand.OwnerFunction.GetAsPredefinedFunction();
					// If the owner function is not an FnMzc001, this branch sends nothing, but the
					// background is still cleared below.
					if (pfunction is FnMzc001)
					{
						var newValue = Convert.ToDouble(spinValue.Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
						Param_SetValue Params = new Param_SetValue();
						Params.ParamId = smartCommand.UId;
						Params.ParamData = newValue;
						Installation.GetInstance().CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(Params));
					}
				}
				else if (command is LiveCommandOverWriteCarInTransit)
				{
					var smartCommand = command as LiveCommandOverWriteCarInTransit;
					var pfunction = smartCommand.OwnerFunction.GetAsPredefinedFunction();
					if (pfunction is FnMzc001)
					{
						var newValue = Convert.ToDouble(spinValue.Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
						Param_SetValue Params = new Param_SetValue();
						Params.ParamId = smartCommand.UId;
						Params.ParamData = newValue;
						Installation.GetInstance().CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(Params));
					}
				}
				else if (command is LiveCommandOverWriteOverTotalAvailable)
				{
					var smartCommand = command as LiveCommandOverWriteOverTotalAvailable;
					var pfunction = smartCommand.OwnerFunction.GetAsPredefinedFunction();
					if (pfunction is FnMzc001)
					{
						var newValue = Convert.ToDouble(spinValue.Value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
						Param_SetValue Params = new Param_SetValue();
						Params.ParamId = smartCommand.UId;
						Params.ParamData = newValue;
						Installation.GetInstance().CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ParameterSetValue(Params));
					}
				}
				else
				{
					// IsFloatValue chooses the stored type; for a numeric value on the integer
					// path, Convert.ToInt32 rounds to the nearest integer with ties to even, so
					// 2.5 becomes 2 and 3.5 becomes 4.
					if (spinValue.IsFloatValue)
					{
						command.Value = Convert.ToDouble(spinValue.Value, CultureInfo.InvariantCulture);
					}
					else
					{
						command.Value = Convert.ToInt32(spinValue.Value, CultureInfo.InvariantCulture);
					}
					// For these generic commands, the command object builds its own outgoing
					// message from the Value just assigned.
					Installation.GetInstance().CommunicationManager.SendCommand(command.GetSmartDuplineCommand());
				}

				// Clears the pending-edit marker after any send attempt, including the branches
				// where the function type did not match and nothing was sent.
				spinValue.Background = Brushes.Transparent;
			}
		}

		private void spinValue_EditValueChanged(object sender, EditValueChangedEventArgs e)
		{
			// Yellow marks a value that has been edited but not yet sent.
			spinValue.Background = Brushes.Yellow;
		}

		private void spinValue_KeyDown(object sender, KeyEventArgs e)
		{
			// Only Return triggers a send; other keys are left to the editor.
			if (e.Key == Key.Return)
			{
				SendCommand();
			}
		}


       
    }
}
