/*
 * Restores a configuration saved on the controller into the tool, then reloads the controller's
 * parameter values into the model. OnStart sends a controller info request. Its reply, or a
 * follow-up get-available reply, passes the configuration text to ConfigurationUpload, which
 * deserializes it, checks its extension and asks the controller for the file. ManageUpload handles
 * that reply on a thread-pool thread: it loads the received bytes, sends a parameter request
 * through a remote dispatcher client, and blocks on a ManualResetEvent until
 * RemDispatcher_DataReceived has applied the returned values or 60 seconds pass. Progress and
 * failures are reported through the Upload and Running activities.
 */
using Dispatcher.Library.Json.Messages;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FENTATIA.Assets;
using FENTATIA.Common;
using FENTATIA.Events;
using FENTATIA.Extensions;
using FENTATIA.IO;
using FENTATIA.IO.Errors;
using FENTATIA.IO.Extensions;
using FENTATIA.IO.RemoteCommands.Configuration;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.Localization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Parameters;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Serializations.Document;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.Remote.Tasks;
using FENTATIA.Remote.Tasks.MessageBodies;
using FENTATIA.Remote.TcpClients;
using FENTATIA.Remote.TcpClients.Dispatcher;
using FENTATIA.Remote.TcpClients.Dispatcher.Events;
using static FENTATIA.IO.RemoteCommands.BaseCommand.BaseCommand;
using CommandState = FENTATIA.IO.RemoteCommands.BaseCommand.CommandState;
using IElement = FENTATIA.Model.Interfaces.IElement;
using IFunction = FENTATIA.Model.Interfaces.IFunction;
using Function = FENTATIA.Model.Core.Function;

namespace FENTATIA.Model.Tasks.ConfigurationUpload
{
    /// <summary>
    /// The type Task.
    /// </summary>
    public class Task : BaseTask
    {
        /// <summary>
        /// The upload activity.
        /// </summary>
        public const string ACT_Upload = "Upload";

        /// <summary>
        /// The running activity.
        /// </summary>
        public const string ACT_Running = "Running";

        /// <summary>
        /// Document restored from the controller's configuration text. It is set to null again when
        /// the restore fails or the extension check rejects it.
        /// </summary>
        private InstallationDocument _activeConfiguration;

        /// <summary>
        /// Raw configuration bytes. GetAvailableConfigurations clears them at the start of each
        /// run, and ManageUpload replaces them with the bytes carried by the upload reply before
        /// they are loaded into the model.
        /// </summary>
        private List<byte> _uploadedConfiguration;

        /// <summary>
        /// Constructs the object
        /// </summary>
        public Task()
            : base("ConfUpload", 90, true)
        {
        }

        /// <summary>
        /// Defines the actions to be accomplished when timeout scheduler elapsed
        /// </summary>
        protected override void OnSchedulerElapsed()
        {
            // An elapsed timeout only becomes an error when the base check reports it.
            // ManageUpload and the empty-configuration branch both set the timeout task to
            // Killing, so once either of those paths is reached a late timeout does not end this
            // run.
            if (IsInErrorOnTimeout())
            {
                Error(FENTATIA.Localization.Keys.Application.UserMessages.Error.Timeout);
            }
        }

        /// <summary>
        /// Action to be performed when the task is stopped
        /// </summary>
        /// <param name="parameters">
        /// Parameters for stop operation
        /// </param>
        protected override void OnStop(BaseTaskParameters parameters)
        {
        }

        /// <summary>
        /// Starts the upload task towards a loaded wherever configuration.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        protected override void OnStart(BaseTaskParameters parameters)
        {
            // This guard is cleared only here, so each start allows exactly one pass through
            // ConfigurationUpload, however many replies arrive.
            _isConfigurationUploadRunning = false;

            ConfigurationModel.Instance.ResetCurrentSubProject();

            // The Upload activity covers the exchange with the controller up to the upload reply.
            // ManageUpload then moves the task on to the Running activity.
            SwitchToActivity(ACT_Upload, StatesEnum.Running, StatesEnum.Terminated);
            // Starts the command chain. Everything after this point is driven by replies arriving
            // in OnCommunicationChanged.
            GetAvailableConfigurations();
        }

        /// <summary>
        /// Requests the controller info to retrieve the saved configuration.
        /// </summary>
        private void GetAvailableConfigurations()
        {
            // Clears the byte buffer before the first command goes out, so bytes left over from an
            // earlier run are not loaded again.
            _uploadedConfiguration = new List<byte>();
            Installation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_ControllerGetInfo());
        }

