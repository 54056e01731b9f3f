/*
 * Zero-based tab indices 0 to 3 in the same order and values as PanelDriverTestTabEnum members.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest
{
    public static class PanelDriverTestConstants
    {
        public const int TabRTU = 0;
        public const int TabTCP = 1;
        public const int TabUWP = 2;
        public const int TabBRIDGE = 3;
    }
}
