namespace FENTATIA.Common
{
    /// <summary>
    /// Invalid is -1 so that the remaining states keep their values starting from 0.
    /// </summary>
    public enum StatusEnum
    {
        Invalid = -1,
        ToDo = 0,
        InProgress = 1,
        DoneOk = 2,
        DoneWarning = 3,
        DoneError = 4,
        NoMessage = 5,

        // Other names the callers give the same states.
        unknown = Invalid,
        Open = InProgress, Running = InProgress, Started = InProgress, Step = InProgress, wip = InProgress,
        Ok = DoneOk, OK = DoneOk, OK_User = DoneOk, Success = DoneOk, Done = DoneOk, Complete = DoneOk, End = DoneOk,
        Warning = DoneWarning,
        Error = DoneError, Failure = DoneError,
    }
}
