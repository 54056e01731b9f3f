/*
 * Task controller that wraps each activity in the default ActivityViewModel and ignores every task
 * state change. Stopping the task sends a Dispose command to the view named Default_List_View.
 */
using System.Windows;

using FENTATIA.Model.Tasks.DatabaseUpload;
using FENTATIA.UI.Tasks.Default;
using FENTATIA.UI.Tasks.ViewCommands;

namespace FENTATIA.UI.Tasks.DatabaseUpload
{
    public class TaskController : BaseTaskController
    {
        protected override BaseActivityViewModel GetItemViewModel(Model.Tasks.BaseActivity activityBase)
        {
            return new FENTATIA.UI.Tasks.Default.ActivityViewModel(activityBase);
        }

        /// <summary>
        /// The empty body means this task never adds or updates rows in any view.
        /// </summary>
        protected override void OnTaskStateChanged(object sender, Model.Tasks.TaskStateChangedEventArgs e)
        {
        }

        protected override void OnStopTask()
        {
            this.NotifiyCommandToViews(new Dispose() { TargetViewName = "Default_List_View" });
        }
    }
}
