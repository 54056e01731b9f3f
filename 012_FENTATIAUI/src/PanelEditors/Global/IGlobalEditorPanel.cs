/*
 * Exposes a GlobalPanelBaseViewModel through one accessor, the interface's only member.
 */
namespace FENTATIA.UI.PanelEditors.Global
{
    public interface IGlobalEditorPanel
    {
        GlobalPanelBaseViewModel GetViewModel();
    }
}
