using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.IO;

namespace FENTATIA.Model.LiveCommands
{
	/// <summary>
	/// Light command that sends an energy-save argument whenever a value is present.
	/// </summary>
	public class LiveCommandLight : LiveCommand
	{
		#region types

		/// <summary>
		/// define the energy save option.
		/// </summary>
		public enum EnergySaveAction
		{
			/// <summary> <c>Default energy save trigger time</c> </summary>
			TriggerDefaultTime = -1,
			/// <summary> <c>No energy save trigger</c> </summary>
			NoTrigger = 0,
			/// <summary> <c>Custom energy save trigger delay</c> </summary>
			CustomTrigger = 1
		}

		#endregion

		/// <summary>
		/// Gets or sets the energy save action type.
		/// </summary>
		/// <value>
		/// The type of the energy save action.
		/// </value>
		public EnergySaveAction EnergySaveActionType { get; private set; }
		#region Constructor

		/// <summary>
		/// Live command light constructor
		/// </summary>
		/// <param name="ownerFunction"></param>
		/// <param name="cmd"></param>
		/// <param name="editorType"></param>
		/// <param name="isDefault"></param>
		public LiveCommandLight(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
		{
			// -1 pairs with TriggerDefaultTime, so by default the controller receives
			// "energy_save" = "-1".
			Value = -1;
			EnergySaveActionType = EnergySaveAction.TriggerDefaultTime;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LiveCommandLight"/> class.
		/// </summary>
		/// <param name="ownerFunction">The owner function.</param>
		/// <param name="cmd">The command.</param>
		/// <param name="editorType">The parameter editor type.</param>
		/// <param name="value">The value.</param>
		/// <param name="isDefault">if set to <c>true</c> [is default].</param>
		public LiveCommandLight(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, double value, bool isDefault) : base(ownerFunction, cmd, editorType, value, isDefault)
		{
			// Supplying a value always makes the action a custom trigger, even if the value is -1
			// or 0.
			SetEnergySaveTime(value);
		}
		#endregion

		/// <summary>
		/// Sets the energy save trigger time.
		/// </summary>
		/// <param name="delay">The delay.</param>
		public void SetEnergySaveTime(double delay)
		{
			// The delay shares the Value field, so it is sent as the energy_save argument,
			// truncated to an integer.
			Value = delay;
			EnergySaveActionType = EnergySaveAction.CustomTrigger;
		}

		/// <summary>
		/// Called when [get dupline command].
		/// </summary>
		/// <returns></returns>
		protected override IBaseCommand OnGetDuplineCommand()
		{
			string cmdName = LiveCommandsHelper.GetCommandName(Command);
			Dictionary<string, string> args = new Dictionary<string, string>();
			// If Value is cleared the energy_save argument is left out entirely rather than sent
			// empty.
			if (Value.HasValue)
			{
				args.Add("energy_save", Convert.ToInt32(Value.Value).ToString());
			}

			IBaseCommand toRet = CommunicationManagerFactory.GetCommand_LiveFunctionsExecuteAction(OwnerFunction.UId, cmdName, args);
			return toRet;
		}
	}
}
