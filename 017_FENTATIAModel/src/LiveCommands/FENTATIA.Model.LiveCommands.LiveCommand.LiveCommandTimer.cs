/*
 * Identical in effect to LiveCommand: the override only calls the base, which sends the command
 * name without any argument dictionary.
 */
using FENTATIA.IO;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandTimer : LiveCommand
    {
        public LiveCommandTimer(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, FENTATIA.Model.Common.ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
        {

        }
        protected override FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            return base.OnGetDuplineCommand();
        }
    }
}
