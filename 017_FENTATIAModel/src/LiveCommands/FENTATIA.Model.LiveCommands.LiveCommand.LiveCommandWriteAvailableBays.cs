/*
 * Sends every command under its own name, which is looked up before the switch. Only
 * WriteAvailableBays carries a number: the current Value rounded to an integer, also stored in the
 * single-valued option linked to this command in the owner's available live commands. Any other
 * command sends one "value" entry with empty text.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.IO;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandWriteAvailableBays : LiveCommand
    {
        public LiveCommandWriteAvailableBays(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
        {
            this.Value = 0;
        }
        #region ILiveCommand Members        

        protected override FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            string sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(this.Command);
            Dictionary<string, string> oCommandArguments = new Dictionary<string, string>();
            string sCommandArgument1 = string.Empty;

            switch (this.Command)
            {
                case Commands.WriteAvailableBays:
                    if (this.Value.HasValue)
                    {
                        // Convert.ToInt32 sends halves to the even integer, so 12.5 sends "12" and
                        // 13.5 sends "14"; Value starts at 0 from the constructor.
                        sCommandArgument1 = Convert.ToInt32(this.Value.Value).ToString();
                        (OwnerFunction.AvailableLiveCommands[this.Command].InvolvedParameter as FENTATIA.Model.Options.OptionSingleValued<int>).CurrentValue = Convert.ToInt32(this.Value);
                    }
                    break;
            }
            oCommandArguments.Add(Commands.Value.ToString().ToLower(CultureInfo.InstalledUICulture), sCommandArgument1);

            return FENTATIA.IO.CommunicationManagerFactory.GetCommand_LiveFunctionsExecuteAction(OwnerFunction.UId, sCommandName, oCommandArguments);
        }

        #endregion
    }
}
