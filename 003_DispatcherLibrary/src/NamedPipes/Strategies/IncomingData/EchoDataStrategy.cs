/*
 * Default incoming-data handler for server pools. It decodes the bytes as UTF-8, replaces each
 * case-sensitive "server" with "client", logs the text and sends it back to the same endpoint. The
 * send is not awaited here.
 */
using System;
using System.Text;
using Dispatcher.Library.Endpoints;
using Dispatcher.Library.Endpoints.Strategies;

namespace Dispatcher.Library.NamedPipes.Strategies.IncomingData {
    internal class EchoDataStrategy : IIncomingDataStrategy {
        private static readonly Lazy<IIncomingDataStrategy> _instance = new(() => new EchoDataStrategy());

        public static IIncomingDataStrategy Instance => _instance.Value;

        protected EchoDataStrategy() { }
        
        public void ManageIncomingDataFrom(IDispatcherRawEndpoint instance, byte[] dataBytes) {
            var serverToClientMessage = Encoding.UTF8.GetString(dataBytes, 0, dataBytes.Length).Replace("server","client");
           Console.WriteLine("Echoing to client: " + serverToClientMessage);

            instance.SendAsync(serverToClientMessage);
        }
    }
}
