using FENTATIA.Events;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Model.Helpers.CarPark
{
    /// <summary>
    /// State of a car park remote task, as its tokens report it.
    /// </summary>
    public enum RemoteTaskState
    {
        Started,
        Feedback,
        Completed
    }

    /// <summary>
    /// Tracks one car park remote task from its start message; each token the controller sends for
    /// it is handed to <see cref="UpdateStateByToken"/>.
    /// </summary>
    public abstract class CarParkRemoteTaskInfo
    {
        protected CarParkRemoteTaskInfo(TaskMessageBody startMessage)
        {
            TaskState = RemoteTaskState.Started;
        }

        public RemoteTaskState TaskState { get; protected set; }

        protected static IEventService EventSrv => FactoryEventService.GetEventService();

        public abstract void UpdateStateByToken(TaskToken token);
    }
}
