/*
 * Handles only SetWorkHour. It sends the current Value, formatted through the ToStringInvariant
 * extension, under the SetWorkHour name, in a one-entry dictionary keyed "value". Unlike the
 * counter and light commands, it writes the value back to no option. The constructor starts Value
 * at 0, so an unchanged command sends the formatted zero.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.IO;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandTwin : LiveCommand
    {
        public LiveCommandTwin(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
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
                case Commands.SetWorkHour:
                    if (this.Value.HasValue)
                    {
                        sCommandArgument1 = this.Value.ToStringInvariant();
                    }
                    // The name is taken from SetWorkHour directly; in this branch that is the same
                    // as this.Command.
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.SetWorkHour);
                    break;
            }
            oCommandArguments.Add(Commands.Value.ToString().ToLower(CultureInfo.InstalledUICulture), sCommandArgument1);

            return FENTATIA.IO.CommunicationManagerFactory.GetCommand_LiveFunctionsExecuteAction(OwnerFunction.UId, sCommandName, oCommandArguments);
        }

        #endregion
    }
}
