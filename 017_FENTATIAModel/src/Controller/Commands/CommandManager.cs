/*
 * Queues configuration requests for a DALI type-8 module and sends them to the installation's
 * communication manager one at a time, and publishes a live-log line for each request. Callers go
 * through the single shared instance and call one of the public Send methods; each wraps a request
 * in a DaliT8ExecuteCommand and, unless forced, puts it in a queue. A background worker takes one
 * entry off the queue, logs it, sends it, and then blocks on an AutoResetEvent.
 * OnCommunicationChanged releases that wait when a non-busy Dali8 notification arrives, or when
 * the link reports an error or a disconnect; in those two cases it also empties the queue.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using FENTATIA.Events;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands;
using BaseCommand = FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Dali.Type8;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Controller.Commands.Events;
using FENTATIA.Model.Controller.Commands.Requests;
using FENTATIA.Model.Controller.Commands.Responses;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;


namespace FENTATIA.Model.Controller.Commands
{
    /// <summary>
    /// Process-wide command sender. The private constructor starts the worker thread, so the worker
    /// exists as soon as the type is first touched.
    /// </summary>
    public class CommandManager
    {
      
        /// <summary>
        /// Filled once by the static constructor; GetInstance hands it out.
        /// </summary>
        private static readonly CommandManager _helper;

        static CommandManager()
        {
            if (_helper == null)
            {
                _helper = new CommandManager();
            }
        }

        public static CommandManager GetInstance()
        {
            return _helper;
        }

        /// <summary>
        /// Gate between the worker and the notification handler. The worker waits on it after each
        /// send, and OnCommunicationChanged sets it. Because it is auto-reset, each Set lets at
        /// most one waiting send continue.
        /// </summary>
        private readonly AutoResetEvent _forceSyncSave = new AutoResetEvent(false);

        /// <summary>
        /// Subscribes to communication changes before the worker starts, so notifications that
        /// release the worker are handled from the first send on. The queue is created before the
        /// thread starts because CheckDequeue reads it at once.
        /// </summary>
        private CommandManager()
        {
            NotifyIsRunning = true;

            InstallationCommunicationManager.GetInstance().CommunicationChanged += OnCommunicationChanged; 
            QueueEvent =new ConcurrentQueue<KeyValuePair<BaseRequest, IBaseCommand>>();
            TUpdate = new Thread(CheckDequeue) {IsBackground = true};
            TUpdate.Start();
        }

        /// <summary>
        /// Loop flag for the worker. It is set to true here and never cleared in this class, so the
        /// worker runs for the life of the process as a background thread.
        /// </summary>
        private bool NotifyIsRunning { get; set; }


        /// <summary>
        /// Static, yet only the single instance uses it. The worker, the public Send methods and
        /// the notification handler all touch it from different threads, so it is a
        /// ConcurrentQueue.
        /// </summary>
        private static ConcurrentQueue<KeyValuePair<BaseRequest, IBaseCommand>> QueueEvent { get; set; }
        private static Thread TUpdate { get; set; }

        /// <summary>
        /// Worker loop: at most one queued command is in flight at a time. Entries leave in FIFO
        /// order, so a batch such as the one from CloneMasterModuleTaskCmd reaches the device in
        /// the order it was queued.
        /// </summary>
        private void CheckDequeue()
        {
            while (NotifyIsRunning)
            {
                KeyValuePair<BaseRequest, IBaseCommand> sending;
                // Polls every 200 ms instead of blocking, so a command can wait up to that long
                // after it is queued before it is sent.
                while (!QueueEvent.TryDequeue(out sending))
                {
                    Thread.Sleep(200);
                }

                // Skips a default pair, meaning null key and null value. SendCommand always builds
                // a non-null command, so in practice every dequeued entry is sent.
                if (!sending.Equals(new KeyValuePair<BaseRequest, IBaseCommand>()))
                {
                    // Clears any signal left by a notification that arrived while nothing was
                    // waiting. Without this, WaitOne could return at once and the next command
                    // would go out before the device reported it was no longer busy.
                    _forceSyncSave.Reset();


                    // The log entry is published before the send, so the live log shows the
                    // command ahead of any response it causes.
                    PublishCommandLogEvent(sending.Key);
                    Installation.Installation.GetInstance().CommunicationManager.SendCommand(sending.Value);

                    // Blocks until OnCommunicationChanged calls Set: on a Dali8 notification with
                    // Busy false, on Error, or on Disconnected. If none of these arrives, the
                    // worker stays here and later commands stay queued.
                    _forceSyncSave.WaitOne();
                }
            }
        }

        /// <summary>
        /// Looks the event service up on every use instead of keeping a reference.
        /// </summary>
        private IEventService Evt => FactoryEventService.GetEventService();

        /// <summary>
        /// Turns a request into live-log lines: always a title line first, then a line describing
        /// the request. Only the first matching branch runs. Types without a branch get the
        /// unknown-command text. For MasterMonitorActivation with Sin0=1, Sin1=2, Sin2=3 and
        /// SubNet=4, the second line is the key text followed by " (SIN=3.2.1 SUBNET=4)". The SIN
        /// parts are printed from highest to lowest.
        /// </summary>
        private void PublishCommandLogEvent(BaseRequest item)
        {
            if (item is MasterMonitorActivation)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                MasterMonitorActivation cmdSend = item as MasterMonitorActivation;
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.Append(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.SetModuleNetSettingsCommand);
                sbMsg.Append(" (");
                sbMsg.Append("SIN");
                sbMsg.Append("=" + cmdSend.Sin2.ToString() + "." + cmdSend.Sin1.ToString() + "." + cmdSend.Sin0.ToString() + " ");
                sbMsg.Append("SUBNET");
                sbMsg.Append("=" + cmdSend.SubNet.ToString() + ")");
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(sbMsg.ToString()));
            }
            else if (item is SendDirectSmartDuplineToDaliCmd)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                // For this request type, and for two others below, the second line is fixed text,
                // not built from a key plus parameters.
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent("SendDirectSmartDuplineToDaliCmd------------------------"));
            }
            else if (item is SetLevelCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                SetLevelCommand cmdSend = item as SetLevelCommand;
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.Append(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.IdentifyValueRowCommand);
                sbMsg.Append(" (");
                sbMsg.Append("SA");
                sbMsg.Append("=" + cmdSend.Add.ToString() + ", ");
                sbMsg.Append("Level");
                sbMsg.Append("=" + cmdSend.Level.ToString() + ")");
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(sbMsg.ToString()));
            }
            else if (item is SetColourCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                SetColourCommand cmdSend = item as SetColourCommand;
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.Append(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.IdentifyColourValueRowCommand);
                sbMsg.Append(" (");
                sbMsg.Append("SA");
                sbMsg.Append("=" + cmdSend.Add.ToString() + ", ");
                sbMsg.Append("Level");
                sbMsg.Append("=" + cmdSend.Level.ToString() + ", ");
                sbMsg.Append("Tc");
                sbMsg.Append("=" + cmdSend.Colour.ToString() + ")");
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(sbMsg.ToString()));
            }
            else if (item is SetFlashTaskCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                SetFlashTaskCommand cmdSend = item as SetFlashTaskCommand;
                StringBuilder sbMsg = new StringBuilder();
                // The range check picks the wording. An Add value from 0 to 80 inclusive logs the
                // flash-on text, and any other value logs the flash-off text. For example, Add=12
                // gives "(SA=12)" after the flash-on key, while Add=81 or Add=-1 uses the
                // flash-off key.
                if (cmdSend.Add >= 0 && cmdSend.Add <= 80)
                {
                    sbMsg.Append(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.IdentifyFlashONRowCommand);
                }
                else
                {
                    sbMsg.Append(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.IdentifyFlashOFFRowCommand);
                }
                sbMsg.Append(" (");
                sbMsg.Append("SA");
                sbMsg.Append("=" + cmdSend.Add.ToString() + ")");
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(sbMsg.ToString()));
            }
            else if (item is Requests.SendGetDiscoveryElementCmd)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent("SendGetDiscoveryElementCmd------------------------"));
            }
            else if (item is StartNewDiscovery)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.StartNewDiscoveryCommand));
            }
            else if (item is StopDiscovery)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.StopDiscoveryCommand));
            }
            else if (item is StartDiscovery)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.StartDiscoveryCommand));
            }
            else if (item is SetSaAdressTaskCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                SetSaAdressTaskCommand cmdSend = item as SetSaAdressTaskCommand;
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.Append(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.SetSaAddressRowCommand);
                sbMsg.Append(" (");
                sbMsg.Append("INDEX");
                sbMsg.Append("=" + cmdSend.Index.ToString() + ", ");
                sbMsg.Append("SA");
                sbMsg.Append("=" + cmdSend.Add.ToString() + ")");
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(sbMsg.ToString()));
            }
            else if (item is Requests.SendProgramSaTaskCmd)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent("SendProgramSaTaskCmd------------------------"));
            }
            else if (item is SendRestoreFactorySettingsTaskCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                SendRestoreFactorySettingsTaskCommand cmdSend = item as SendRestoreFactorySettingsTaskCommand;
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.Append(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.RestoreFactoryRowCommand);
                sbMsg.Append(" (");
                sbMsg.Append("INDEX");
                sbMsg.Append("=" + cmdSend.Index.ToString() + ")");
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(sbMsg.ToString()));
            }
            else if (item is SendSetParametersTaskCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                SendSetParametersTaskCommand cmdSend = item as SendSetParametersTaskCommand;
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.Append(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.SetModuleParametersCommand);
                sbMsg.Append(" (");
                sbMsg.Append("INDEX");
                sbMsg.Append("=" + cmdSend.Index.ToString() + ")");
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(sbMsg.ToString()));
            }
            else if (item is SendReadBallastDataSettingsTaskCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                SendReadBallastDataSettingsTaskCommand cmdSend = item as SendReadBallastDataSettingsTaskCommand;
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.Append(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.UpdateParametersCommand);
                sbMsg.Append(" (");
                sbMsg.Append("INDEX");
                sbMsg.Append("=" + cmdSend.Index.ToString() + ")");
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(sbMsg.ToString()));
            }
            else if (item is SendWriteGroupsTaskCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.WriteGroupsCommand));
            }
            else if (item is ResetAllRecordsTaskCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.ResetAllRecordsCommand));
            }
            else if (item is WriteRecordTaskCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                WriteRecordTaskCommand cmdSend = item as WriteRecordTaskCommand;
                StringBuilder sbMsg = new StringBuilder();
                sbMsg.Append(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.WriteDataRowCommand);
                sbMsg.Append(" (");
                sbMsg.Append("INDEX");
                sbMsg.Append("=" + cmdSend.Index.ToString() + ")");
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(sbMsg.ToString()));
            }
            else if (item is CopyRecordsIntoMasterTaskCommand)
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.CopyDataRowCommand));
            }
            else
            {
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.NewCommandTitle));
                Evt.Publish(new Dali8ExecutedMessageNotifyEvent(Keys.Windows.Dali.Type8SetupWindow.Panels.LiveLog.FromTool.UnknownCommand));
            }
        }

        /// <summary>
        /// The only place where non-forced commands enter the queue. The worker picks them up on
        /// its next poll.
        /// </summary>
        void ObservedEvent(KeyValuePair<BaseRequest, IBaseCommand> ea)
        {
            QueueEvent.Enqueue(ea);
        }

        /// <summary>
        /// Runs on whatever thread raises CommunicationChanged, not on the worker. Other states
        /// fall through without action, so they neither release the worker nor touch the queue.
        /// </summary>
        void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            switch (e.State)
            {
                case CommunicationManagerEventArgs.States.Connected:
                    // A Connected event only releases the worker when it carries a Notify_Dali8.
                    // Its Data is parsed by ResponseFactory and cast directly, so the factory has
                    // to return a Dali8_Notify for that data or the cast throws.
                    if (e.Command is Notify_Dali8)
                    {
                        Model.Controller.Commands.Responses.Dali8_Notify dali8_Notify = (Model.Controller.Commands.Responses.Dali8_Notify)Model.Controller.Commands.Responses.ResponseFactory.GetResponse((e.Command as Notify_Dali8).Data);
                        // A notification that still reports Busy leaves the worker waiting, so the
                        // next queued command goes out only after the device reports it is not
                        // busy.
                        if (!dali8_Notify.Busy)
                        {
                            _forceSyncSave.Set();
                        }
                    }
                    break;

                // The queue is emptied before Set. When the worker wakes it finds nothing pending,
                // instead of sending commands queued before the failure.
                case CommunicationManagerEventArgs.States.Error:
                    while (QueueEvent.TryDequeue(out KeyValuePair<BaseRequest, IBaseCommand> sendingError)) ;
                    _forceSyncSave.Set();
                    // The message is localized, while the second argument is fixed English text.
                    FactoryEventService.GetEventService().Publish(new Dali8NotifyEvent(ModelLabels.Error.Localize(), "Error", false, false));
                    break;

                // Same order as Error: first drop pending commands, then release the worker, then
                // tell listeners.
                case CommunicationManagerEventArgs.States.Disconnected:
                    while (QueueEvent.TryDequeue(out KeyValuePair<BaseRequest, IBaseCommand> sendingTimeout)) ;
                    _forceSyncSave.Set();
                    FactoryEventService.GetEventService().Publish(new Dali8NotifyEvent(ModelLabels.Disconnected.Localize(), "Disconnected", false, false));
                    break;
            }
        }

        /// <summary>
        /// Wraps the request as a Dali8_Command carrying the request's SystemName and serialized
        /// form. With forceSendCommand the command is logged and sent right away on the caller's
        /// thread. It skips the queue and the busy wait and leaves _forceSyncSave alone, so it can
        /// go out while a queued command is still waiting for its notification.
        /// </summary>
        private void SendCommand(BaseRequest baseCommand, bool forceSendCommand = false)
        {
            DaliT8ExecuteCommand cmd = new DaliT8ExecuteCommand(BaseCommand.ConfiguratorCommands.Dali8_Command)
            {
                SystemName = baseCommand.SystemName,
                Data = baseCommand.GetSerializedObject()
            };

            if (forceSendCommand)
            {
                PublishCommandLogEvent(baseCommand);
                Installation.Installation.GetInstance().CommunicationManager.SendCommand(cmd);
            }
            else
            {
                ObservedEvent(new KeyValuePair<BaseRequest, IBaseCommand>(baseCommand, cmd));

            }
        }

        /// <summary>
        /// Drops every pending command. It does not release a worker that is already waiting for a
        /// notification.
        /// </summary>
        public void InitComunicationData()
        {
           while (QueueEvent.TryDequeue(out KeyValuePair<BaseRequest, IBaseCommand> sending));
        }

        /// <summary>
        /// Drops pending work and then sends StopDiscovery at once. Forcing it matters because a
        /// queued stop would sit behind a worker that might be blocked waiting.
        /// </summary>
        public void DestroyComunicationData()
        {
            while (QueueEvent.TryDequeue(out KeyValuePair<BaseRequest, IBaseCommand> sending));

            SendCommand(new StopDiscovery(), true);
        }

        /// <summary>
        /// Queues the module activation built from the three SIN parts and the subnet. statusLog
        /// and isErrorLog are not passed on.
        /// </summary>
        public void SetDaliModuleAddressCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, string statusLog = "", bool isErrorLog = false)
        {
            SendCommand(new MasterMonitorActivation(moduleSin0, moduleSin1, moduleSin2, subNet));
        }

        public void DirectSmartDuplineToDaliCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet)
        {
            SendCommand(new SendDirectSmartDuplineToDaliCmd(moduleSin0, moduleSin1, moduleSin2, subNet));
        }

        /// <summary>
        /// This method and the next two all queue the same SetLevelCommand from the same arguments;
        /// only the caller's choice of name differs.
        /// </summary>
        public void SendAllDeviceValueCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int level)
        {
            SendCommand(new SetLevelCommand(moduleSin0, moduleSin1, moduleSin2, subNet, saAddress, level));
        }

        public void SendSetXLevelToAllCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int level)
        {
            SendCommand(new SetLevelCommand(moduleSin0, moduleSin1, moduleSin2, subNet, saAddress, level));
        }

        public void SendIdentifyCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int level)
        {
            SendCommand(new SetLevelCommand(moduleSin0, moduleSin1, moduleSin2, subNet, saAddress, level));
        }

        /// <summary>
        /// Like the level methods above: this and the next two queue an identical SetColourCommand,
        /// which also carries the colour value.
        /// </summary>
        public void SendAllDeviceColourCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int level, int colour)
        {
            SendCommand(new SetColourCommand(moduleSin0, moduleSin1, moduleSin2, subNet, saAddress, level, colour));
        }

        public void SendSetXColourToAllCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int level, int colour)
        {
            SendCommand(new SetColourCommand(moduleSin0, moduleSin1, moduleSin2, subNet, saAddress, level, colour));
        }

        public void SendIdentifyColourCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int level, int colour)
        {
            SendCommand(new SetColourCommand(moduleSin0, moduleSin1, moduleSin2, subNet, saAddress, level, colour));
        }

        /// <summary>
        /// Builds a request named like this method. The method name and the request type name are
        /// the same identifier.
        /// </summary>
        public void SendGetTaskStatusCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet)
        {
            SendCommand(new SendGetTaskStatusCmd(moduleSin0, moduleSin1, moduleSin2, subNet));
        }


        /// <summary>
        /// The type name is resolved against the Requests namespace through the enclosing
        /// namespace. PublishCommandLogEvent uses the same type when it writes its fixed log line.
        /// </summary>
        public void SendGetDiscoveryElementCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet)
        {
            SendCommand(new SendGetDiscoveryElementCmd(moduleSin0, moduleSin1, moduleSin2, subNet));
        }

        public void SendStartNewDiscoveryTaskCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet)
        {
            SendCommand(new StartNewDiscovery(moduleSin0, moduleSin1, moduleSin2, subNet));
        }

        /// <summary>
        /// Discards everything queued and sends the stop immediately, so a stop request is not held
        /// behind discovery or other commands still waiting.
        /// </summary>
        public void SendStopDiscoveryTaskCmd()
        {
            while (QueueEvent.TryDequeue(out KeyValuePair<BaseRequest, IBaseCommand> sending)) ;

            SendCommand(new StopDiscovery(),true);
        }

        public void SendStartDiscoveryTaskCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet)
        {
            SendCommand(new StartDiscovery(moduleSin0, moduleSin1, moduleSin2, subNet));
        }

        /// <summary>
        /// The SA value also decides the flash-on or flash-off wording in the live log; see the
        /// 0–80 check in PublishCommandLogEvent.
        /// </summary>
        public void SendSetFlashTaskCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress)
        {
            SendCommand(new SetFlashTaskCommand(moduleSin0, moduleSin1, moduleSin2, subNet, saAddress));
        }

        public void SendSetSaAdressCommand(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int index)
        {
            SendCommand(new SetSaAdressTaskCommand(moduleSin0, moduleSin1, moduleSin2, subNet, saAddress, index));
        }

        /// <summary>
        /// recordIndex is passed to the request after the SA address, in that order.
        /// </summary>
        public void SendProgramSaTaskCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int saAddress, int recordIndex)
        {
            SendCommand(new SendProgramSaTaskCmd(moduleSin0, moduleSin1, moduleSin2, subNet, saAddress, recordIndex));
        }

        public void SendRestoreFactorySettingsTaskCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int index)
        {
            SendCommand(new SendRestoreFactorySettingsTaskCommand(moduleSin0, moduleSin1, moduleSin2, subNet, index));
        }

        /// <summary>
        /// Passes the byte-sized settings (min, max, powerOn, system, fadeTime, fadeRate) and the
        /// three int colour-temperature values straight through in the request's argument order.
        /// The log line for this request shows only the index.
        /// </summary>
        public void SendSetParametersTaskCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int index, byte min, byte max, byte powerOn, byte system, byte fadeTime, byte fadeRate, int tcMin, int tcMax, int tcPowerOn)
        {
            SendCommand(new SendSetParametersTaskCommand(moduleSin0, moduleSin1, moduleSin2, subNet, index, min, max, powerOn, system, fadeTime, fadeRate, tcMin,tcMax,tcPowerOn));
        }

        /// <summary>
        /// Queues a read of one ballast's data, selected by index. The log line shows that index.
        /// </summary>
        public void SendReadBallastDataSettingsTaskCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, int index)
        {
            SendCommand(new SendReadBallastDataSettingsTaskCommand(moduleSin0, moduleSin1, moduleSin2, subNet, index));
        }

        /// <summary>
        /// The groups dictionary is handed to the request as is, and the log line for it carries no
        /// parameters.
        /// </summary>
        public void SendWriteGroupsTaskCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, Dictionary<int,int>groups)
        {
            SendCommand(new SendWriteGroupsTaskCommand(moduleSin0, moduleSin1, moduleSin2, subNet, groups));
        }

        /// <summary>
        /// Queues a sequence: reset all records, one write per entry in daliItems, then copy into
        /// the master. FIFO order and the worker's busy wait make the device get them in that
        /// order. With 3 items, 5 commands are queued; with an empty list, only the reset and the
        /// copy. A null list throws in the foreach after the reset has already been queued.
        /// </summary>
        public void CloneMasterModuleTaskCmd(int moduleSin0, int moduleSin1, int moduleSin2, int subNet, List<DaliBallastContent> daliItems)
        {         
            SendCommand(new ResetAllRecordsTaskCommand(moduleSin0, moduleSin1, moduleSin2, subNet));

            foreach (var item in daliItems)
            {
                // Every field of the ballast entry goes into the write request in this fixed
                // order. The log line for each write shows only its index.
                SendCommand(new WriteRecordTaskCommand(moduleSin0, moduleSin1, moduleSin2, subNet, item.Index, item.Status, item.Rdn0, item.Rdn1, item.Rdn2, item.Sa, item.OldSa, item.Cnterr, item.Groups, item.Type0, item.Type1, item.Type2, item.Type3, item.PhyMin, item.Min, item.Max, item.PowerOn, item.System, item.FadeTime, item.FadeRate, item.TcPhyMin, item.TcPhyMax, item.TcMin, item.TcMax, item.TcPowerOn, item.TcSystem));
            }
            // Queued last, so it runs only after every record write before it has been released by
            // a non-busy notification.
            SendCommand(new CopyRecordsIntoMasterTaskCommand(moduleSin0, moduleSin1, moduleSin2, subNet));
        }
    }

}
