namespace FENTATIA.UI.ModuleManager.Dali2.Devices.Items
{
    /// <summary>
    /// The detail panel RowHelper.GetPanel builds for the selected device or instance row.
    /// </summary>
    public interface IPanelUc
    {
    }
}
