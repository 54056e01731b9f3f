/*
 * Links a message splitter to the host it reports to. The splitter exposes its host and the body
 * decoders it uses. The host receives each incoming message either as a valid IMessage with its
 * raw text or as malformed raw text. Each call also passes the splitter and the endpoint involved.
 */
using System.Collections.Generic;


using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Json.Converters;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.FluentSyntax.Interfaces;
using Dispatcher.Library.Json.Helpers;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Dispatcher.Library.Json.Strategies.MsgSplitter;

public interface IMsgSplitterHost
{
	string HostName { get; }

	void OnValidIncomingMsg( IMsgSplitterStrategy msgSplitter , IDispatcherRawEndpoint endpoint , IMessage validMsg , string rawMsg );
	void OnMalformedIncomingMsg( IMsgSplitterStrategy msgSplitter , IDispatcherRawEndpoint endpoint , string rawMsg );
}

public interface IMsgSplitterStrategy
{
	IMsgSplitterHost Host { get; }
	IEnumerable<IJsonBodyDecoder> BodyDecoders { get; }
}
