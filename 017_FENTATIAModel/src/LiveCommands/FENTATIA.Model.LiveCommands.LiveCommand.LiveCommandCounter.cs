/*
 * Builds the execute-action request for a counter. For Commands.Value it sends the current Value,
 * formatted by the ToStringInvariant extension, under the generic Commands.Command name. It also
 * stores the same number as the current value of the range option tied to this command. Any other
 * command goes out under its own name with an empty argument.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.IO;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Options;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandCounter : LiveCommand
    {
        public LiveCommandCounter(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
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
                case Commands.Value:
                    if (this.Value.HasValue)
                    {
                        sCommandArgument1 = Value.ToStringInvariant();
                        (OwnerFunction.AvailableLiveCommands[this.Command].InvolvedParameter as FENTATIA.Model.Options.OptionRangeValued<double>).CurrentValue = this.Value.Value;
                    }
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
                default:
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(this.Command);
                    break;
            }
            // Lowercasing with the invariant culture makes the key "value" whatever the machine's
            // culture. This is the only entry, so the dictionary always has exactly one.
            oCommandArguments.Add(Commands.Value.ToString().ToLower(CultureInfo.InvariantCulture), sCommandArgument1);

            return FENTATIA.IO.CommunicationManagerFactory.GetCommand_LiveFunctionsExecuteAction(OwnerFunction.UId, sCommandName, oCommandArguments);
        }

        #endregion
    }
}
