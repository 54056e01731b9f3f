/*
 * Holds a serialized JSON message with its header info and a retry budget, so a sender can resend
 * it after failures. The budget defaults to 10. DelayBetweenRetries defaults to 5000 and is only
 * stored here.
 */
using Dispatcher.Library.Json.Messages;

namespace Dispatcher.Library.MessageHelpers {

    internal class AutoRetryMessage {
        public AutoRetryMessage(string rawJsonMsg, Json.Messages.IMessage msgInfoNoBody, int remainingRetries = 10,
            int delayBetweenRetries = 5000)
        {
            MsgInfo         = msgInfoNoBody;
            RawJsonMsg      = rawJsonMsg;
            RemainingRetries = remainingRetries;
            DelayBetweenRetries = delayBetweenRetries;
        }
        public string RawJsonMsg { get; private set; }
        public Json.Messages.IMessage MsgInfo { get; private set; }
        public int RemainingRetries { get; private set; }

        public bool HasMoreRetries => RemainingRetries > 0;
        public bool NoMoreRetries => !HasMoreRetries;

        /// <summary>
        /// Returns true if has more Retries
        /// </summary>
        public bool DecreaseRetries()
        {
            this.RemainingRetries--;
            return HasMoreRetries;
        }
        public int DelayBetweenRetries { get; private set; }
    }
}