        /// <summary>
        /// Resolved on every access rather than cached. RemDispatcher_DataReceived uses it to look
        /// up the element that owns each changed option.
        /// </summary>
        private static FENTATIA.Model.Installation.Installation CurrentInstallation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }


        /// <summary>
        /// <para>Defines the actions to be accomplished when task is created</para>
        /// </summary>
        /// <param name="parameters">
        /// Parameters
        /// </param>
        protected override void OnInit(BaseTaskParameters parameters)
        {
            // The task is Created while its two activities are being built and becomes Waiting
            // once both have been added.
            CurrentState = StatesEnum.Created;
            Labels.Title = FENTATIA.Localization.OldKeys.Task.ConfigurationUpload.Title.Localize();

            // The Upload activity gets index 0 and the Running activity index 1, matching the
            // order in which the two phases run.
            AddActivity(
                CreateActivity(
                    ACT_Upload,
                    FENTATIA.Localization.OldKeys.Task.ConfigurationUpload.ACTUpload.Localize(),
                    0));

            AddActivity(
                CreateActivity(
                    ACT_Running,
                    FENTATIA.Localization.OldKeys.Task.ConfigurationUpload.ACTRunning.Localize(),
                    1));

            CurrentState = StatesEnum.Waiting;
        }

        /// <summary>
        /// <para>Defines the actions to be accomplished when error occurs</para>
        /// </summary>
        /// <param name="parameters">Parameters for error operation</param>
        protected override void OnError(BaseTaskParameters parameters)
        {
            // Uses OR so the activity keeps its existing state flags and gains Error.
            // ManageReceivedData instead replaces the state with Blocked | Error when a command
            // fails.
            AddErrorMessage(parameters.Message);
            CurrentActivity.CurrentState |= StatesEnum.Error;
            OnNotifyStateChanged();
        }

        /// <summary>
        /// <para>Defines the actions to be accomplished when task is suspended</para>
        /// </summary>
        /// <param name="parameters">Parameters for suspend operation</param>
        protected override void OnSuspend(BaseTaskParameters parameters)
        {
        }

        /// <summary>
        /// <para>Defines the actions to be accomplished when task is resumed</para>
        /// </summary>
        /// <param name="parameters">
        /// Parameters for resume operation
        /// </param>
        protected override void OnResume(BaseTaskParameters parameters)
        {
        }

        /// <summary>
        /// Defines the actions to be accomplished when the communication state changes
        /// </summary>
        /// <param name="sender">
        /// Source of the event
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        protected override void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            // Only Connected events that carry a command move the upload forward. Events without a
            // command, and any state not listed here, are ignored.
            switch (e.State)
            {
                case CommunicationManagerEventArgs.States.Connected:
                    if (e.Command != null)
                    {
                        this.ManageReceivedData(e.Command);
                    }
                    break;
                case CommunicationManagerEventArgs.States.Disconnected:
                case CommunicationManagerEventArgs.States.Error:

                    // A lost or failing connection marks the current activity with a warning
                    // message and the Error flag, but it does not stop the task.
                    CurrentActivity.AddErrorMessage(FENTATIA.Localization.Keys.Controller.UserMessages.Warnings.NotConnected);
                    CurrentActivity.CurrentState |= StatesEnum.Error;
                    OnNotifyStateChanged();
                    break;
            }
        }

        private void ManageReceivedData(IBaseCommand command)
        {
            switch (command.CommandState)
            {
                // Replies still NotSent or Executing fall through to the empty cases below, so
                // only a finished command can advance or block the task.
                case CommandState.Executed:
                    {
                        if (command.ExecutionResult == CommandResult.CommandExecutedOk)
                        {
                            #region TabOptions

                            // The reply is dispatched by its concrete type. A successful reply of
                            // any other type is accepted and ignored.
                            if (command is Configuration_GetAvailable)
                            {
                                ManageGetAvailable(command as Configuration_GetAvailable);
                            }
                            else if (command is Configuration_Upload)
                            {
                                // ManageUpload blocks for up to 60 seconds waiting for the
                                // parameter reply. Running it on a thread-pool thread keeps that
                                // wait off the thread that delivers communication events.
                                System.Threading.Tasks.Task.Run(() => { ManageUpload(command as Configuration_Upload); });
                            }
                            else if (command is Controller_GetInfo)
                            {
                                ManageGetInfo(command as Controller_GetInfo);
                            }

                            #endregion TabOptions
                        }
                        else
                        {
                            // Any command that finishes with a result other than CommandExecutedOk
                            // replaces the activity's state with Blocked | Error and shows the
                            // localized result, so the chain stops at that command.
                            CurrentActivity.CurrentState = StatesEnum.Blocked | StatesEnum.Error;
                            CurrentActivity.AddErrorMessage(command.ExecutionResult.Localize());
                            OnNotifyStateChanged();
                        }
                    }

                    break;
                case CommandState.NotSent:
                case CommandState.Executing:
                    break;
            }
        }

        /// <summary>
        /// First reply of the chain. When the controller info already contains the configuration
        /// text, the upload starts straight away. Otherwise the configuration is asked for
        /// separately.
        /// </summary>
        private void ManageGetInfo(Controller_GetInfo command)
        {
            if (command == null)
            {
                return;
            }

            if (!command.IsInfoXml)
            {
                // The reply to this request arrives as a Configuration_GetAvailable and reaches
                // ConfigurationUpload through ManageGetAvailable.
                Installation.CommunicationManager.SendCommand(
                    CommunicationManagerFactory.GetCommand_ConfigurationGetAvailable());
                return;
            }

            // The info text is passed on as the configuration. The running flag in
            // ConfigurationUpload prevents a second pass if a get-available reply also arrives.
            ConfigurationUpload(command.InfoXml);

        }

        /// <summary>
        /// Manages the get available command
        /// </summary>
        private void ManageGetAvailable(Configuration_GetAvailable command)
        {
            if (command == null)
            {
                return;
            }

            // An empty or null configuration is handled in ConfigurationUpload, which then
            // finishes the task with a warning.
            ConfigurationUpload(command.ActualConfiguration);
        }

        /// <summary>
        /// Manages the upload command
        /// </summary>
        private void ManageUpload(Configuration_Upload command)
        {
            if (command == null)
            {
                return;
            }

            // The bytes are stored before the try block. A failure further down therefore still
            // leaves the buffer holding this reply's data.
            this._uploadedConfiguration = command.ConfigurationLoaded;

            try
            {
                string currMacAddress;
                string wanIpAddress;
                string lanIpAddress;

                // Stops the timeout scheduler task, because the parameter wait below has its own
                // 60-second limit.
                Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Killing);
                SwitchToActivity(ACT_Running, StatesEnum.Running, StatesEnum.Terminated);
                // Resets the three reload counters of the installation document to zero in one
                // chained assignment before the new configuration is loaded.
                this.Installation.Document.ModulesInInstallationOnReloadFile =
                    this.Installation.Document.LocationsInInstallationOnReloadFile =
                        this.Installation.Document.FunctionsInInstallationOnReloadFile = 0;

                // These settings are read before LoadConfiguration so that the MAC and LAN
                // addresses in use before the reload are still available after it.
                wanIpAddress = ConfigurationModel.CurrentSubProjectSettings.WanIpAddress.Value;
                lanIpAddress = ConfigurationModel.CurrentSubProjectSettings.LanIpAddress.Value;
                currMacAddress = ConfigurationModel.CurrentSubProjectSettings.MacAddress.Value;

                // Loads the configuration from the received bytes. The file argument is null, so
                // the bytes are the only source.
                FENTATIA.Model.Configurations.ConfigurationModel.Instance.LoadConfiguration(null, this._uploadedConfiguration);

                // With a known MAC, every sub-project whose MAC equals it gets the earlier LAN
                // address back, overriding whatever the loaded configuration held. With an empty
                // MAC, the loaded values stay as they are.
                if (!string.IsNullOrEmpty(currMacAddress))
                {
                    foreach (SubProjectSettingsModel spS in ConfigurationSettingsModel.Instance.SubProjectSettings.Where(p => p.MacAddress.Value.Equals(currMacAddress)))
                    {
                        spS.LanIpAddress.Value = lanIpAddress;
                    }
                }

                // Runs after the configuration load, so it reads the freshly loaded installation.
                Installation.UpdateModuleRevisionFromField();

                // A fresh unsignalled event is created for each run. RemDispatcher_DataReceived
                // sets it once the parameters have been applied.
                _mrParamReload = new ManualResetEvent(false);
                
                // The handler is attached before the request is sent, so a reply that arrives
                // quickly is not missed. The handler detaches itself after it has processed a
                // parameter reply.
                _dispatcher = DispatcherClientFactory.GetRemoteDispatcherClient();
                _dispatcher.DataReceived += RemDispatcher_DataReceived;
                IMessage msg = TaskMessageFactory.GetParameters();
                _dispatcher.Send(msg);

                // The return value is ignored. After 60000 ms the task finishes the same way
                // whether or not the parameters arrived.
                _mrParamReload.WaitOne(60000);

                // The Running activity is marked Terminated at 100 percent before Stop, so
                // listeners see the final state first.
                CurrentActivity.CurrentState = StatesEnum.Terminated;
                CurrentActivity.Percentage = 100;

                OnNotifyStateChanged();

                Stop();
            }
            catch(Exception ex)
            {
                // Any failure while loading or waiting is logged with the exception's message and
                // source. The activity is marked Terminated | Error and Stop is not called on this
                // path.
                _logger.AddError(
                string.Format(
                    FENTATIA.Model.Common.LogsLabels.UploadRestoreError.Localize(),
                    ex.Message,
                    ex.Source),
                new[] { "Model", "Task", ACT_Upload });

                CurrentActivity.CurrentState = StatesEnum.Terminated | StatesEnum.Error;
                CurrentActivity.AddErrorMessage(FENTATIA.Localization.Keys.Application.UserMessages.Generic.Error);
                OnNotifyStateChanged();
            }
        }

        #region activities

        /// <summary>
        /// <para>Creates a certain activity</para>
        /// </summary>
        /// <param name="name">
        /// Name of the activity
        /// </param>
        /// <param name="mainDescription">
        /// Main description of the activity given as localization string
        /// </param>
        /// <param name="index">
        /// Index of the activity
        /// </param>
        /// <param name="state">
        /// State of new activity
        /// </param>
        /// <returns>
        /// The created activity
        /// </returns>
        protected override BaseActivity CreateActivity(
            string name,
            string mainDescription,
            int index,
            StatesEnum state = StatesEnum.Created)
        {
            // Every activity starts at 0 percent. Its state defaults to Created unless the caller
            // passes another state.
            return new Activity(name) { MainDescription = mainDescription, CurrentState = state, Percentage = 0, Index = index };
        }

        /// <summary>
        /// <para>Creates a certain activity</para>
        /// </summary>
        /// <param name="name">
        /// Name of the activity
        /// </param>
        /// <param name="mainDescription">
        /// Main description of the activity given as localization string
        /// </param>
        /// <param name="subDescrption">
        /// Sub description of the activity
        /// </param>
        /// <param name="index">
        /// Index of the activity
        /// </param>
        /// <param name="state">
        /// State of new activity
        /// </param>
        /// <returns>
        /// The created activity
        /// </returns>
        protected override BaseActivity CreateActivity(
            string name,
            string mainDescription,
            string subDescrption,
            int index,
            StatesEnum state = StatesEnum.Created)
        {
            // Same as the overload above, with an extra sub-description.
            return new Activity(name)
            {
                MainDescription = mainDescription,
                SubDescription = subDescrption,
                CurrentState = state,
                Percentage = 0,
                Index = index
            };
        }

        #endregion activities

        /// <summary>
        /// Configurations the upload.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        private bool _isConfigurationUploadRunning;
        /// <summary>
        /// Runs at most once per start because of the flag. When the text is not empty it is
        /// deserialized, and after an extension check an upload command with a GUID-based file name
        /// is sent. An empty or null text finishes the task with a warning.
        /// </summary>
        private void ConfigurationUpload(string configuration)
        {
            if (this._isConfigurationUploadRunning)
                return;

            this._isConfigurationUploadRunning = true;

            // A new deserializer is created for every call, so no deserializer state is shared
            // between runs.
            DocumentDeserializer deserializer = new DocumentDeserializer();

            if (!string.IsNullOrEmpty(configuration))
            {
                try
                {
                    _activeConfiguration = deserializer.RestoreDocument(configuration, true);

                    if (_activeConfiguration == null)
                    {
                        // A restore that returns null replaces the state with Blocked | Error. No
                        // upload command is sent.
                        CurrentActivity.CurrentState = StatesEnum.Blocked | StatesEnum.Error;
                        CurrentActivity.AddErrorMessage(Model.Common.Infos.UnableToUploadConfiguration.Localize());
                        OnNotifyStateChanged();
                    }
                    else
                    {
                        // The tool's default extension is used unless the document has file info.
                        // In that case the file's own extension is used, lower-cased and with its
                        // dot removed, so ".ABC" becomes "abc".
                        string extension = ToolVersionHelper.Instance.GetFileExtensionFilter().ToLower();

                        if (_activeConfiguration.FileInfo != null)
                        {
                            extension = _activeConfiguration.FileInfo.Extension.ToLower().Replace(".", "");
                        }

                        // The file name always takes the tool's extension, whatever the document's
                        // own one. For example, GUID g gives "g." followed by the lower-cased
                        // filter. The extension variable is used only for the check below.
                        string uploadFileName = _activeConfiguration.Guid.ToString() + "." + ToolVersionHelper.Instance.GetFileExtensionFilter().ToLower();

                        // Only a matching extension sends the upload command. Its reply drives
                        // ManageUpload.
                        if (ToolVersionHelper.Instance.GetIfFileConfigurationMatch(extension))
                        {
                            Installation.CommunicationManager.SendCommand(
                                CommunicationManagerFactory.GetCommand_ConfigurationUpload(uploadFileName));
                        }
                        else
                        {
                            // A mismatch is logged with the rejected extension, the document is
                            // cleared, and Error is added to the current state. No command is
                            // sent, so the task waits for its timeout or a stop.
                            _logger.AddError(
                                    string.Format(
                                        Model.Common.LogsLabels.UploadExtensionError.Localize(),
                                        extension),
                                    new[] { "Model", "Task", ACT_Upload });
                            _activeConfiguration = null;
                            CurrentActivity.CurrentState |= StatesEnum.Error;
                            CurrentActivity.AddErrorMessage(Model.Common.Infos.UnableToUploadConfiguration.Localize());
                            OnNotifyStateChanged();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the restore or the checks is logged and handled like a
                    // rejected extension.
                    _logger.AddError(
                    string.Format(
                        FENTATIA.Model.Common.LogsLabels.UploadRestoreError.Localize(),
                        ex.Message,
                        ex.Source),
                    new[] { "Model", "Task", ACT_Upload });
                    _activeConfiguration = null;
                    CurrentActivity.CurrentState |= StatesEnum.Error;
                    CurrentActivity.AddErrorMessage(Model.Common.Infos.UnableToUploadConfiguration.Localize());
                    OnNotifyStateChanged();
                }
            }
            else
            {
                // An empty configuration is not an error. The timeout is stopped and the activity
                // ends as Terminated | Warning.
                Scheduler.SetTaskStatus(_timeoutTaskId, Scheduler.SchedulerTaskStatus.Killing);
                CurrentActivity.CurrentState = StatesEnum.Terminated | StatesEnum.Warning;
                CurrentActivity.AddWarningMessage(Model.Common.Infos.NoConfigurationAvailable.Localize());
                OnNotifyStateChanged();
            }
        }

        /// <summary>
        /// Shared between ManageUpload, which waits on it, and RemDispatcher_DataReceived, which
        /// sets it. It is replaced on every run.
        /// </summary>
        ManualResetEvent _mrParamReload;
        /// <summary>
        /// Created in ManageUpload. The handler below removes itself from this client once the
        /// parameter reply has been handled.
        /// </summary>
        IRemoteDispatcherClient _dispatcher;

        /// <summary>
        /// Applies a parameter reply from the dispatcher to the model. Messages of another type, a
        /// null body, or a token other than GetParametersOutputToken return without setting the
        /// event, so ManageUpload keeps waiting until its 60-second limit.
        /// </summary>
        private void RemDispatcher_DataReceived(object sender, DispatcherDataReceiveArgs e)
        {
            if (!e.Message.type.Equals("TaskMessage"))
                return;

            // Collects the elements whose options or parameters were touched. They are published
            // together in one InstallationChanged event. The same element can be added once for
            // each of its parameters.
            List<IElement> toBeSetToReinit = new List<IElement>();

            TaskMessageBody tbody = (TaskMessageBody)e.Message.body;

            if (tbody == null)
                return;

            if (tbody.Token is GetParametersOutputToken)
            {

                GetParametersOutputToken tok = (GetParametersOutputToken)tbody.Token;

                AccessPolicies.AccountManager accMg = AccessPolicies.AccountManager.GetInstance();

                // Account names are applied only when non-empty, and each goes to the numeric id
                // shown. Null or empty names leave the current names unchanged.
                if (tok.AccountAdmin != null && tok.AccountAdmin != string.Empty)
                    accMg.SetAccountName(-300, tok.AccountAdmin);

                if (tok.AccountUser != null && tok.AccountUser != string.Empty)
                    accMg.SetAccountName(-301, tok.AccountUser);

                foreach (ParameterJson.Parameter param in tok.Params)
                {
                    // Each incoming id is first looked up as an option. Only ids that do not
                    // resolve to a FunctionOptionBase are looked up in the ParameterManager.
                    OptionBase opt = OptionManager.Instance.Get(param.Id);

                    AccessPolicies.AccessPolicyManager aPolicyManager = AccessPolicies.AccessPolicyManager.GetInstance();

                    if (opt != null && opt is FunctionOptionBase)
                    {

                        FunctionOptionBase funcOpt = opt as FunctionOptionBase;

                        // The owner is recorded before the type dispatch, so it is republished
                        // even if no update below is applied.
                        toBeSetToReinit.Add(CurrentInstallation[opt.Identifier.OwnerId]);

                        if (funcOpt is FunctionOptionRtcActivity)
                        {
                            // For RTC activity options, the command deserializer is picked by the
                            // owning function's part number. An owner that is not an IFunction
                            // skips the update.
                            IFunction funcOwner = this.Installation[opt.Identifier.OwnerId] as IFunction;

                            if (funcOwner != null)
                            {
                                ObjectModel.OptionModels.Functions.DeserializationInfo dsInfo = new ObjectModel.OptionModels.Functions.DeserializationInfo();
                                dsInfo.ActivityCommandDeserializer = ObjectModel.OptionModels.Functions.ActivityCommandsDeserializerFactory.GetFromPartNumber(funcOwner.PartNumber);
                                dsInfo.SerializedContent = param.Value;
                                funcOpt.UpdateFromSerializedObject(dsInfo);
                            }
                        }
                        else if (funcOpt is ProgramStep)
                        {
                            IFunction owner = this.Installation[opt.Identifier.OwnerId] as IFunction;

                            if (owner != null)
                            {
                                ProgramStepJson curStep;

                                // The JSON is parsed here only to read the step's UniqueId. The
                                // matched step is then updated from the raw string.
                                curStep = JsonConvert.DeserializeObject<ProgramStepJson>(param.Value);

                                FnProgram predFun = PredefinedFunctionHelper.GetAsPredefinedTypedFunction<FnProgram>(owner);
                                // The step is matched by its parameter id. SingleOrDefault throws
                                // on duplicates, and a missing step is skipped.
                                ProgramStep curProgStep =  predFun.ProgramSteps.SingleOrDefault(s => s.ParameterId.Value == curStep.UniqueId);
                                if (curProgStep != null)
                                    curProgStep.UpdateFromSerializedObject(param.Value, true);
                            }
                        }
                        else
                        {
                            // Every other function option is updated directly from the serialized
                            // value.
                            funcOpt.UpdateFromSerializedObject(param.Value);
                        }
                    }
                    else
                    {
                        IParameter parameter = ParameterManager.GetInstance().GetParameter(param.Id);

                        if (parameter != null)
                        {
                            // Only providers that are functions are queued for republishing.
                            if (parameter.Provider is IFunction)
                            {
                                toBeSetToReinit.Add(parameter.Provider);
                            }

                            // A parameter that carries activities is handled only as a calendar.
                            // If it is not a FunctionItemValuedCalendarV2, nothing is applied.
                            // Parameters without activities take the numeric branch below.
                            if (param.Activities != null && param.Activities.Any())
                            {
                                #region activities

                                // ProgramCalendars
                                if (parameter is FunctionItemValuedCalendarV2)
                                {
                                    FunctionItemValuedCalendarV2 iValCalendar = parameter as FunctionItemValuedCalendarV2;

                                    foreach (ParameterJson.Activity activity in param.Activities)
                                    {
                                        // Entries with an empty name are skipped entirely,
                                        // including those marked "removed".
                                        if (!string.IsNullOrEmpty(activity.Name))
                                        {
                                            // Day numbers count from January 1 of the current
                                            // year.
                                            DateTime baseDate = new DateTime(DateTime.Now.Year, 1, 1);

                                            DateTime startDate;
                                            // Numbers above 59 are shifted back by one extra day
                                            // in common years. For example, day 61 gives Jan 1 +
                                            // 60 = Mar 1 in a leap year and Jan 1 + 59 = Mar 1 in
                                            // a common year, while day 60 in a common year gives
                                            // Jan 1 + 58 = Feb 28, the same date as day 59.
                                            if (activity.BeginDate > 59)
                                                startDate = DateTime.IsLeapYear(baseDate.Year) ? baseDate.AddDays(activity.BeginDate - 1) : baseDate.AddDays(activity.BeginDate - 2);
                                            else
                                                startDate = baseDate.AddDays(activity.BeginDate - 1);

                                            DateTime endDate;
                                            // Same mapping as the start date. For example, day 366
                                            // gives Dec 31 in both kinds of year.
                                            if (activity.EndDate > 59)
                                                endDate = DateTime.IsLeapYear(baseDate.Year) ? baseDate.AddDays(activity.EndDate - 1) : baseDate.AddDays(activity.EndDate - 2);
                                            else
                                                endDate = baseDate.AddDays(activity.EndDate - 1);

                                            DateTime startTimeStamp;
                                            DateTime endTimeStamp;

                                            DateTime d = DateTime.Now;
                                            // Builds midnight of the start date in the current
                                            // year. Only the hour, minute and second of the
                                            // timestamps below are used later.
                                            d = new DateTime(d.Year, startDate.Month, startDate.Day);

                                            // StartTime and Duration are in seconds. For example,
                                            // a start of 79200 with a duration of 7200 gives
                                            // 22:00:00 and an end that wraps to 00:00:00.
                                            startTimeStamp = d.AddSeconds(activity.StartTime);
                                            endTimeStamp = startTimeStamp.AddSeconds(activity.Duration);

                                            switch (activity.Action)
                                            {
                                                // Action "added" builds a new calendar activity,
                                                // "modified" updates the one with the matching
                                                // ActivityId, and "removed" deletes it. "nothing"
                                                // and any unknown action leave the calendar
                                                // unchanged.
                                                case "added":
                                                    {
                                                        OptionCalendarActivityV2 newActivity =
                                                            new OptionCalendarActivityV2(iValCalendar);

                                                        // The bytes of the name in the platform's default
                                                        // encoding are read back as UTF-8 text.
                                                        newActivity.ActivityName = System.Text.Encoding.UTF8.GetString(
                                                                System.Text.Encoding.Default.GetBytes(activity.Name));

                                                        newActivity.StartTime = new TimeSpan(
                                                            startTimeStamp.Hour,
                                                            startTimeStamp.Minute,
                                                            startTimeStamp.Second);

                                                        newActivity.EndTime = new TimeSpan(
                                                            endTimeStamp.Hour,
                                                            endTimeStamp.Minute,
                                                            endTimeStamp.Second);

                                                        Function func = (iValCalendar.Provider as Function);

                                                        // For this part number the stored start is the
                                                        // computed end time, so the activity is keyed to
                                                        // when the period ends. GetWeekDaysCarHeating
                                                        // adjusts the days to match.
                                                        if (func.PartNumber == "FN__CarHeating001")
                                                        {
                                                            newActivity.StartTime = new TimeSpan(
                                                            endTimeStamp.Hour,
                                                            endTimeStamp.Minute,
                                                            endTimeStamp.Second);
                                                        }

                                                        // For these three part numbers the begin and end
                                                        // values go through UpdateActivityEventValue. For
                                                        // the last two, only the movement part of the word
                                                        // is stored.
                                                        if (func.PartNumber == "FN__Rollerblind001"
                                                            || func.PartNumber == "FN__Rollerblind002"
                                                            || func.PartNumber == "FN__WindowControl001")
                                                        {
                                                            UpdateActivityEventValue(newActivity, activity.BeginValue, true,
                                                            func.PartNumber == "FN__Rollerblind002" || func.PartNumber == "FN__WindowControl001");
                                                            UpdateActivityEventValue(newActivity, activity.EndValue, false,
                                                            func.PartNumber == "FN__Rollerblind002" || func.PartNumber == "FN__WindowControl001");
                                                        }
                                                        else
                                                        {
                                                            // All other functions store the begin value as Raise
                                                            // and the end value as Fall without conversion.
                                                            newActivity.Raise.CurrentValue = activity.BeginValue;

                                                            newActivity.Fall.CurrentValue = activity.EndValue;
                                                        }

                                                        newActivity.Steady.CurrentValue = activity.ThroughEnable;

                                                        newActivity.StartMonth = startDate.Month;
                                                        newActivity.StartDay = startDate.Day;
                                                        newActivity.EndMonth = endDate.Month;
                                                        newActivity.EndDay = endDate.Day;
                                                        // Car heating activities may have their day mask
                                                        // shifted when the end crosses midnight. All others
                                                        // use ActiveDays as given.
                                                        newActivity.WeekDaysNum = func.PartNumber == "FN__CarHeating001" ? GetWeekDaysCarHeating(activity) : activity.ActiveDays;

                                                        iValCalendar.Activities.Add(newActivity);
                                                    }
                                                    break;
                                                case "modified":
                                                    {
                                                        // A missing ActivityId leaves the calendar
                                                        // unchanged. SingleOrDefault throws if two
                                                        // activities share the id.
                                                        OptionCalendarActivityV2 newActivity = iValCalendar.Activities.SingleOrDefault(a => a.Id == activity.ActivityId);

                                                        if (newActivity != null)
                                                        {
                                                            newActivity.ActivityName = System.Text.Encoding.UTF8.GetString(
                                                                System.Text.Encoding.Default.GetBytes(activity.Name));

                                                            newActivity.StartTime = new TimeSpan(
                                                                startTimeStamp.Hour,
                                                                startTimeStamp.Minute,
                                                                startTimeStamp.Second);

                                                            newActivity.EndTime = new TimeSpan(
                                                                endTimeStamp.Hour,
                                                                endTimeStamp.Minute,
                                                                endTimeStamp.Second);

                                                            // In this branch the end-time start is chosen by the
                                                            // calendar's CarHeatingCalendar flag rather than by
                                                            // part number, unlike the "added" branch.
                                                            if (iValCalendar.CarHeatingCalendar.CurrentValue)
                                                            {
                                                                newActivity.StartTime = new TimeSpan(
                                                                endTimeStamp.Hour,
                                                                endTimeStamp.Minute,
                                                                endTimeStamp.Second);
                                                            }

                                                            Function func = (iValCalendar.Provider as Function);

                                                            if (func.PartNumber == "FN__Rollerblind001"
                                                                || func.PartNumber == "FN__Rollerblind002"
                                                                || func.PartNumber == "FN__WindowControl001")
                                                            {
                                                                UpdateActivityEventValue(newActivity, activity.BeginValue, true,
                                                                func.PartNumber == "FN__Rollerblind002" || func.PartNumber == "FN__WindowControl001");
                                                                UpdateActivityEventValue(newActivity, activity.EndValue, false,
                                                                func.PartNumber == "FN__Rollerblind002" || func.PartNumber == "FN__WindowControl001");
                                                            }
                                                            else
                                                            {
                                                                newActivity.Raise.CurrentValue = activity.BeginValue;

                                                                newActivity.Fall.CurrentValue = activity.EndValue;
                                                            }

                                                            newActivity.Steady.CurrentValue = activity.ThroughEnable;
                                                            // A level calendar always stores Steady as 1,
                                                            // whatever ThroughEnable says. Only the "modified"
                                                            // branch applies this rule.
                                                            if (iValCalendar.LevelCalendar.CurrentValue)
                                                            {
                                                                newActivity.Steady.CurrentValue = 1;
                                                            }

                                                            newActivity.StartMonth = startDate.Month;
                                                            newActivity.StartDay = startDate.Day;
                                                            newActivity.EndMonth = endDate.Month;
                                                            newActivity.EndDay = endDate.Day;
                                                            // Uses the same day-mask rule as the "added" branch.
                                                            newActivity.WeekDaysNum = func.PartNumber == "FN__CarHeating001" ? GetWeekDaysCarHeating(activity) : activity.ActiveDays;
                                                        }
                                                    }

                                                    break;
                                                case "removed":
                                                    {
                                                        // Looks up the activity by ActivityId and passes the
                                                        // result, which may be null, to Remove.
                                                        OptionCalendarActivityV2 optCalAct = iValCalendar.Activities.SingleOrDefault(a => a.Id == activity.ActivityId);
                                                        iValCalendar.Activities.Remove(optCalAct);
                                                    }
                                                    break;
                                                case "nothing":
                                                    break;
                                            }
                                        }
                                    }
                                }
                            }

                            #endregion activities
                            else
                            {
                                double value;

                                // Values are parsed with the invariant culture, so "1.5" always
                                // reads as one and a half. A value that does not parse leaves the
                                // parameter unchanged.
                                if (double.TryParse(param.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                                {
                                    // Parameters measured in seconds, except the one named
                                    // "refresh_timeout", are divided by 60 before they are set.
                                    // For example, 300 becomes 5.
                                    if (parameter.MeasureUnit == MeasureUnits.Sec &&
                                        parameter.ParameterSystemName != "refresh_timeout"
                                        )
                                    {
                                        value = value / 60;
                                    }

                                    parameter.SetCurrentValue(value, this);
                                }
                            }
                        }
                    }
                }

                // One Update event covers every element collected above, after all parameters have
                // been applied.
                InstallationChanged evtReload = new InstallationChanged(FENTATIA.Model.Installation.Installation.Actions.Update, toBeSetToReinit);
                FactoryEventService.GetEventService().Publish(evtReload);

                // The handler detaches itself before signalling, so only one parameter reply is
                // applied per run. Setting the event then releases the wait in ManageUpload.
                _dispatcher.DataReceived -= RemDispatcher_DataReceived;
                _mrParamReload.Set();									  
            }
        }

        /// <summary>
        /// Writes a value to the Raise edge when the raise argument is true and to the Fall edge
        /// otherwise. With isNoTiltRollerblindWindow set, only the Movement part decoded from the
        /// word by MovementAndTiltHelper is stored. Without it, the value is stored unchanged.
        /// </summary>
        private static void UpdateActivityEventValue(OptionCalendarActivityV2 edgeActivity, double toBeSet, bool raise, bool isNoTiltRollerblindWindow)
        {
            if (isNoTiltRollerblindWindow)
            {
                OptionRangeValued<double> toBeAffected = edgeActivity.Raise;

                if (!raise)
                {
                    toBeAffected = edgeActivity.Fall;
                }

                var p = MovementAndTiltHelper.GetPositionFromWord(toBeSet);
                toBeAffected.CurrentValue = p.Movement;
            }
            else
            {
                OptionRangeValued<double> toBeAffected = edgeActivity.Raise;

                if (!raise)
                {
                    toBeAffected = edgeActivity.Fall;
                }

                toBeAffected.CurrentValue = toBeSet;
            }
        }

        /// <summary>
        /// If the activity runs past midnight (StartTime + Duration of at least 86400 seconds),
        /// each of the low seven day bits moves up one place and bit 6 wraps to bit 0. For example,
        /// 0x41 becomes 0x03. Bits above bit 6 are dropped. Otherwise the mask is returned
        /// unchanged.
        /// </summary>
        private static int GetWeekDaysCarHeating(ParameterJson.Activity activity)
        {
            var weekDaysNum = activity.ActiveDays;

            // Both values are in seconds. For example, a start of 82800 with a duration of 7200
            // gives 90000, which is at least 86400, so the mask is shifted.
            if (activity.StartTime + activity.Duration >= 24 * 60 * 60)
            {
                int newDaysNum = 0;

                if ((weekDaysNum & (0x01)) == 0x01)
                {
                    newDaysNum |= ((0x01) << 1);
                }

                if ((weekDaysNum & (0x02)) == 0x02)
                {
                    newDaysNum |= ((0x01) << 2);
                }

                if ((weekDaysNum & (0x04)) == 0x04)
                {
                    newDaysNum |= ((0x01) << 3);
                }

                if ((weekDaysNum & (0x08)) == 0x08)
                {
                    newDaysNum |= ((0x01) << 4);
                }

                if ((weekDaysNum & (0x10)) == 0x10)
                {
                    newDaysNum |= ((0x01) << 5);
                }

                if ((weekDaysNum & (0x20)) == 0x20)
                {
                    newDaysNum |= ((0x01) << 6);
                }

                // The highest of the seven bits wraps around to bit 0, which keeps the shift
                // within a seven-bit week.
                if ((weekDaysNum & (0x40)) == 0x40)
                {
                    newDaysNum |= ((0x01) << 0);
                }

                return newDaysNum;
            }
            else
            {
                return weekDaysNum;
            }
        }
    }
}
