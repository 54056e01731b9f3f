/*
 * Event whose identity is the Name constant handed to the base; only subclasses can construct it.
 */
namespace FENTATIA.Model.Management.ModbusDriverEditor.Events
{
    public class GetDriverListEvent : ModbusDriverEditorEvents
    {
        public const string Name = "UWP.Model.Management.ModbusDriverEditor.Events.GetDriverListEvent";
        protected GetDriverListEvent() : base(Name) { }
    }
}
