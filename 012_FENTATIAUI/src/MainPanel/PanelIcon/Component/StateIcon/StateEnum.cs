/*
 * Four states for a state icon, with Wait as the default zero value.
 */
namespace FENTATIA.UI.MainPanel.PanelIcon.Component.StateIcon
{
    public enum StateEnum
    {
        Wait,
        ConnOk,
        ConnErr,
        ConfErr
    }
}
