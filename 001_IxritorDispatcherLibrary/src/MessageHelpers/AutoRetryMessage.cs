/*
 * Holds one outgoing JSON message together with its retry budget and the delay, in milliseconds,
 * between attempts.
 */
using Ixritor.Dispatcher.Library.Json.Messages;

namespace Ixritor.Dispatcher.Library.MessageHelpers
{
    /// <summary>
    /// This internal class represents a message we will auto-retry to send if necessary.
    /// </summary>
    internal class AutoRetryMessage
    {
        /// <summary>
        /// By default a message gets 10 retries spaced 5000 ms apart.
        /// </summary>
        public AutoRetryMessage(string rawJsonMsg, IMessage msgInfoNoBody,
            int remainingRetries = 10, int delayBetweenRetries = 5 * 1000)
        {
            MsgInfo = msgInfoNoBody;
            RawJsonMsg = rawJsonMsg;
            RemainingRetries = remainingRetries;
            DelayBetweenRetries = delayBetweenRetries;
        }

        public string RawJsonMsg { get; private set; }
        public IMessage MsgInfo { get; private set; }
        public int RemainingRetries { get; private set; }
        public bool HasMoreRetries { get { return RemainingRetries > 0; } }
        public bool NoMoreRetries { get { return !HasMoreRetries; } }
        /// <summary>
        /// Returns whether any retries remain after the decrement, e.g. 1 becomes 0 and returns
        /// false.
        /// </summary>
        public bool DecreaseRetries()
        {
            RemainingRetries--;
            return HasMoreRetries;
        }

        public int DelayBetweenRetries { get; private set; }
    }
}
