/*
 * Builds dispatcher server and client cores behind their interfaces, so callers never name the
 * concrete core classes. Every argument is handed on unchanged to the core constructor, including
 * the optional decoders, subscriber and logger, which default to null.
 */
using System;
using System.Collections.Generic;
using Ixritor.Dispatcher.Library.Cores.ClientSubscribers;
using Ixritor.Dispatcher.Library.Cores.Creators;
using Ixritor.Dispatcher.Library.Cores.Hosts;
using Ixritor.Dispatcher.Library.Cores;
using Ixritor.Dispatcher.Library.Json.Decoders;
using Ixritor.Dispatcher.Library.Loggers;

namespace Ixritor.Dispatcher.Library.Cores
{
    public static class CoreFactory
    {
        public static IDispatcherServerCore GetServerCore(String serverName,
            IEnumerable<ICoreItemCreator> subscriberItemCreators,
            IDispatcherLogger logger = null)
        {
            return new DispatcherServerCore(serverName, subscriberItemCreators, logger);
        }

        public static IDispatcherClientCore GetClientCore(String clientName,
            ICoreItemCreator itemCreator,
            IDispatcherClientHost clientHost,
            IEnumerable<IJsonBodyDecoder> bodyDecoders = null,
            IClientSubscriber subscriber = null,
            IDispatcherLogger logger = null)
        {
            return new DispatcherClientCore(clientName, itemCreator, clientHost, bodyDecoders, subscriber, logger);
        }

        /// <summary>
        /// This overload is for clients without a host of their own. It creates an
        /// ActionClientCoreHost with the same name as the client, then builds the core exactly as
        /// the other overload does.
        /// </summary>
        public static IDispatcherClientCore GetClientCore(String clientName,
            ICoreItemCreator itemCreator,
            IEnumerable<IJsonBodyDecoder> bodyDecoders = null,
            IClientSubscriber subscriber = null,
            IDispatcherLogger logger = null)
        {
            return new DispatcherClientCore(clientName, itemCreator, new ActionClientCoreHost(clientName), bodyDecoders, subscriber, logger);
        }
    }
}
