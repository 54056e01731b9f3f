/*
 * Five tab members, Multi through Digit, with values 0 to 4.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelVariable
{
    public enum TabEnum { Multi, Limits, Scale, Rules, Digit }
}
