/*
 * No own behaviour: the override returns LiveCommand's request, which holds the command name and
 * no arguments, and Value stays null.
 */
using FENTATIA.IO;

namespace FENTATIA.Model.LiveCommands
{
    public class LiveCommandZoneAlarm : LiveCommand
    {
        public LiveCommandZoneAlarm(FENTATIA.Model.Interfaces.IFunction ownerFunction, FENTATIA.Model.LiveCommands.Commands cmd, FENTATIA.Model.Common.ParameterEditorTypes editorType, bool isDefault) : base(ownerFunction, cmd, editorType, isDefault)
        {

        }
        protected override FENTATIA.IO.IBaseCommand OnGetDuplineCommand()
        {
            return base.OnGetDuplineCommand();
        }
    }
}
