namespace FENTATIA.Remote.Tasks.MessageBodies.Tokens
{
    /// <summary>
    /// The data a task message carries; TokenType names the token class, so the receiver can
    /// decode it into that class.
    /// </summary>
    public class TaskToken
    {
        public string TokenType { get; set; }
    }

    /// <summary>
    /// Sent by the tool to start or steer a task.
    /// </summary>
    public class TaskInputToken : TaskToken
    {
    }

    /// <summary>
    /// Sent by the controller when a task ends; ErrorCode 0 means success.
    /// </summary>
    public class TaskOutputToken : TaskToken
    {
        public int ErrorCode { get; set; }
        public string ErrorInfo { get; set; }
    }

    /// <summary>
    /// Sent by the controller while a task runs.
    /// </summary>
    public class TaskTokenFeedback : TaskToken
    {
    }

    /// <summary>
    /// Asks the controller to stop a running task of the given type (0: the running one).
    /// </summary>
    public class CancelToken : TaskInputToken
    {
        public const string TokenTypeName = "CancelToken";

        public CancelToken(int taskType)
        {
            TokenType = TokenTypeName;
            TaskType = taskType;
        }

        public int TaskType { get; set; }
    }
}
