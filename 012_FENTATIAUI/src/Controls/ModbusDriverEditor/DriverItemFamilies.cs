/*
 * Six driver item kinds; General is zero and the default value.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor
{
    public enum DriverItemFamilies { General, Configuration, Group, Variable, Trend, Bitfield }
}
