/*
 * Exposes an ActionBaseViewModel through one get-only property, the interface's only member.
 */
using FENTATIA.UI.PanelEditors.ActionPanels.Panels;

namespace FENTATIA.UI.PanelEditors.ActionPanels
{
    public interface IActionPanel
    {
        ActionBaseViewModel Vm { get; }
    }
}
