using FENTATIA.UI.MainPanel.Components.LogStatus;

namespace FENTATIA.UI.MainPanel
{
    /// <summary>
    /// Helpers for the main panel's rows.
    /// </summary>
    public static class ItemHelper
    {
        /// <summary>
        /// The element's used and log flags changed: the row reads its log status and icon again.
        /// </summary>
        public static void RefreshElement(ItemRow row)
        {
            row.LogStatus = new LogStatusViewModel(row.BoundElement);
            row.IconPanel?.Reload();
        }
    }
}
