/*
 * Handles Playback, SequenceA and SequenceB for a light function. Each sends the current Value,
 * rounded to an integer, under the generic Commands.Command name. Each also writes that integer
 * into the single-valued option of the owner's matching live command entry. The constructor
 * requires a localization and always passes it on, so this command's CommandsLocalization is never
 * derived from the command's name.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandLightDali : LiveCommand
    {
        public LiveCommandLightDali(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, FENTATIA.Model.Common.ParameterEditorTypes editorType, bool isDefault, CommandsLocalization commandsLocalization) : base(ownerFunction, cmd, editorType, isDefault, commandsLocalization)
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
                case Commands.Playback:
                case Commands.SequenceA:
                case Commands.SequenceB:
                    if (this.Value.HasValue)
                    {
                        // Rounding sends halves to the even integer, so Values of 1.5 and 2.5 both
                        // send "2"; Value starts at 0 from the constructor.
                        sCommandArgument1 = Convert.ToInt32(this.Value.Value).ToString();
                        (OwnerFunction.AvailableLiveCommands[this.Command].InvolvedParameter as FENTATIA.Model.Options.OptionSingleValued<int>).CurrentValue = Convert.ToInt32(this.Value);
                    }
                    sCommandName = FENTATIA.Model.Helpers.LiveCommandsHelper.GetCommandName(Commands.Command);
                    break;
            }
            oCommandArguments.Add(Commands.Value.ToString().ToLower(CultureInfo.InstalledUICulture), sCommandArgument1);

            return FENTATIA.IO.CommunicationManagerFactory.GetCommand_LiveFunctionsExecuteAction(OwnerFunction.UId, sCommandName, oCommandArguments);
        }

        #endregion
    }
}
