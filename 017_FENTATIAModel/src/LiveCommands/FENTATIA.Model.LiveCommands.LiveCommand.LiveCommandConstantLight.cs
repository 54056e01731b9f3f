/*
 * Turns a constant-light command into an execute-action request for its owner function. The fixed
 * steps S1 to S5, TurnOff and the two sequences are each sent under the generic Commands.Command
 * name with a fixed argument. Lux sends the current Value rounded to an integer. It also stores
 * that integer in the option linked to this command's entry in the owner's available live
 * commands. Any other command goes out under its own name. In every case the argument dictionary
 * holds one entry, keyed by the lowercased name of Commands.Value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandConstantLight : LiveCommandDimmer
    {
        public LiveCommandConstantLight(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, FENTATIA.Model.Common.ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
        {
            this.Value = 0;
        }
        #region ILiveCommand Members        

        protected override FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            string sCommandName = string.Empty;
            Dictionary<string, string> oCommandArguments = new Dictionary<string, string>();
            string sCommandArgument1 = string.Empty;

            switch (this.Command)
            {
                // S1 to S5 send their step number as text, and TurnOff sends "0". All of these use
                // the name of Commands.Command, so the receiver tells them apart only by the
                // argument.
                case Commands.S1:
                    sCommandArgument1 = "1";
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.S2:
                    sCommandArgument1 = "2";
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.S3:
                    sCommandArgument1 = "3";
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.S4:
                    sCommandArgument1 = "4";
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.S5:
                    sCommandArgument1 = "5";
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.TurnOff:
                    sCommandArgument1 = "0";
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.Lux:
                    if (this.Value.HasValue)
                    {
                        // Convert.ToInt32 rounds to the nearest integer and sends halves to the
                        // even one, so a Value of 2.5 sends "2" and 3.5 sends "4". The same
                        // rounded number is written into the parameter. The constructor sets Value
                        // to 0, so Lux sends "0" until Value is changed.
                        sCommandArgument1 = Convert.ToInt32(this.Value.Value).ToString();
                        (OwnerFunction.AvailableLiveCommands[this.Command].InvolvedParameter as FENTATIA.Model.Options.OptionSingleValued<int>).CurrentValue = Convert.ToInt32(this.Value);
                    }
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.SequenceA:
                    sCommandArgument1 = "30001";
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                case Commands.SequenceB:
                    sCommandArgument1 = "30002";
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                // Unlisted commands use their own name and keep an empty argument, but they still
                // get the single entry added below.
                default:
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(this.Command);
                    break;
            }
            // Added after the switch so that every branch sends the same key; the enum name
            // "Value" lowercases to "value".
            oCommandArguments.Add(Commands.Value.ToString().ToLower(CultureInfo.InstalledUICulture), sCommandArgument1);

            return FENTATIA.IO.CommunicationManagerFactory.GetCommand_LiveFunctionsExecuteAction(OwnerFunction.UId, sCommandName, oCommandArguments);
        }

        #endregion
    }
}
