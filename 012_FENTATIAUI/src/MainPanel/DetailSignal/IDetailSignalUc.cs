/*
 * Contract for a signal detail view bound to an ItemRow and the main panel view model, with save,
 * reload and live-update calls.
 */
namespace FENTATIA.UI.MainPanel.DetailSignal
{
    public interface IDetailSignalUc
    {
        void Bind(ItemRow row, MainPanelViewModel mpvm);
        void Unbind();
        void Save();
        void Reload();
        void UpdateLive();
        int GetSignalId();
    }
}
