/*
 * Defines the panel view model contract: initialize, run commands, activate and deactivate.
 */
namespace FENTATIA.UI.Core {
    public interface IMainPanelViewModel {
        void PanelInit();
        void PanelExecute(IMainPanelViewCommand commandToExecute);
        void PanelActivate();
        void PanelDeactivate();
    }
}
