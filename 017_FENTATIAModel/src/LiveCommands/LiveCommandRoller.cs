/*
 * Builds the Dupline command for a roller live command: the command's own name plus a lowercase
 * "value" argument. Only M1 and M2 fill that argument, from Value rounded to an integer, and they
 * also store it in the command's parameter. Every other command sends it empty.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.IO;

namespace FENTATIA.Model.LiveCommands
{
	public class LiveCommandRoller : LiveCommand
	{
		#region Constructor

		/// <summary>
		/// Live command roller constructor
		/// </summary>
		/// <param name="ownerFunction"></param>
		/// <param name="cmd"></param>
		/// <param name="editorType"></param>
		/// <param name="isDefault"></param>
		public LiveCommandRoller(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType,
								bool isDefault, CommandsLocalization? cmdLocalized = null) 
								: base(ownerFunction, cmd, editorType, isDefault, cmdLocalized)
		{
			// Starting at 0 means M1 or M2 sent before any other assignment carries "0".
			Value = 0;
		}

		#endregion

		/// <summary>
		/// Called when [get dupline command].
		/// </summary>
		/// <returns></returns>
		protected override IBaseCommand OnGetDuplineCommand()
		{
			string cmdName = LiveCommandsHelper.GetCommandName(Command);
			Dictionary<string, string> args = new Dictionary<string, string>();
			string cmdValue = string.Empty;
			switch (Command)
			{
				case Commands.M1:
				case Commands.M2:
					if (Value.HasValue)
					{
						// As in the dimmer, InvolvedParameter must be an OptionSingleValued<int>
						// or the write-back throws.
						cmdValue = Convert.ToInt32(Value.Value).ToString();
						(OwnerFunction.AvailableLiveCommands[Command].InvolvedParameter as OptionSingleValued<int>).CurrentValue = Convert.ToInt32(Value);
					}
					break;
				default:
					break;
			}
			args.Add(Commands.Value.ToString().ToLower(System.Globalization.CultureInfo.InstalledUICulture), cmdValue);

			IBaseCommand toRet = CommunicationManagerFactory.GetCommand_LiveFunctionsExecuteAction(OwnerFunction.UId, cmdName, args);
			return toRet;
		}
	}
}
