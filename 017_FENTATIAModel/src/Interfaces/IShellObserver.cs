/*
 * A named view that receives shell update info through NotifyView.
 */
using FENTATIA.Model.Shell;

namespace FENTATIA.Model.Interfaces {
    public interface IShellObserver {
        string ViewName { get; }
        void NotifyView(ShellViewUpdateInfo updatedInfo);
    }
}
