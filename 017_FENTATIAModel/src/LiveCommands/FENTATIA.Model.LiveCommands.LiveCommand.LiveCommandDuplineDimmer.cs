/*
 * Sends every command under its own name, as the base does. Unlike the base, it passes an argument
 * dictionary instead of null: one entry keyed "value" whose text is always empty, because nothing
 * here assigns it and Value is never read.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.IO;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandDuplineDimmer : LiveCommand
    {
        public LiveCommandDuplineDimmer(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
        {
            this.Value = 0;
        }
        #region ILiveCommand Members        

        protected override FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            string sCommandName = string.Empty;
            Dictionary<string, string> oCommandArguments = new Dictionary<string, string>();
            string sCommandArgument1 = string.Empty;

            // The switch holds only a default branch, so a case added here is where a command
            // would get its own name or argument.
            switch (this.Command)
            {
                default:
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(this.Command);
                    break;
            }
            oCommandArguments.Add(Commands.Value.ToString().ToLower(CultureInfo.InstalledUICulture), sCommandArgument1);

            return FENTATIA.IO.CommunicationManagerFactory.GetCommand_LiveFunctionsExecuteAction(OwnerFunction.UId, sCommandName, oCommandArguments);
        }

        #endregion
    }
}
