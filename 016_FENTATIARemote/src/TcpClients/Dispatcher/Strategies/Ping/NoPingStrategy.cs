/*
 * A shared ping strategy whose start and stop do nothing, for clients that should not ping; the
 * protected constructor leaves Instance as its only source.
 */
using System;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Strategies.Ping
{
    internal class NoPingStrategy : IPingStrategy
    {
        // Singleton
        public static IPingStrategy Instance => _instance.Value;
        private static Lazy<IPingStrategy> _instance = new Lazy<IPingStrategy>(() => new NoPingStrategy());

        protected NoPingStrategy()
        {
        }

        public void StartPinging()
        {
        }

        public void StopPinging()
        {
        }
    }
}
