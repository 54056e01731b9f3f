/*
 * A LiveCommand that starts Value at 0 and forwards an optional localization to the base
 * constructor. Its override returns the base request unchanged: the command name with no
 * arguments.
 */
using System;
using FENTATIA.IO;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandRoller : LiveCommand
    {
        public LiveCommandRoller(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, FENTATIA.Model.Common.ParameterEditorTypes editorType, bool isDefault, Nullable<CommandsLocalization> cmdLocalized = null) : base(ownerFunction, cmd, editorType, isDefault, cmdLocalized)
        {
            this.Value = 0;
        }
        protected override FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            return base.OnGetDuplineCommand();
        }
    }
}
