/*
 * States a backup log can show, with implicit values from Error at zero to Unknown at five.
 */
namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Backup.Logs
{
    public enum LogStatus
    {
        Error,
        Abort,
        Running,
        RemoteRunning,
        End,
        Unknown
    }
}
