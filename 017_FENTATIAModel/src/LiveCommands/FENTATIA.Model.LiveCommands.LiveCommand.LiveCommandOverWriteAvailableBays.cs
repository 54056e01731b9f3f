/*
 * A LiveCommand whose only change is to start Value at 0 instead of null; the base builds a
 * name-only request.
 */
using FENTATIA.Model.Common;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandOverWriteAvailableBays : LiveCommand
    {
        public LiveCommandOverWriteAvailableBays(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
        {
            this.Value = 0;
        }
    }
}
