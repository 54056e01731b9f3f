/*
 * Extends the roller command without changes. It sets Value to 0 after the roller constructor has
 * already done so. It returns the inherited request, which is LiveCommand's name-only command.
 */
using System;
using FENTATIA.IO;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandWindow : LiveCommandRoller
    {
        public LiveCommandWindow(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, FENTATIA.Model.Common.ParameterEditorTypes editorType, bool isDefault, Nullable<CommandsLocalization> cmdLocalized = null) : base(ownerFunction, cmd, editorType, isDefault, cmdLocalized)
        {
            this.Value = 0;
        }
        protected override FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            return base.OnGetDuplineCommand();
        }

    }
}
