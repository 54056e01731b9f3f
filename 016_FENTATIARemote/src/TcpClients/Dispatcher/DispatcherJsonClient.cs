/*
 * Specializes the dispatcher client for JSON IMessage traffic, wrapping received messages in
 * DispatcherDataReceiveArgs. Decoders registered in the constructor, starting with the common
 * message types, are passed to the JsonMessageHelper when the base class first needs it.
 */
using System.Collections.Generic;
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Helpers;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1.MessageBodies;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Remote.TcpClients.Dispatcher
{
    internal class DispatcherJsonClient : DispatcherClient<IMessage, DispatcherDataReceiveArgs>, IDispatcherJsonClient
    {
        #region Body Decodes
        protected IDictionary<string, IJsonBodyDecoder> BodyDecoders = new Dictionary<string, IJsonBodyDecoder>();

        public DispatcherJsonClient()
            : base()
        {
            AddBodyDecoder(new CommonMsgTypesBodyDecoder());
        }

        protected void AddBodyDecoder(IJsonBodyDecoder bodyDecoder)
        {
            // Keyed by SystemName, so adding a decoder whose name is already present replaces the
            // earlier one.
            BodyDecoders[bodyDecoder.SystemName] = bodyDecoder;
        }
        #endregion Body Decodes

        protected override IBasicMessageHelper<IMessage> CreateMsgHelper()
        {
            return new JsonMessageHelper(BodyDecoders.Values, true);
        }
    }
}
