/*
 * Integer command ids 1 to 4, not in declaration order: NewVariable is 3 and NewTrend 4.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTree
{
    public static class AppConstants
    {
        public const int CmdIdNewConfig = 1;
        public const int CmdIdNewGroup = 2;
        public const int CmdIdNewTrend = 4;
        public const int CmdIdNewVariable = 3;
    }
}
