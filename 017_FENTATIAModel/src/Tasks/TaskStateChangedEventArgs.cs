/*
 * Event arguments naming the activity whose state changed, with CurrentState copied from it when
 * the arguments are created; a null activity makes the constructor throw.
 */
namespace FENTATIA.Model.Tasks
{
    public class TaskStateChangedEventArgs : AbstractStateChangedEventArgs
    {
        #region Properties

        public BaseActivity InvolvedActivity { get; set; }
        #endregion

        #region Ctors

        public TaskStateChangedEventArgs(BaseActivity involvedActivity) : base(involvedActivity.CurrentState)
        {
            InvolvedActivity = involvedActivity;
        }
        #endregion
    }
}
