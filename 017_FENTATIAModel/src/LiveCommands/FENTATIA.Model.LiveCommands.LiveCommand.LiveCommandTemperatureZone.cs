/*
 * Adds nothing to LiveCommand. Value is left null, and the override returns the base request of
 * command name and owner UId.
 */
using FENTATIA.IO;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandTemperatureZone : LiveCommand
    {
        public LiveCommandTemperatureZone(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
        {

        }
        protected override FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            return base.OnGetDuplineCommand();
        }
    }
}
