/*
 * Behaves exactly like LiveCommand: Value is left null and the override just returns the base's
 * name-only request.
 */
using FENTATIA.IO;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandSequence : LiveCommand
    {
        public LiveCommandSequence(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, FENTATIA.Model.Common.ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
        {

        }
        protected override FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            return base.OnGetDuplineCommand();
        }
    }
}
