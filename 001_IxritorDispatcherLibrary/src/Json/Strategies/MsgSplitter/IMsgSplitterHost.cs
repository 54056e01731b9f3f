/*
 * Contract between a message splitter and its owner. The owner receives each valid message with
 * its raw text, or the raw text of a malformed one, plus the endpoint and the splitter that
 * produced it. The splitter exposes the decoders used on bodies.
 */
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Json.Messages;

namespace Ixritor.Dispatcher.Library.Json.Strategies.MsgSplitter
{
	public interface IMsgSplitterHost
	{
		string HostName { get; }
		void OnValidIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, IMessage validMsg, string rawMsg);
		void OnMalformedIncomingMsg(IMsgSplitterStrategy msgSplitter, IDispatcherRawEndpoint endpoint, string rawMsg);
	}

	public interface IMsgSplitterStrategy
	{
		IMsgSplitterHost Host { get; }
		System.Collections.Generic.IEnumerable<IJsonBodyDecoder> BodyDecoders { get; }
	}
}
