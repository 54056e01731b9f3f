namespace FENTATIA.Model.Management.ModbusDriverEditor.Events
{
    /// <summary>
    /// Base of the events the Modbus driver editor publishes, each under its own name.
    /// </summary>
    public abstract class ModbusDriverEditorEvents : ManagerEventModel
    {
        protected ModbusDriverEditorEvents(string name) : base(name)
        {
        }
    }
}
