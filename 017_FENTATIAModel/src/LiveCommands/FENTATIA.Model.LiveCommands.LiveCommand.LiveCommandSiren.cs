/*
 * No own behaviour: the override defers to LiveCommand, which sends the command name with a null
 * argument dictionary.
 */
using FENTATIA.IO;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandSiren : LiveCommand
    {
        public LiveCommandSiren(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
        {

        }
        protected override FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            return base.OnGetDuplineCommand();
        }
    }
}
