/*
 * Lists the three address sizes. Each has a Description attribute holding its display text, and
 * their underlying values are 1, 2 and 4.
 */
#region Using Directives


#endregion //Using Directives

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common
{
    public enum ADDRESS_TYPE
    {
        [System.ComponentModel.Description("1 byte")]
        BYTE = 1,
        [System.ComponentModel.Description("1 word")]
        WORD = 2,
        [System.ComponentModel.Description("2 words")]
        DOUBLEWORD = 4
    }
}
