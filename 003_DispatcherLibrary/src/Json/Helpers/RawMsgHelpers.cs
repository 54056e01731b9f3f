/*
 * Message helpers that buffer incoming bytes, extract received messages into a concurrent queue,
 * and split one outgoing message into a queue of byte arrays.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Dispatcher.Library.Json.Helpers;

public interface IBasicMessageHelper<MsgType> where MsgType : class
{
	ConcurrentQueue<MsgType> ReceivedMessages { get; }

	void EnqueueBytes( IEnumerable<byte> bytesToEnqueue );
	void ExtractIncomingMessages();
	Queue<byte[]> PrepareAndSplitOutgoingMessage( MsgType msgToSend );
}

public interface ICustomizableMessageHelper<MsgType , RawMsgType> : IBasicMessageHelper<MsgType>
	where MsgType : class
{
	/// <summary>
	/// Extraction variant with caller callbacks: one gets each valid message with its raw form, the
	/// other each malformed raw message. Both default to null.
	/// </summary>
	void CustomExtractIncomingMessages(
		Action<MsgType , RawMsgType> OnValidMsgAction = null ,
		Action<RawMsgType> OnMalformedMsgAction = null );
}
