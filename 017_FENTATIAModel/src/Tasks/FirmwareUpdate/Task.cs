/*
 * Runs a controller firmware upgrade on a background thread as five activities in order: prepare,
 * let the user pick an image file, send the file to the controller, start the upgrade, then wait
 * through the reboot. Requests go out through the shared TLS dispatcher client. Replies come back
 * on OnRemoteDispatcherDataReceived, which stores each one in its own nullable flag; WaitResponse
 * polls that flag and then clears it. A step that fails marks the current activity and the task as
 * failed, and the sequence stops there. OnStop kills the scheduler timeout and detaches the reply
 * handler.
 */
using System;
using System.IO;
using System.Threading;
using NLog;
using FENTATIA.Extensions;
using FENTATIA.IO;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Localization;
using FENTATIA.Localization.Keys;
using FENTATIA.Localization.OldKeys;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Remote.Live;
using FENTATIA.Remote.Live.MessageBodies;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using FENTATIA.UwpRemoteClients;
using IMessage=Dispatcher.Library.Json.Messages.IMessage;

namespace FENTATIA.Model.Tasks.FirmwareUpdate
{
    public class Task:BaseTask
    {
        /// <summary>
        /// The property calls the factory on every access. The handler attached in OnInit and
        /// removed in OnStop both go through it, so removal only detaches the handler if the
        /// factory returns the same instance each time.
        /// </summary>
        private static IRemoteDispatcherTlsClient RemoteDispatcher
        {
            get { return DispatcherClientFactory.GetTlsRemoteDispatcherClient(); }
        }

        private static FENTATIA.Model.Installation.Installation CurrInstallation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        /// <summary>
        /// These names are passed to SwitchToActivity, so each must match a name given to
        /// CreateActivity in OnInit.
        /// </summary>
        public const string ACT_CleanBeforeUpdate = "CleanBeforeUpdate";
        public const string ACT_ImageSelection = "ImageSelection";
        public const string ACT_Download = "Download";
        public const string ACT_Update = "Update";
        public const string ACT_Reboot = "Reboot";

        private string _fwFilePath = null;
        /// <summary>
        /// The selected file's name goes into the placeholder, e.g. "a.bin" becomes
        /// "incoming/a.bin".
        /// </summary>
        private const string FirmwareTargetFileNameFormat = "incoming/{0}";

        /// <summary>
        /// Null means no reply yet. The dispatcher handler writes these flags on its own thread;
        /// WaitResponse reads each one and resets it to null.
        /// </summary>
        private bool? _msgPrepareResponse = null;
        private bool? _msgStartUpgradeResponse = null;
        private bool? _msgUpgradeFeedbackResponse = null;

        /// <summary>
        /// Set only when the upgrade feedback reply is false. After the feedback wait, it tells a
        /// reported failure apart from a plain timeout.
        /// </summary>
        private bool _rebootError = false;

        /// <summary>
        /// Upper limit for every WaitResponse call, so each wait lasts at most two minutes.
        /// </summary>
        private const int ResponseMaxWaitingSeconds = 120;
        /// <summary>
        /// Error text from the remote client's last Error event, appended to the download failure
        /// message.
        /// </summary>
        private string _downloadError = null;

        private bool _controllerSecure = false;

        public Task():base("FwUpgrade", 700, true)
        {

        }

        /// <summary>
        /// Builds the five activities with indices 0 to 4 in the order they run, then moves the
        /// task from Created to Waiting.
        /// </summary>
        protected override void OnInit(BaseTaskParameters parameters)
        {
            CurrentState = StatesEnum.Created;

            Labels.Title = Localization.OldKeys.Task.FirmwareUpdate.Title.Localize();
            //=======================================
            // add all activities
            //======================================

            // ACT_CleanBeforeUpdate
            AddActivity(CreateActivity(ACT_CleanBeforeUpdate, Localization.OldKeys.Task.FirmwareUpdate.ACTCleanBeforeUpdate.Localize(), 0));
            
            // ACT_ImageSelection
            AddActivity(CreateActivity(ACT_ImageSelection, Localization.OldKeys.Task.FirmwareUpdate.ACTImageSelection.Localize(), 1));

            // ACT_Download
            AddActivity(CreateActivity(ACT_Download, Localization.OldKeys.Task.FirmwareUpdate.ACTDownload.Localize(), 2));

            // ACT_Update
            AddActivity(CreateActivity(ACT_Update, Localization.OldKeys.Task.FirmwareUpdate.ACTUpdate.Localize(), 3));
            
            // ACT_Reboot
            AddActivity(CreateActivity(ACT_Reboot, Localization.OldKeys.Task.FirmwareUpdate.ACTReboot.Localize(), 4));

            CurrentState = StatesEnum.Waiting;

            // The reply handler is attached here, before OnStart sends any request, so a reply
            // that arrives quickly is still recorded in its flag.
            RemoteDispatcher.DataReceived += OnRemoteDispatcherDataReceived;
        }

