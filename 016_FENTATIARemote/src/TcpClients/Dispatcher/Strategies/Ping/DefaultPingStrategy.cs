/*
 * Sends a numbered ping through the dispatcher client every 50 seconds while started.
 */
using Dispatcher.Library.Json.Decoders;
using Dispatcher.Library.Json.Messages;
using System.Timers;

namespace FENTATIA.Remote.TcpClients.Dispatcher.Strategies.Ping
{
    internal class DefaultPingStrategy : IPingStrategy
    {
        protected IDispatcherJsonClient _dispatcherClient;
        protected System.Timers.Timer? _pingTimer;
        protected int _pingCount = 1;
        public DefaultPingStrategy(IDispatcherJsonClient dispatcherClient)
        {
            _dispatcherClient = dispatcherClient;
        }

        public void StartPinging()
        {
            if (_pingTimer == null)
            {
                // The timer is created once, on the first start, and afterwards only enabled or
                // disabled; 50000 ms with AutoReset gives a ping every 50 seconds.
                _pingTimer = new System.Timers.Timer(50000.0);

                _pingTimer.AutoReset = true;
                _pingTimer.Enabled = false;
                _pingTimer.Elapsed += OnPingTimerElapsed;
            }

            _pingTimer.Enabled = true;
        }

        public void StopPinging()
        {
            if (_pingTimer != null)
            {
                _pingTimer.Enabled = false;
            }
        }

        private void OnPingTimerElapsed(object? sender, ElapsedEventArgs e)
        {
            // Ping numbers run from 1 to 1000: after ping 1000 the count is 1001, so the next tick
            // resets it and sends 1 again.
            if (_pingCount > 1000)
            {
                _pingCount = 1;
            }

            IMessage pingMessage = ProtocolMessagesFactory.GetPingMessage(_pingCount++);
            // Elapsed runs on a thread-pool thread, so Send is called off the thread that started
            // pinging.
            _dispatcherClient.Send(pingMessage);
        }
    }
}
