/*
 * Turns a dimmer live command into a Dupline command aimed at the owner function's UId. Every
 * branch except the default sends the generic Commands.Command name and carries the real action in
 * a single lowercase "value" argument. Presets S1 to S6 become "1" to "6", TurnOff becomes "0",
 * the two sequences get fixed codes, and Percentage sends the current Value rounded to an integer.
 * The default branch sends the command's own name with an empty value instead.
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
    public class LiveCommandDimmer : LiveCommand
    {
        #region Constructor

        /// <summary>
        /// Live command dimmer constructor
        /// </summary>
        /// <param name="ownerFunction"></param>
        /// <param name="cmd"></param>
        /// <param name="editorType"></param>
        /// <param name="isDefault"></param>
        public LiveCommandDimmer(IFunction ownerFunction, Commands cmd, ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
        {
            // Starting at 0 means a Percentage command sent before any other assignment carries
            // "0".
            Value = 0;
        }

        #endregion

        /// <summary>
        /// Called when [get dupline command].
        /// </summary>
        /// <returns></returns>
        protected override IBaseCommand OnGetDuplineCommand()
        {
            string cmdName = string.Empty;
            Dictionary<string, string> args = new Dictionary<string, string>();
            string cmdValue = string.Empty;

            switch (Command)
            {
                    // special case : simulated preset command
                case Commands.S1:
                    cmdValue = "1";
                    cmdName = LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.S2:
                    cmdValue = "2";
                    cmdName = LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.S3:
                    cmdValue = "3";
                    cmdName = LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.S4:
                    cmdValue = "4";
                    cmdName = LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.S5:
                    cmdValue = "5";
                    cmdName = LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.S6:
                    cmdValue = "6";
                    cmdName = LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.TurnOff:
                    cmdValue = "0";
                    cmdName = LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.Percentage:
                    if (Value.HasValue)
                    {
                        // Convert.ToInt32 rounds half to even, so a Value of 42.5 sends "42" and
                        // 43.5 sends "44". The same integer is written back as CurrentValue of
                        // this command's InvolvedParameter, which must be an
                        // OptionSingleValued<int>; otherwise the as-cast yields null and the
                        // assignment throws. When Value is null nothing is stored and the value
                        // argument stays empty.
                        cmdValue = Convert.ToInt32(Value.Value).ToString();
                        (OwnerFunction.AvailableLiveCommands[Command].InvolvedParameter as OptionSingleValued<int>).CurrentValue = Convert.ToInt32(Value);
                    }
                    cmdName = LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.SequenceA:
                    cmdValue = "30001";
                    cmdName = LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.SequenceB:
                    cmdValue = "30002";
                    cmdName = LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                // Commands not listed keep their own name and send an empty value argument.
                default:
                    cmdName = LiveCommandsHelper.GetCommandName(Command);
                    break;
            }
            // The key is the enum member name Value lowercased with the installed UI culture,
            // which gives "value"; exactly one argument is added on every path.
            args.Add(Commands.Value.ToString().ToLower(System.Globalization.CultureInfo.InstalledUICulture), cmdValue);

            // The owner's UId, the chosen name and the one-entry argument map together form the
            // returned command.
            IBaseCommand toRet = CommunicationManagerFactory.GetCommand_LiveFunctionsExecuteAction(OwnerFunction.UId, cmdName, args);
            return toRet;
        }
    }
}
