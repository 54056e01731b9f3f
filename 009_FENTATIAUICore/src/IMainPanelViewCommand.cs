namespace FENTATIA.UI.Core {
    /// <summary>
    /// A command the user chose for a main panel (IMainPanelViewModel.PanelExecute).
    /// </summary>
    public interface IMainPanelViewCommand {
    }
}
