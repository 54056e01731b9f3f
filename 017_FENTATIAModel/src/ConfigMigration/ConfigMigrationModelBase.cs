/*
 * Shared base for config migration models, holding lazily created, process-wide dispatcher client
 * and event service instances. It fixes the start and stop order around subclass hooks. Starting
 * subscribes the subclass's receive handler, connects under a version-based name if not already
 * connected, then calls OnEnableConfigMigration. Stopping runs OnDisableConfigMigration first,
 * then disconnects and unsubscribes.
 */
using System;

using Dispatcher.Library.Json.Messages;

using FENTATIA.Model.Interfaces;
using FENTATIA.Events;
using FENTATIA.Model.Configurations;
using RemoteTcpClients = FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;

using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Model.ConfigMigration
{
    public abstract class ConfigMigrationModelBase : Interfaces.IConfigMigrationModelBase
    {
        private static readonly Lazy<IInterProcessDispatcherClient> _dispatcherClient = new Lazy<IInterProcessDispatcherClient>(() => RemoteTcpClients.DispatcherClientFactory.GetInterProcessDispatcherClient());
        private static readonly Lazy<IEventService> _eventService = new Lazy<IEventService>(() => FactoryEventService.GetEventService());

        protected abstract void DispatcherClient_DataReceived(object sender, DispatcherDataReceiveArgs e);

        protected static IInterProcessDispatcherClient DispatcherClient => _dispatcherClient.Value;
        public static string IpcClientName
        {
            get
            {
                var V = ConfigurationModel.Instance.CurrentToolVersion;
                // For tool version 3.2 with any update number this gives UwpTool_3.2, so versions
                // differing only in update share one client name.
                return $"UwpTool_{V.Major}.{V.Minor}";
            }
        }
        public static string IpcClientFriendlyName => "UWP Tool v." + ConfigurationModel.Instance.CurrentToolVersion.NoMilestoneString;

        protected static IEventService EventService => _eventService.Value;


        public void StartConfigMigrationEngine()
        {
            // Each start attaches the handler again, so repeated starts without a stop in between
            // deliver every message to it more than once.
            DispatcherClient.DataReceived += DispatcherClient_DataReceived;
            if (!DispatcherClient.IsConnected)
            {
                DispatcherClient.Connect(IpcClientName);
            }

            OnEnableConfigMigration();
        }

        public void StopConfigMigrationEngine()
        {
            OnDisableConfigMigration();

            DispatcherClient.Disconnect();
            DispatcherClient.DataReceived -= DispatcherClient_DataReceived;
        }

        protected virtual void OnEnableConfigMigration()
        {
        }
        protected virtual void OnDisableConfigMigration()
        {
        }



        protected class Consts
        {
            public const string ConfigMigrationProtocolName = "ConfigMigration";
        }
    }
}
