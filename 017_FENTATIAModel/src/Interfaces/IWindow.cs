namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Show, hide and close operations for windows returned by IDialog; such a window is the
    /// workspace dialog's window too.
    /// </summary>
    public interface IWindow : FENTATIA.Model.WorkSpace.Dialog.IWindow {
        void DoShowDialog();
        void DoHide();
        void DoClose();
    }
}
