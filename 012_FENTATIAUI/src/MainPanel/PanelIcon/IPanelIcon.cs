namespace FENTATIA.UI.MainPanel.PanelIcon
{
    /// <summary>
    /// Panel that can rebuild its content on demand.
    /// </summary>
    public interface IPanelIcon
    {
        /// <summary>
        /// reload panel
        /// </summary>
        void Reload();
    }
}