        protected override void OnStart(BaseTaskParameters parameters)
        {
            // The steps run on a thread-pool thread because each one blocks for seconds or
            // minutes, so OnStart returns at once. A step that returns false has already recorded
            // its error state, so the lambda just stops.
            System.Threading.Tasks.Task.Run(() =>
                     {
                         StepInitialize();

                         // prepare for upgrade
                         if (!StepCleanCommands())
                         {
                             return;
                         }

                         // select image
                         if (!StepImageSelection())
                         {
                             return;
                         }

                         StepUpdateCommands();
                     });

        }

        protected override void OnStop(BaseTaskParameters parameters)
        {
            // The task has finished -> kill the timeout
            this.Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Killing);

            // Only a StopParameter carries the error flag and message. Any other parameter type
            // returns here, leaving the task state and the dispatcher subscription unchanged.
            var stopParam = parameters as StopParameter;

            if (stopParam == null)
            {
                return;
            }

            if (stopParam.IsError)
            {
                // The Error bit is OR-ed in, so the activity keeps its other state bits. The task
                // state is replaced outright.
                this.CurrentActivity.CurrentState |= StatesEnum.Error;

                CurrentActivity.AddErrorMessage(stopParam.Message);
                CurrentState = StatesEnum.Terminated | StatesEnum.Error;
            }
            else
            {
                this.CurrentActivity.CurrentState = StatesEnum.Terminated;

                CurrentState = StatesEnum.Terminated;
            }

            this.OnNotifyStateChanged();

            // Detaching after the final notification keeps later dispatcher traffic from writing
            // this task's reply flags.
            RemoteDispatcher.DataReceived -= OnRemoteDispatcherDataReceived;
        }

        protected override void OnError(BaseTaskParameters parameters)
        {
        }

        protected override void OnSuspend(BaseTaskParameters parameters)
        {
        }

        protected override void OnResume(BaseTaskParameters parameters)
        {
        }

        /// <summary>
        /// Called by the scheduler. An error is reported only when the base class's
        /// IsInErrorOnTimeout says so.
        /// </summary>
        protected override void OnSchedulerElapsed()
        {
            // This is the timeout
            if (IsInErrorOnTimeout())
            {
                Error(Localization.Keys.Application.UserMessages.Error.Timeout);
            }
        }

        /// <summary>
        /// Shows the first activity as Waiting at 0% before the prepare request goes out.
        /// StepCleanCommands switches the same activity to Running right after.
        /// </summary>
        private void StepInitialize()
        {
            // Start step1 'Clean'. Wait for response...
            this.SwitchToActivity(ACT_CleanBeforeUpdate, StatesEnum.Running, StatesEnum.Terminated);
            this.CurrentActivity.Percentage = 0;
            this.CurrentActivity.IsWaitingForUserInput = false;
            this.CurrentActivity.CurrentState = StatesEnum.Waiting;
            OnNotifyStateChanged();
        }

        private bool StepCleanCommands()
        {
            // Start step1 'Clean'. Wait for response...
            this.SwitchToActivity(ACT_CleanBeforeUpdate, StatesEnum.Running, StatesEnum.Terminated);
            this.CurrentActivity.Percentage = 0;
            this.CurrentActivity.IsWaitingForUserInput = false;
            this.CurrentActivity.CurrentState = StatesEnum.Running;
            OnNotifyStateChanged();

            // OnRemoteDispatcherDataReceived sets the reply. During the wait the bar climbs one
            // point per second from 0 toward 10; a reply after 4 s leaves it at 4, then it jumps
            // to 10.
            RemoteDispatcher.Send(LiveMessageFactory.PrepareFirmwareUpgrade());

            bool msgPrepareResponse = WaitResponse(ref _msgPrepareResponse, 0, 10);

            // This block runs on a timeout as well as on a false reply.
            if (!msgPrepareResponse)
            {
                CurrentActivity.CurrentState |= StatesEnum.Error;
                CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                CurrentActivity.AddErrorMessage("Can't prepare for update");
                OnNotifyStateChanged();
            }

            return msgPrepareResponse;
        }

