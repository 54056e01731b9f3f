/*
 * Decodes incoming pipe bytes as UTF-8, swaps "server" for "client", logs the text and sends it
 * back to the same endpoint, using one shared instance.
 */
using Ixritor.Dispatcher.Library.Endpoints;
using Ixritor.Dispatcher.Library.Endpoints.Strategies;
using System;
using System.Text;

namespace Ixritor.Dispatcher.Library.NamedPipes.Strategies.IncomingData
{
    internal class EchoDataStrategy : Library.Endpoints.Strategies.IIncomingDataStrategy
    {
        /// <summary>
        /// Lazy builds the single instance thread-safely on the first read of Instance.
        /// </summary>
        private static readonly Lazy<Library.Endpoints.Strategies.IIncomingDataStrategy> _instance = new Lazy<Library.Endpoints.Strategies.IIncomingDataStrategy>(() =>
        {
            return new EchoDataStrategy();
        });

        public static Library.Endpoints.Strategies.IIncomingDataStrategy Instance => _instance.Value;

        /// <summary>
        /// Protected, so outside code goes through Instance.
        /// </summary>
        protected EchoDataStrategy()
        {

        }

        public void ManageIncomingDataFrom(IDispatcherRawEndpoint instance, byte[] dataBytes)
        {
            // Test as an echo sever
            var str = Encoding.UTF8.GetString(dataBytes, 0, dataBytes.Length).Replace("server", "client");
            // Example: "hello server" returns as "hello client"; Replace is case-sensitive, so
            // "Server" stays.
            Console.WriteLine($"Echoing to client: {str}");
            instance.SendAsync(str);
        }
    }
}
