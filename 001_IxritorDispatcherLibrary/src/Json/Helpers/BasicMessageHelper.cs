/*
 * Message framing contracts: incoming bytes are enqueued, complete messages are extracted into a
 * concurrent queue, and an outgoing message is split into a queue of byte chunks.
 */
using System.Collections.Generic;

namespace Ixritor.Dispatcher.Library.Json.Helpers
{
	public interface IBasicMessageHelper<MsgType> where MsgType : class
	{
		System.Collections.Concurrent.ConcurrentQueue<MsgType> ReceivedMessages { get; }

		void EnqueueBytes(IEnumerable<byte> bytesToEnqueue);
		void ExtractIncomingMessages();
		Queue<byte[]> PrepareAndSplitOutgoingMessage(MsgType msgToSend);
	}

	public interface ICustomizableMessageHelper<MsgType, RawMsgType> : IBasicMessageHelper<MsgType> where MsgType : class
	{
		/// <summary>
		/// Both callbacks are optional; the first gets each parsed message with its raw form, the
		/// second gets raw input that did not parse.
		/// </summary>
		void CustomExtractIncomingMessages(
            System.Action<MsgType, RawMsgType> OnValidMsgAction = null,
            System.Action<RawMsgType> OnMalformedMsgAction = null
        );
	}
}