        private bool StepImageSelection()
        {
            // Start step2 'ImageSelection'. Wait for response...
            this.SwitchToActivity(ACT_ImageSelection, StatesEnum.Running, StatesEnum.Terminated);
            this.CurrentActivity.Percentage = 10;
            this.CurrentActivity.IsWaitingForUserInput = true;
            OnNotifyStateChanged();

            // Signed images are expected by default. UseSecureUpdateForOldFirmware switches the
            // dialog's default extension to plain ".bin".
            string extensionFile = "_signed.bin";

            if (CurrInstallation.UseSecureUpdateForOldFirmware)
            {
                extensionFile = ".bin";
            }

            var fileName = "Firmware";

            // The dialog opens in "Firmware" next to the process, or in "FirmwareSE" when the
            // controller is secure.
            if (CurrInstallation.IsControllerSecure)
            {
                fileName = fileName + "SE";
            }

            var initialDirectory = Path.Combine(DescriptiveInformationHelper.GetCurrentProcessPath(), fileName);

            // Blocks this worker thread until the user picks a file. IsWaitingForUserInput is true
            // around the call and false after it. A null or empty result counts as a cancel.
            _fwFilePath = ConfigurationModel.Dialog.GetFileDialog(ToolVersionHelper.Instance.GetFileDialogFirmwareFilter(), extensionFile, initialDirectory);
            
            this.CurrentActivity.Percentage = 15;
            this.CurrentActivity.IsWaitingForUserInput = false;
            OnNotifyStateChanged();

            if (string.IsNullOrEmpty(_fwFilePath))
            {
                // The activity is marked Blocked|Warning rather than Error, while the task itself
                // ends as Terminated|Error.
                CurrentActivity.CurrentState = StatesEnum.Blocked | StatesEnum.Warning;
                CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                CurrentActivity.AddErrorMessage(Localization.Keys.Configuration.UserMessages.Errors.File.NotFound);
                OnNotifyStateChanged();

                return false;
            }

            return true;
        }

