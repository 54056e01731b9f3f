/*
 * Tab members with values 0 to 3, equal to PanelDriverTestConstants indices.
 */
namespace FENTATIA.UI.Controls.ModbusDriverEditor.PanelDriverTest {
    public enum PanelDriverTestTabEnum { TabRtu, TabTcp, TabUwp, TabBridge };
}
