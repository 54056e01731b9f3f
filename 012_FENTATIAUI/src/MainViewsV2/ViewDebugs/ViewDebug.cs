using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewDebugs
{
    /// <summary>
    /// The debug pane of the SxTOOL main window (viewDebugPanel). No content of its own is known:
    /// it stands empty in its plainest form.
    /// </summary>
    public class ViewDebug : UserControl
    {
    }
}
