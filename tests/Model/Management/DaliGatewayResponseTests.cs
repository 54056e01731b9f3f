/*
 * Each test passes one JSON notification to the response factory, which parses it into a
 * Dali8_Notify and publishes events along the way. Publish subscribes a queue to every event whose
 * name starts with the commands-events prefix before parsing, waits for the events, and
 * unsubscribes afterwards. The tests therefore see only what that one notification produced and
 * pick the events out by type.
 */
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using FENTATIA.Events;
using FENTATIA.Model.Controller.Commands.Events;
using FENTATIA.Model.Controller.Commands.Responses;
using Xunit;
using FromCtrl = FENTATIA.Localization.Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromCtrl;

namespace FENTATIA.Tests.Model.Management
{
    /// <summary>
    /// The DALI type 8 gateway's notifications, as the controller sends them (JSON), turned by the
    /// response factory into the live-log and status events the setup window listens to.
    /// </summary>
    [Collection("EventService")]
    public class DaliGatewayResponseTests
    {
        private static ConcurrentQueue<IEventModel> Publish(string json, out Dali8_Notify notify)
        {
            var events = new ConcurrentQueue<IEventModel>();
            var service = FactoryEventService.GetEventService();
            // The subscription has to exist before GetResponse runs, or the published events would
            // be missed. The events arrive through the service's callback, which is why the queue
            // is thread-safe.
            int id = service.Subscribe(ea => events.Enqueue(ea.Event), "Model.Controller.Commands.Events", BaseEventFilter.FilterRules.StartsWith);
            try
            {
                notify = (Dali8_Notify)ResponseFactory.GetResponse(json);
                // Waits up to five seconds for the first event, then 200 ms more so that later
                // events from the same notification also arrive. A timeout is not checked here;
                // the assertions catch it.
                SpinWait.SpinUntil(() => !events.IsEmpty, 5000);
                Thread.Sleep(200);
            }
            finally
            {
                // Unsubscribing in finally stops this handler from collecting other tests' events,
                // even if parsing throws.
                service.UnSubscribe(id);
            }
            return events;
        }

        [Fact]
        public void FoundShortAddressIsLoggedAndMarksTheMasterConnected()
        {
            var key = FromCtrl.ValidSaFound.InnerKey;

            // The JSON's Message is this key. The log event keeps the same key, and Busy is read
            // back from the parsed notification.
            var events = Publish("{\"Message\":\"" + key + "\",\"Busy\":true}", out var notify);

            Assert.True(notify.Busy);
            var log = Assert.Single(events.OfType<Dali8NotifyEvent>());
            Assert.Equal(key, log.MessageKey);
            Assert.False(log.IsInError);
            // A found short address also publishes a master-connected status set to true.
            Assert.True(Assert.Single(events.OfType<Dali8MasterConnectedStatusNotifyEvent>()).MasterStatus);
        }

        [Fact]
        public void UnknownMessageIsLoggedAsAnErrorUnderItsOwnKey()
        {
            // A message matching no known key is logged with its raw text as the localized message
            // and flagged as an error. It publishes no connection status.
            var events = Publish("{\"Message\":\"NotAGatewayMessage\",\"Busy\":false}", out var notify);

            Assert.False(notify.Busy);
            var log = Assert.Single(events.OfType<Dali8NotifyEvent>());
            Assert.Equal("NotAGatewayMessage", log.LocalizedMessage);
            Assert.True(log.IsInError);
            Assert.Empty(events.OfType<Dali8MasterConnectedStatusNotifyEvent>());
        }

        [Fact]
        public void BallastRecordIsPublishedWithItsFieldsAndLoggedWithoutUnusedTypes()
        {
            var json = "{\"Message\":\"" + FromCtrl.Tab3record.InnerKey + "\",\"Busy\":false,\"Index\":4,\"Status\":1," +
                       "\"Rdn0\":3,\"Rdn1\":2,\"Rdn2\":1,\"Sa\":12,\"OldSa\":63,\"Cnterr\":0,\"Groups\":5," +
                       "\"Type0\":6,\"Type1\":8,\"Type2\":255,\"Type3\":255,\"PhyMin\":1,\"Min\":2,\"Max\":254,\"PowerOn\":254," +
                       "\"System\":254,\"FadeTime\":0,\"FadeRate\":7,\"TcPhyMin\":0,\"TcPhyMax\":0,\"TcMin\":0,\"TcMax\":0," +
                       "\"TcPowerOn\":0,\"TcSystem\":0}";

            // A record notification publishes its own record event in addition to the log line.
            var events = Publish(json, out _);

            var record = Assert.Single(events.OfType<Tab3RecordStatusNotifyEvent>());
            Assert.Equal(4, record.Index);
            Assert.Equal(12, record.Sa);
            Assert.Equal(63, record.OldSa);
            // Rdn0 to Rdn2 reach the record event unchanged; only the log line reverses their
            // order.
            Assert.Equal(new[] { 3, 2, 1 }, new[] { record.Rdn0, record.Rdn1, record.Rdn2 });
            var line = Assert.Single(events.OfType<Dali8NotifyEvent>()).LocalizedMessage;
            // The short address bytes read high to low; the unused type slots (0xff) are left out,
            // and the colour temperature fields are only shown for type 8 devices.
            Assert.Contains("=1.2.3 / ", line);
            Assert.Contains("=6-8 / ", line);
            Assert.DoesNotContain("255", line);
        }
    }
}
