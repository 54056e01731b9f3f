/*
 * A lazily created singleton tracks which dispatcher clients support the config migration protocol
 * and sends migration messages to them. Once the base engine starts, a background loop runs every
 * five seconds. Each pass drains the destinations gathered since the last pass, publishes them as
 * a DestinationsUpdate, and broadcasts a protocol-supported query to all clients. Replies arrive
 * through DispatcherClient_DataReceived, and compatible matches are queued for the next pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Dispatcher.Library.Destinations;
using Dispatcher.Library.Json.Messages;
using Dispatcher.Library.Json.Messages.v1;
using Dispatcher.Library.Protocols;

using FENTATIA.ObjectModel.CommonReference;
using FENTATIA.Model.ConfigMigration.Helpers;
using FENTATIA.Model.ConfigMigration.Encoders;
using FENTATIA.Model.ConfigMigration.Events;
using FENTATIA.Model.ConfigMigration.Interfaces;
using FENTATIA.Model.Configurations;
using FENTATIA.Events;
using FENTATIA.Model.Interfaces;
using FENTATIA.Remote.Conversion;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;

namespace FENTATIA.Model.ConfigMigration
{
    public class ConfigMigrationModel : ConfigMigrationModelBase, IConfigMigrationSenderModel
    {
       
        /// <summary>
        /// Lazy builds one shared instance on first access; the private constructor stops other
        /// code from creating more.
        /// </summary>
        private static readonly Lazy<IConfigMigrationSenderModel> _configModel = new Lazy<IConfigMigrationSenderModel>(() =>
        {
            return new ConfigMigrationModel();
        });


        public static IConfigMigrationSenderModel Instance => _configModel.Value;

        private ConfigMigrationModel()
        {
        }

        ConcurrentCyclableList<IProtocolMatch> _destinations;
        AsyncActionRunner _asyncRunner;

        protected override void OnEnableConfigMigration()
        {
            _destinations = new ConcurrentCyclableList<IProtocolMatch>();
            _asyncRunner = new AsyncActionRunner();

            // Each pass takes and empties the collected matches, so a destination must answer the
            // query again to appear in the next pass; the first pass publishes an empty set.
            _asyncRunner.RunRepeatedly(() =>
            {               
                //Update available destinations
                var dict = _destinations.CycleElements().Distinct().ToDictionary(x => x.ClientDispatcherName, x=>x.ClientFriendlyName);
                // If two distinct matches share a ClientDispatcherName, building the dictionary
                // throws and the runner catches it, so neither this publish nor the query below
                // happens on that pass.
                EventService.Publish(new DestinationsUpdate(dict));

                // update valid destinationsto send data to
                var msg = CommonMsgTypesFactory.GetIsProtocolSupportedMessage(Consts.ConfigMigrationProtocolName, "*");
                DispatcherClient.Send(msg);
            });
        }

        protected override void OnDisableConfigMigration()
        {
            _asyncRunner?.Stop();
        }

        protected override void DispatcherClient_DataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            IMessage receivedMessage = e.Message;

            if (receivedMessage.IsValidProtocolSupportedMsg(Consts.ConfigMigrationProtocolName))
            {
                var header = receivedMessage.HeaderV1();
                // Replies are matched against the running tool's major, minor and update numbers,
                // and incompatible versions are dropped.
                UWP3Version version = ConfigurationModel.Instance.CurrentToolVersion;
                var protVer = ProtocolVersion.From.SpecificVersion(version.Major, version.Minor, version.Update);
                var matchObj = receivedMessage.TryProtocolSupportedMatchFor(Consts.ConfigMigrationProtocolName, protVer);

                if (matchObj.VersionIsCompatible)
                {
                    // The null-conditional covers replies that arrive before
                    // OnEnableConfigMigration has created the list.
                    _destinations?.Add(matchObj);
                }
            }
        }

        public void SendConfigMigrationMessage(IEnumerable<string> msgDestinations, IEnumerable<string> migrationItemNames, IMigrationEncoder encoder = null)
        {
            encoder = encoder ?? DefaultMigrationEncoder.Instance;

            var count = migrationItemNames.Count();
            var destinations = MulticastDestination.From(msgDestinations);

            int cycle = 0;
            foreach(var item in migrationItemNames)
            {
                var migrationItem = encoder.EncodeItemForMigration(item);
                // Each item name yields one ping to all destinations, numbered by a counter from
                // 0, so three names give 0, 1 and 2.
                var migrationMsg = CommonMsgTypesFactory.GetPingMessage(destinations, cycle++, default(Header.KindTypes));
                DispatcherClient.Send(migrationMsg);
            }
        }

        public void SendConfigMigrationMessage(IList<IElement> elements)
        {
            var serializedConversionMsg = ConversionMessageFactory.GetConversionElementMsg();

            DispatcherClient.Send(serializedConversionMsg);
           
        }
    }
}
