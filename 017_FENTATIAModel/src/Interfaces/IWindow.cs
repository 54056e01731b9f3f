namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Show, hide and close operations for windows returned by IDialog.
    /// </summary>
    public interface IWindow {
        void DoShowDialog();
        void DoHide();
        void DoClose();
    }
}
