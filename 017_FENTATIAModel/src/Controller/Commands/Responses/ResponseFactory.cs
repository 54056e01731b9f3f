/*
 * Turns one JSON-encoded message from the controller into a Dali8_Notify and, as a side effect,
 * publishes events that describe it through the event service. GetResponse parses the text, reads
 * its Message key and Busy flag, then tests the key against FromCtrl entries one after another to
 * decide what to publish. The choices are a Dali8NotifyEvent with a text, the key, Busy and a
 * flag; a Dali8AddDotToLastRowNotifyEvent without the key; or, for discovery-status and record
 * messages, a formatted log line plus an event carrying the decoded fields. The returned object
 * holds only the key and Busy, so every other field reaches callers through events.
 */
using System.Text;
using FENTATIA.Events;
using static FENTATIA.Localization.Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog;
using FENTATIA.Model.Controller.Commands.Events;
using FENTATIA.Model.Controller.Commands.Responses.Dali8;

namespace FENTATIA.Model.Controller.Commands.Responses
{
    /// <summary>
    /// Holds no state: the only public member is GetResponse, and publishing goes through the
    /// EventSrv property.
    /// </summary>
    public static class ResponseFactory
    {
        /// <summary>
        /// Newtonsoft's JObject.Parse throws on text that is not a JSON object, so no event is
        /// published and nothing is returned for malformed input. Fields are read through dynamic
        /// access on the parsed object, and each one is converted to the type of the property it is
        /// assigned to.
        /// </summary>
        public static BaseResponse GetResponse(string encodedResponse)
        {
            Dali8_Notify dali_Notify = null;

            // reconstruct json-object
            dynamic jo = Newtonsoft.Json.Linq.JObject.Parse(encodedResponse);

            // read message key
            string key = jo.Message;
            // The response object is built from the key before any branch runs and is returned
            // whichever branch matches, including the fallback for unknown keys.
            dali_Notify = new Dali8_Notify(key);

            // This Busy value is forwarded in every published event except the unchanged
            // discovery-status dot event, which passes null instead.
            dali_Notify.Busy = jo.Busy;

            // The tests run in order and the first equal InnerKey wins, so exactly one branch
            // publishes for each message. In every Dali8NotifyEvent the text is the string
            // conversion of the matching FromCtrl entry. The last argument is true for the error,
            // not-valid, not-ok, unexpected and unknown keys, and false for all others.
            if (key == FromCtrl.QuerySaFromSIN.InnerKey)
            {
                // A query for the address resets the master connected status to false, published
                // after the log notification.
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.QuerySaFromSIN, key, dali_Notify.Busy, false));
                EventSrv.Publish(new Dali8MasterConnectedStatusNotifyEvent(false));
            }
            else if (key == FromCtrl.ValidSaFound.InnerKey)
            {
                // Finding a valid address sets the master connected status to true.
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.ValidSaFound, key, dali_Notify.Busy, false));
                EventSrv.Publish(new Dali8MasterConnectedStatusNotifyEvent(true));
            }
            else if (key == FromCtrl.ErrorOnQuerySaFromSin.InnerKey)
            {
                // Error keys publish only the notification with the flag set; the connected status
                // is left as it was.
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.ErrorOnQuerySaFromSin, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.SetTemporarySA.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SetTemporarySA, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SaTemporaryProgrammed.InnerKey)
            {
                // A temporarily programmed address also sets the connected status to true, the
                // same as ValidSaFound.
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SaTemporaryProgrammed, key, dali_Notify.Busy, false));
                EventSrv.Publish(new Dali8MasterConnectedStatusNotifyEvent(true));
            }
            else if (key == FromCtrl.ErrorOnSetSaFromSin.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.ErrorOnSetSaFromSin, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.SendStop.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendStop, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendStopAck.InnerKey)
            {
                // Acknowledgements use the dot event, which takes the text, Busy and false but no
                // key.
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.SendStopAck, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.ErroOnSendStopAck.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.ErroOnSendStopAck, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.SendDiscoveryCommand.InnerKey)
            {
                // Both the discovery and new-discovery commands publish a plain notification; the
                // following acknowledgement is published as a dot event.
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendDiscoveryCommand, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendNewDiscoveryCommand.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendNewDiscoveryCommand, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SentDiscoveryCommandAck.InnerKey)
            {
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.SentDiscoveryCommandAck, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.ErronOnSendDiscoveryCommandNoAck.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.ErronOnSendDiscoveryCommandNoAck, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.DiscoveryCompleted.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.DiscoveryCompleted, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendSetLevel.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendSetLevel, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendSetColour.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendSetColour, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendSetFlash.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendSetFlash, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendColourOk.InnerKey)
            {
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.SendColourOk, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendLevelOk.InnerKey)
            {
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.SendLevelOk, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendLevelNotOk.InnerKey)
            {
                // A level that was not accepted is reported with the flag set, unlike SendLevelOk,
                // which only adds a dot.
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendLevelNotOk, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.ErronOnSendLevel.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.ErronOnSendLevel, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.ErronOnSendColour.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.ErronOnSendColour, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.SendReadData.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendReadData, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendRestoreFactorySettings.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendRestoreFactorySettings, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendWriteData.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendWriteData, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SendSetSa.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendSetSa, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.TaskStatus.InnerKey)
            {
                // TaskStatus only adds a dot and carries no decoded fields.
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.TaskStatus, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.SubnetNotValid.InnerKey)
            {
                // The not-valid keys for subnet, SIN and index, the rejected frame, and the
                // unsupported and invalid commands all publish notifications with the flag set.
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SubnetNotValid, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.SinNotValid.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SinNotValid, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.IndexNotValid.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.IndexNotValid, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.SmartDuplineFrameNotAccepted.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SmartDuplineFrameNotAccepted, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.NotSupportedCommand.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.NotSupportedCommand, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.InvalidCommand.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.InvalidCommand, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.SendResetRecordsIntoMaster.InnerKey)
            {
                // The reset sequence publishes a start notification, a dot on acknowledgement, and
                // a new notification when the reset is done.
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendResetRecordsIntoMaster, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.ResetAllRecordsAckReceived.InnerKey)
            {
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.ResetAllRecordsAckReceived, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.ResetAllRecordsDone.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.ResetAllRecordsDone, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.ErronOnResetAllRecordsAck.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.ErronOnResetAllRecordsAck, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.AllRecordsCopied.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.AllRecordsCopied, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.Tab3recordCopied.InnerKey)
            {
                // A copied record only adds a dot; AllRecordsCopied publishes its own
                // notification.
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.Tab3recordCopied, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.WriteRecordDone.InnerKey)
            {
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.WriteRecordDone, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.WriteAckOk.InnerKey)
            {
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.WriteAckOk, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.QueryStatus.InnerKey)
            {
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.QueryStatus, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.DiscoveryStatus.InnerKey)
            {
                // reapck dal8
                Dali8DiscoveryStatus status = new Dali8DiscoveryStatus()
                {
                    Sin0 = jo.Sin0,
                    Sin1 = jo.Sin1,
                    Sin2 = jo.Sin2,
                    TaskState = jo.TaskState,
                    DiscoveredItems = jo.DiscoveredItems,
                    FullUpdatedItems = jo.FullUpdatedItems,
                    TaskCycles = jo.TaskCycles,
                    NotifiedItems = jo.NotifiedItems,
                    Busy = jo.Busy,
                    StatusChanged = jo.StatusChanged
                };

                // notify log page
                if (status.StatusChanged)
                {
                    // The summary text is built only when StatusChanged is true. Entries follow
                    // Title with no separator and are separated by a space. For example, 5, 3 and
                    // 2 items give Title, then "DiscoveredItems=5 FullUpdatedItems=3
                    // NotifiedItems=2" with each name taken from StatusString.
                    StringBuilder sb = new StringBuilder();
                    sb.Append((string)StatusString.Title);
                    sb.Append((string)StatusString.DiscoveredItems + "=" + status.DiscoveredItems.ToString() + " ");
                    sb.Append((string)StatusString.FullUpdatedItems + "=" + status.FullUpdatedItems.ToString() + " ");
                    sb.Append((string)StatusString.NotifiedItems + "=" + status.NotifiedItems.ToString());
                    // The built summary replaces the FromCtrl text as the notification text, while
                    // the key and Busy are passed as usual.
                    EventSrv.Publish(new Dali8NotifyEvent(sb.ToString(), key, dali_Notify.Busy, false));
                }
                else
                {
                    // An unchanged status only adds a dot and passes null for Busy. In both cases
                    // the Dali8DiscoveryStatusNotifyEvent with the decoded counters is published
                    // afterwards.
                    EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.DiscoveryStatus, null, false));
                }

                // notify public-event
                EventSrv.Publish(new Dali8DiscoveryStatusNotifyEvent(status.TaskState, status.DiscoveredItems, status.FullUpdatedItems, status.TaskCycles, status.NotifiedItems));
            }
            else if (key == FromCtrl.Tab3record.InnerKey)
            {
                // reapck dal8
                Tab3recordStatus status = new Tab3recordStatus()
                {
                    Index = jo.Index,
                    Status = jo.Status,
                    Rdn0 = jo.Rdn0,
                    Rdn1 = jo.Rdn1,
                    Rdn2 = jo.Rdn2,
                    Sa = jo.Sa,
                    OldSa = jo.OldSa,
                    Cnterr = jo.Cnterr,
                    Groups = jo.Groups,
                    Type0 = jo.Type0,
                    Type1 = jo.Type1,
                    Type2 = jo.Type2,
                    Type3 = jo.Type3,
                    PhyMin = jo.PhyMin,
                    Min = jo.Min,
                    Max = jo.Max,
                    PowerOn = jo.PowerOn,
                    System = jo.System,
                    FadeTime = jo.FadeTime,
                    FadeRate = jo.FadeRate,
                    TcPhyMin = jo.TcPhyMin,
                    TcPhyMax = jo.TcPhyMax,
                    TcMin = jo.TcMin,
                    TcMax = jo.TcMax,
                    TcPowerOn = jo.TcPowerOn,
                    TcSystem = jo.TcSystem,
                    Busy = jo.Busy
                };

                // notify log page
                StringBuilder sb = new StringBuilder();
                // Record fields are joined with " / ", unlike the spaces used in the discovery
                // summary, and each name comes from RecordString.
                sb.Append((string)RecordString.Title);
                sb.Append((string)RecordString.Status + "=" + status.Status.ToString() + " / ");
                // The three Rdn bytes are printed highest first: Rdn2=1, Rdn1=2, Rdn0=3 gives
                // "1.2.3".
                string rnd = status.Rdn2.ToString() + "." + status.Rdn1.ToString() + "." + status.Rdn0.ToString();
                sb.Append((string)RecordString.Rdn + "=" + rnd + " / ");
                sb.Append((string)RecordString.Sa + "=" + status.Sa.ToString() + " / ");
                sb.Append((string)RecordString.OldSa + "=" + status.OldSa.ToString() + " / ");
                sb.Append((string)RecordString.CntErr + "=" + status.Cnterr.ToString() + " / ");
                sb.Append((string)RecordString.Groups + "=" + status.Groups.ToString() + " / ");
                // Type0 is always printed; Type1 to Type3 follow only when they differ from 0xff.
                sb.Append((string)RecordString.Types + "=" + status.Type0.ToString());
                // Each extra type is checked on its own, so Type0=6, Type1=0xff, Type2=8,
                // Type3=0xff prints "6-8" with no gap left for the skipped one.
                if (status.Type1 != 0xff)
                {
                    sb.Append("-" + status.Type1.ToString());
                }
                if (status.Type2 != 0xff)
                {
                    sb.Append("-" + status.Type2.ToString());
                }
                if (status.Type3 != 0xff)
                {
                    sb.Append("-" + status.Type3.ToString());
                }
                // This separator closes the types entry, because the types are built from several
                // appends.
                sb.Append(" / ");
                sb.Append((string)RecordString.PhyMin + "=" + status.PhyMin.ToString() + " / ");
                sb.Append((string)RecordString.Min + "=" + status.Min.ToString() + " / ");
                sb.Append((string)RecordString.Max + "=" + status.Max.ToString() + " / ");
                sb.Append((string)RecordString.PowerOn + "=" + status.PowerOn.ToString() + " / ");
                sb.Append((string)RecordString.System + "=" + status.System.ToString() + " / ");
                sb.Append((string)RecordString.FadeTime + "=" + status.FadeTime.ToString() + " / ");
                // FadeRate ends the base section without a trailing separator, so the optional
                // block below has to start with its own " / ".
                sb.Append((string)RecordString.FadeRate + "=" + status.FadeRate.ToString());
                // The Tc fields enter the log line only when Type0 is 8; a value of 8 in Type1 to
                // Type3 does not add them. The public record event carries the Tc fields whatever
                // the type.
                if (status.Type0 == 8)
                {
                    sb.Append(" / ");
                    sb.Append((string)RecordString.TcPhyMin + "=" + status.TcPhyMin.ToString() + " / ");
                    sb.Append((string)RecordString.TcPhyMax + "=" + status.TcPhyMax.ToString() + " / ");
                    sb.Append((string)RecordString.TcMin + "=" + status.TcMin.ToString() + " / ");
                    sb.Append((string)RecordString.TcMax + "=" + status.TcMax.ToString() + " / ");
                    sb.Append((string)RecordString.TcPowerOn + "=" + status.TcPowerOn.ToString() + " / ");
                    sb.Append((string)RecordString.TcSystem + "=" + status.TcSystem.ToString());
                }
                // The log line is published before the Tab3RecordStatusNotifyEvent that carries
                // Index and every decoded field.
                EventSrv.Publish(new Dali8NotifyEvent(sb.ToString(), key, dali_Notify.Busy, false));

                // notify public-event
                EventSrv.Publish(new Tab3RecordStatusNotifyEvent(status.Index, status.Status, status.Rdn0, status.Rdn1, status.Rdn2, status.Sa, status.OldSa, status.Cnterr, status.Groups, status.Type0, status.Type1, status.Type2, status.Type3, status.PhyMin, status.Min, status.Max, status.PowerOn, status.System, status.FadeTime, status.FadeRate, status.TcPhyMin, status.TcPhyMax, status.TcMin, status.TcMax, status.TcPowerOn, status.TcSystem));
            }
            else if (key == FromCtrl.SendWriteGroups.InnerKey)
            {
                // The group write sequence publishes a start notification, a dot for each
                // WriteGroupAckOk message, and a new notification for WriteGroupsCompleted.
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.SendWriteGroups, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.WriteGroupAckOk.InnerKey)
            {
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.WriteGroupAckOk, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.WriteGroupsCompleted.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.WriteGroupsCompleted, key, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.AckOk.InnerKey)
            {
                // A plain positive acknowledgement adds a dot; a negative or unexpected one
                // publishes a notification with the flag set.
                EventSrv.Publish(new Dali8AddDotToLastRowNotifyEvent((string)FromCtrl.AckOk, dali_Notify.Busy, false));
            }
            else if (key == FromCtrl.AckNotOk.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.AckNotOk, key, dali_Notify.Busy, true));
            }
            else if (key == FromCtrl.AckUnexpected.InnerKey)
            {
                EventSrv.Publish(new Dali8NotifyEvent((string)FromCtrl.AckUnexpected, key, dali_Notify.Busy, true));
            }
            else
            {
                // An unrecognised key, null included, is published as both the text and the key
                // with the flag set, so the raw key itself appears in the log.
                EventSrv.Publish(new Dali8NotifyEvent(key, key, dali_Notify.Busy, true));
            }

            // return object
            return dali_Notify;
        }
        /// <summary>
        /// The service is fetched from FactoryEventService on each access rather than kept in a
        /// field, so every Publish call in GetResponse performs its own lookup.
        /// </summary>
        private static IEventService EventSrv { get { return FactoryEventService.GetEventService(); } }
    }
}
