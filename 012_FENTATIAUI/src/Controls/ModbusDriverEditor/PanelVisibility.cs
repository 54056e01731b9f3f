/*
 * None is the zero default, so General through Trend sit one higher than in DriverItemFamilies.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor
{
    public enum PanelVisibility { None, General, Configuration, Group, Variable, Trend, DigitalIo }
}
