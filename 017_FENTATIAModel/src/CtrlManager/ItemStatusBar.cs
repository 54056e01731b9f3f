/*
 * Plain settable model for one status bar item: icon path, tooltip, text, and visible and enabled
 * flags.
 */
namespace FENTATIA.Model.CtrlManager
{
    public class ItemStatusBar
    {
        public string IconPath { get; set; }
        public string Tooltip { get; set; }
        public bool IsVisble { get; set; }
        public bool IsEnabled { get; set; }
        public string Text { get; set; }
    }
}
