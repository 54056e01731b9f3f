using Dispatcher.Library.Json.Messages;
using FENTATIA.Remote.Tasks.MessageBodies.Tokens;

namespace FENTATIA.Remote.Tasks.MessageBodies
{
    /// <summary>
    /// Body of every "TaskMessage": the task it belongs to and the token of this step. Tokens are
    /// decoded into their own classes by JDecoderTaskMessages.
    /// </summary>
    public class TaskMessageBody : IBody
    {
        public const string MsgType = "TaskMessage";

        public TaskMessageBody(string systemName, TaskToken token)
        {
            SystemName = systemName;
            Token = token;
        }

        public string SystemName { get; set; }

        public TaskToken Token { get; set; }
    }
}
