/*
 * Builds the library's server and client cores and returns them only through their interfaces. The
 * second client overload supplies an ActionClientCoreHost named after the client when the caller
 * passes no host. Optional decoders, subscriber and logger are forwarded as given, null included,
 * and each core applies its own defaults.
 */
using System.Collections.Generic;
using Dispatcher.Library.Cores.ClientSubscribers;
using Dispatcher.Library.Cores.Creators;
using Dispatcher.Library.Cores.Hosts;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Loggers;

namespace Dispatcher.Library.Cores
{
	public static class CoreFactory
	{
		public static IDispatcherServerCore GetServerCore(string serverName, IEnumerable<ICoreItemCreator> subscriberItemCreators, IDispatcherLogger logger = null) 
			=> new DispatcherServerCore(serverName, subscriberItemCreators, logger);
		
		public static IDispatcherClientCore GetClientCore(
			string clientName, 
			ICoreItemCreator itemCreator,
			IDispatcherClientHost clientHost,
			IEnumerable<IJsonBodyDecoder> bodyDecoders = null,
			IClientSubscriber subscriber = null,
			IDispatcherLogger logger = null) 
			=> new DispatcherClientCore(clientName, itemCreator, clientHost, bodyDecoders, subscriber, logger);

		public static IDispatcherClientCore GetClientCore(
			string clientName,
			ICoreItemCreator itemCreator,
			IEnumerable<IJsonBodyDecoder> bodyDecoders = null,
			IClientSubscriber subscriber = null,
			IDispatcherLogger logger = null)
			=> new DispatcherClientCore(clientName, 
				itemCreator, 
				new ActionClientCoreHost(clientName), 
				bodyDecoders, 
				subscriber, 
				logger);
	}
}