        private void StepUpdateCommands()
        {
            // Start next step 'Download'. Waiting for event of update with the evento FentatiaRemoteClient
            this.SwitchToActivity(ACT_Download, StatesEnum.Running, StatesEnum.Terminated);
            this.CurrentActivity.Percentage = 15;
            this.CurrentActivity.IsWaitingForUserInput = null;
            OnNotifyStateChanged();
            
            // FileInfo is used to split off the file name. The remote target keeps only that name,
            // e.g. "C:\fw\x_signed.bin" becomes "incoming/x_signed.bin", and the same name is sent
            // later in StartFirmwareUpgrade.
            FileInfo fileInfo = new FileInfo(_fwFilePath);
            var incomingTarget = string.Format(FirmwareTargetFileNameFormat, fileInfo.Name);

            var fileSource = fileInfo.FullName;
            var fileTarget = incomingTarget;
            // The connection uses the user "fwupdate". The path of the key file that GetKeyPath
            // writes to the temp folder is passed in the password argument.
            var remoteDevice = this.Installation.CommunicationManager.ControllerIpAddress;
            const string remoteUser = "fwupdate";
            var remotePassword = TaskFirmwareUpdateHelper.GetKeyPath();
            const int remotePort = 52326;
            var fentatiaRemoteClient = new UwpRemoteClient();
            fentatiaRemoteClient.StateChanged += OnFentatiaStateChanged;
            // The client reports progress through OnFentatiaStateChanged while the send runs. The
            // handler is detached afterwards so later sends on other clients are not counted.
            fentatiaRemoteClient.ResetSend();

            // Blocks until the transfer ends. Meanwhile OnFentatiaStateChanged maps the client's
            // progress onto 15–50 and records any error text in _downloadError.
            var taskResult = fentatiaRemoteClient.SendFileToRemoteDeviceUsingKey(fileSource, fileTarget, remoteDevice, remoteUser, remotePassword, remotePort, 4);
            fentatiaRemoteClient.StateChanged -= OnFentatiaStateChanged;
 
            if (!taskResult)
            {
                _logger.AddError("Download failed", new[] { "Model", "Task", "Firmware" });
                this.CurrentActivity.CurrentState |= StatesEnum.Error;
                CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                string error = Localization.Keys.Application.UserMessages.Error.WritingFile.ToString();
                if (!string.IsNullOrEmpty(_downloadError))
                {
                    error += ": " + _downloadError;
                }
                CurrentActivity.AddErrorMessage(error);
                OnNotifyStateChanged();

                return;
            }

            //==========================================================================
            this.SwitchToActivity(ACT_Update, StatesEnum.Running, StatesEnum.Terminated); // We are waiting for the firmware arrive to the controller
            // Ping is paused before the upgrade starts and resumed after the reboot wait, or at
            // once when the upgrade does not start or fails.
            Installation.CommunicationManager.PausePing();
            this.CurrentActivity.AddInfoMessage(Notify_ControllerUpgrade.ControllerUpgradeStates.DownloadStart.Localize());
            this.OnNotifyStateChanged();

            // Reads the same setting that chose the file extension during image selection, and
            // passes it along with the start request.
            bool useSecureUpdateForOldFirmware = CurrInstallation.UseSecureUpdateForOldFirmware;
            RemoteDispatcher.Send(LiveMessageFactory.StartFirmwareUpgrade(fileInfo.Name, useSecureUpdateForOldFirmware));

            // The dispatcher handler has already flagged the error when the reply is false. On a
            // timeout the error is flagged here. Ping is resumed in both cases before returning.
            if (!WaitResponse(ref _msgStartUpgradeResponse, 50, 55))
            {
                Installation.CommunicationManager.ResumePing();
                // If the handler already set the Error bit after a false reply, this skips a
                // second report. On a timeout no bit is set yet, so the message is added here.
                if ((CurrentState & StatesEnum.Error) == 0)
                {
                    CurrentActivity.CurrentState |= StatesEnum.Error;
                    CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                    CurrentActivity.AddErrorMessage("Can't start update");
                    OnNotifyStateChanged();
                }
                return;
            }

            //==========================================================================
            // Disconnect from the controller, it is being updated
            CurrInstallation.CommunicationManager.DisconnectFromController();

            // A fixed wait of 15 rounds of 10 s (150 s) while the controller is disconnected,
            // adding 2 points per round; e.g. from 55 after the start wait, the bar reaches 85.
            // Each round spins on DateTime.Now instead of sleeping.
            for (int i = 0; i < 15; i++)
            {
                CurrentActivity.Percentage += 2;
                DateTime tenSeconds = DateTime.Now.AddSeconds(10);
                do
                {
                } while (DateTime.Now < tenSeconds);
            }

            // Cancel the timeout of the update activity, wait for the response of the image generation
            this.Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Killing);

            // The feedback wait climbs from the current percentage (85 in the example) to 99. The
            // method returns here only when the wait fails and the handler saw a false feedback. A
            // timeout with no feedback leaves _rebootError false, so the code goes on to the
            // Reboot activity.
            if (!WaitResponse(ref _msgUpgradeFeedbackResponse, CurrentActivity.Percentage, 99) && _rebootError)
            {
                Installation.CommunicationManager.ResumePing();
                return;
            }

            //==========================================================================
            this.SwitchToActivity(ACT_Reboot, StatesEnum.Running, StatesEnum.Terminated);    // SE reboot is done
            this.CurrentActivity.AddInfoMessage(Notify_ControllerUpgrade.ControllerUpgradeStates.Reboot.Localize());
            this.OnNotifyStateChanged();

            // A further fixed 60 s spin for the reboot. Only after it does ping resume and the
            // activity finish at 100%.
            DateTime sixtySeconds = DateTime.Now.AddSeconds(60);
            do
            {
            } while (DateTime.Now < sixtySeconds);

