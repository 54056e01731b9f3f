/*
 * Maps three status states to the colour names Gray, Green and Red as plain strings.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest
{
    public static class TrafficLigthStatus
    {
        public const string Disabled = "Gray";
        public const string Ok = "Green";
        public const string Error = "Red";
    }
}
