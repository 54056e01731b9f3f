/*
 * Two connection kinds: MAIN, numbered 0, and WORK, numbered 1.
 */
#region Using Directives


#endregion //Using Directives

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common
{
    public enum ConnectionType
    {
        MAIN = 0,
        WORK = 1,
    }
}