            // Reactivate the controller ping
            Installation.CommunicationManager.ResumePing();
            CurrentActivity.CurrentState = StatesEnum.Terminated;    // SE reboot is done
            CurrentActivity.Percentage = 100;
            OnNotifyStateChanged();
        }

        /// <summary>
        /// Polls once a second until the message handler sets mesgResponse or
        /// ResponseMaxWaitingSeconds pass. The bar climbs from startPerc and holds at endPerc
        /// until the wait ends.
        /// </summary>
        private bool WaitResponse(ref bool? mesgResponse, int startPerc, int endPerc)
        {
            // startPerc is a by-value copy used as a counter. With 50 and 55, the bar reaches 55
            // after 5 s and holds there until the reply or the 120 s deadline.
            DateTime waitMaxRespTime = DateTime.Now.AddSeconds(ResponseMaxWaitingSeconds);

            // Waiting 2 minutes or the response
            while (!mesgResponse.HasValue && DateTime.Now < waitMaxRespTime)
            {
                Thread.Sleep(1000);
                if (startPerc < endPerc) startPerc++;
                CurrentActivity.Percentage = startPerc;
                OnNotifyStateChanged();
            }

            CurrentActivity.Percentage = endPerc;
            OnNotifyStateChanged();
            // A timeout yields false, because GetValueOrDefault on null returns false. Clearing
            // the flag to null means the next wait on the same field needs a new reply.
            bool result = mesgResponse.GetValueOrDefault();
            mesgResponse = null;

            return result;
        }

        /// <summary>
        /// Both overloads create an Activity at 0% with state Created by default. The second also
        /// sets SubDescription.
        /// </summary>
        protected override BaseActivity CreateActivity(string name, string mainDescription, int index, StatesEnum state = StatesEnum.Created)
        {
            return new Activity(name) { MainDescription = mainDescription, CurrentState = state, Percentage = 0, Index = index };
        }
        protected override BaseActivity CreateActivity(string name, string mainDescription, string subDescrption, int index, StatesEnum state = StatesEnum.Created)
        {
            return new Activity(name) { MainDescription = mainDescription, SubDescription = subDescrption, CurrentState = state, Percentage = 0, Index = index };
        }

        private void OnFentatiaStateChanged(object sender, UwpRemoteClientStateChangedEventArgs e)
        {
            // Maps the client's 0–100 onto 15–50 with integer math, e.g. 50 gives 1750/100 = 17,
            // plus 15 = 32, and 100 gives 50.
            int percentage = (35 * e.Percentage) / 100 + 15;

            // An Error event records both the error state and _downloadError. The bar is still
            // updated afterwards.
            if (e.State == UwpRemoteClientStateChangedEventArgs.States.Error)
            {
                string info = e.ErrorInfo;
                _downloadError = info;
                _logger.AddError(Localization.Keys.Application.UserMessages.Error.WritingFile.ToString(), new[] { "Model", "Task", "Firmware" });
                this.CurrentActivity.CurrentState |= StatesEnum.Error;
                CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                CurrentActivity.AddErrorMessage(Localization.Keys.Application.UserMessages.Error.WritingFile.ToString() + ": " + info);
                OnNotifyStateChanged();
            }

            CurrentActivity.Percentage = percentage;
            OnNotifyStateChanged();
        }

        /// <summary>
        /// Replies are matched by body type, and each of the three types sets its own flag. A false
        /// Executed is flagged as an error right here on the dispatcher's thread, while the waiting
        /// step sees the value on its next poll. Other body types are ignored.
        /// </summary>
        private void OnRemoteDispatcherDataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            var liveUpgradePrepareMessage = e.Message.body as MsgBodyLivePrepareFirmwareUpgrade;
            if (liveUpgradePrepareMessage != null)
            {
                _msgPrepareResponse = liveUpgradePrepareMessage.Executed;
                if (!_msgPrepareResponse.Value)
                {
                    CurrentActivity.CurrentState |= StatesEnum.Error;
                    CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                    CurrentActivity.AddErrorMessage("Can't prepare for update");
                    OnNotifyStateChanged();
                }
            }
            else
            {
                var liveUpgradeMessage = e.Message.body as MsgBodyLiveStartFirmwareUpgrade;
                if (liveUpgradeMessage != null)
                {
                    _msgStartUpgradeResponse = liveUpgradeMessage.Executed;
                    if (!_msgStartUpgradeResponse.Value)
                    {
                        CurrentActivity.CurrentState |= StatesEnum.Error;
                        CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                        CurrentActivity.AddErrorMessage("Can't start update");
                        OnNotifyStateChanged();
                    }
                }
                else
                {
                    var liveFeedBackMessage = e.Message.body as MsgBodyLiveFirmwareUpgradeFeedback;
                    if (liveFeedBackMessage != null)
                    {
                        _msgUpgradeFeedbackResponse = liveFeedBackMessage.Executed;
                        if (!_msgUpgradeFeedbackResponse.Value)
                        {
                            // Only this reply sets _rebootError, which the update step checks
                            // after the feedback wait.
                            _rebootError = true;
                            CurrentActivity.CurrentState |= StatesEnum.Error;
                            CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                            CurrentActivity.AddErrorMessage("Update failure");
                            OnNotifyStateChanged();
                        }
                    }
                }
            }
        }
    }
}
