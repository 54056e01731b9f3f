/*
 * Lets a row control hand out its PanelRowViewModel through one accessor.
 */
namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels
{
    public interface IPanelRowUc
    {
        PanelRowViewModel GetViewModel();
    }
}
