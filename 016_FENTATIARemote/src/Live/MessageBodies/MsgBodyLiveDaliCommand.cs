using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// A DALI command given as the command string the gateway runs.
    /// </summary>
    public class MsgBodyLiveDaliCommand : IBody
    {
        public MsgBodyLiveDaliCommand(string command)
        {
            Command = command;
        }

        public string Command { get; set; }
    }
}
