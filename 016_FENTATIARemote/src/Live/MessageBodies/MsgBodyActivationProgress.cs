using Dispatcher.Library.Json.Messages;

namespace FENTATIA.Remote.Live.MessageBodies
{
    /// <summary>
    /// Activation progress sent as a live message; the same fields as ActivationProgressToken.
    /// </summary>
    public class MsgBodyActivationProgress : IBody
    {
        public int ActivityCode { get; set; }
        public int ActivityStep { get; set; }
        public int ActivitySteps { get; set; }
        public int ActivityProgress { get; set; }
        public int ErrorCode { get; set; }
        public string Msg { get; set; }
    }
}
