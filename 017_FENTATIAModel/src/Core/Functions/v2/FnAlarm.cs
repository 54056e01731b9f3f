/*
 * Wraps an alarm function for the model. Setup gets the underlying Function by the type name
 * "FxAlarm", creates its properties and four signals, and registers its options with the shared
 * OptionManager under the function's UId. Nearly every public property looks an option up again in
 * that OptionManager by UId and option name, so option values live there and not in this class,
 * and they can only be read once _function is set. The remaining overrides pass state, action and
 * default-link queries to AlarmEnum and ActionHelper. When no existing function is given, the
 * constructor also sets the signal type and icon from the alarm subtype.
 */
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm;
using Newtonsoft.Json.Linq;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using Newtonsoft.Json;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnAlarm : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction, and the source of the UId used by every option lookup
        /// below.
        /// </summary>
        Function _function;
        /// <summary>
        /// Cached dynamic settings, created lazily by whichever of StoreDynamicSettings or
        /// OnGetDynamicSettings runs first.
        /// </summary>
        DynamicSettingsAlarm _DynamicSettings;

        /// <summary>
        /// The subtype is applied only when fun is null, that is when no existing function is being
        /// wrapped. Otherwise the stored SignalType and Icon options are left as they are.
        /// </summary>
        public FnAlarm(IFunction fun = null, int? id = null, FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType subType = FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType.Generic) : base(fun, id)
        {
            if (fun == null)
            {
                // Stores the integer value of the subtype enum in the SignalType option, so the
                // subtype itself outlives the constructor.
                SignalType.Content.Value = (int)subType;

                // Generic and Intrusion share the icon "Alarm0", while Smoke and Water each get
                // their own icon. Any other subtype value leaves Icon unchanged.
                switch (subType)
                {
                    case FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType.Generic:
                        Icon.Content.Value = "Alarm0";                        
                        break;
                    case FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType.Intrusion:
                        Icon.Content.Value = "Alarm0";
                        break;
                    case FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType.Smoke:
                        Icon.Content.Value = "AlarmSmoke";
                        break;
                    case FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmEnum.AlarmType.Water:
                        Icon.Content.Value = "AlarmWater";
                        break;
                }
            }
        }
        public override IFunction RawFunction
        {
            get
            {
                return _function;
            }
            protected set
            {
                // The "as" cast means that assigning an IFunction that is not a Function stores
                // null. Every signal and option getter would then fail on RawFunction.
                _function = value as Function;
            }
        }

        protected override void OnSetupFunction(int? id)
        {
            // The function is fetched by its type name with temp false, and the signals created
            // below are read back by position keys "000" to "003".
            _function = Function.GetInstance("FxAlarm", id, temp: false);
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnAlarm);
            // The order of these four calls fixes which key each signal gets. SigMain, SigSiren,
            // SigCustom1 and SigCustom2 read "000" to "003" in this same order, so reordering the
            // calls would swap what the getters return.
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAlarmMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAlarmSiren);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAlarmCustom1);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAlarmCustom2);
            // Registers the options under RawFunction.UId, which is the same key every option
            // property uses. The constructor's writes to SignalType and Icon depend on this having
            // run.
            FENTATIA.ObjectModel.OptionModels.Functions.FnAlarm.AlarmOptionHelper.SetupOptions(RawFunction.UId, FENTATIA.Model.Project.IdHelper.GetInstance(), FENTATIA.Model.Parameters.v2.OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            // Returns whatever the Icon option holds, for example "AlarmSmoke" for an alarm newly
            // built with the Smoke subtype.
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // Turns the current value of the Status option's state into display text through
            // AlarmEnum.
            return AlarmEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return AlarmEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            return ActionHelper.GetCommandInt(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return AlarmEnum.GetActionString(0, act);
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            return AlarmEnum.GetMapAction();
        }

        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            return AlarmEnum.GeDefaultLinkCommandPush();
        }

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return AlarmEnum.GeDefaultLinkCommandSwitch();
        }

        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return AlarmEnum.GeDefaultLinkCommandValue();
        }

        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return AlarmEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return AlarmEnum.GetDefaultLinkFeedbacks();
        }

        protected override BaseLink OnGeDefaultLinkAlarmDigital()
        {
            return AlarmEnum.GeDefaultLinkAlarmDigital();
        }

        protected override BaseLink OnGeDefaultLinkAlarmAnalog()
        {
            return AlarmEnum.GeDefaultLinkAlarmAnalog();
        }

        protected override void OnUpdateLocalCalendar(string json)
        {
            // Applies the calendar JSON to the RtcLocal option with the ModeOn command.
            RtcHelper.UpdaleLocalCalendar(RtcLocal, json, RtcHelper.CmdEnum.ModeOn);
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null JObject yields a default ActionInt instead of failing. Otherwise the object
            // is turned back into JSON text and read into an ActionInt.
            if (jo == null)
            {
                return new ActionInt();
            }
            else
            {
                return JsonConvert.DeserializeObject<ActionInt>(jo.ToString());
            }
        }

        public FENTATIA.Model.Core.Signals.ISignal SigMain
        {
            get
            {
                return RawFunction.SignalList["000"];
            }
        }
        public FENTATIA.Model.Core.Signals.ISignal SigSiren
        {
            get
            {
                return RawFunction.SignalList["001"];
            }
        }
        public FENTATIA.Model.Core.Signals.ISignal SigCustom1
        {
            get
            {
                return RawFunction.SignalList["002"];
            }
        }
        public FENTATIA.Model.Core.Signals.ISignal SigCustom2
        {
            get
            {
                return RawFunction.SignalList["003"];
            }
        }

        /// <summary>
        /// Sets Isa on the cached settings, creating them first if needed. From then on,
        /// OnGetDynamicSettings returns this value and does not read the Isa option.
        /// </summary>
        public void StoreDynamicSettings(int isa)
        {
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsAlarm();
            }

            _DynamicSettings.Isa = isa;
        }

        /// <summary>
        /// The Isa option is copied only when the settings are first created. For example, after
        /// StoreDynamicSettings(5), this returns Isa 5 whatever the option holds, and later changes
        /// to the option are not seen while the cache exists.
        /// </summary>
        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsAlarm();
                _DynamicSettings.Isa = Isa.Content.Value;
            }

            return _DynamicSettings;
        }    

        /// <summary>
        /// Each option property calls OptionManager.Get on every access and casts the result with
        /// "as". An option registered under that name with a different type therefore comes back as
        /// null.
        /// </summary>
        public AlarmStatus Status
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Status") as AlarmStatus;
            }
        }
        public FunctionOptionInt Action
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Action") as FunctionOptionInt;
            }
        }
        public FunctionOptionInt Printf
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt;
            }
        }
        public FunctionOptionString Icon
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString;
            }
        }
        public FunctionOptionString UserNote
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString;
            }
        }
        public FunctionOptionInt Isa
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Isa") as FunctionOptionInt;
            }
        }        
        public FunctionOptionString TitleAlarm
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TitleAlarm") as FunctionOptionString;
            }
        }
        /// <summary>
        /// This reads the option named "TimerReset", not "ResetTimer". Likewise, SirenTimer reads
        /// "TimerSiren".
        /// </summary>
        public FunctionOptionInt ResetTimer
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimerReset") as FunctionOptionInt;
            }
        }
        public FunctionOptionInt SirenTimer
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimerSiren") as FunctionOptionInt;
            }
        }
        public FunctionOptionInt SignalType
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "SignalType") as FunctionOptionInt;
            }
        }
        public FunctionOptionBool AutoReset
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "AutoReset") as FunctionOptionBool;
            }
        }
        public FunctionOptionBool AutoSiren
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "AutoSiren") as FunctionOptionBool;
            }
        }
        /// <summary>
        /// This reads the option named "OptionSignalDiag".
        /// </summary>
        public AlarmDiagOptions DiagOptions
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "OptionSignalDiag") as AlarmDiagOptions;
            }
        }
        public RtcActivities RtcLocal
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "RtcLocal") as RtcActivities;
            }
        }
        public LocalGroupOptions LocalAlarms
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalAlarms") as LocalGroupOptions;
            }
        }
        public LocalGroupOptions LocalCommands
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalCommands") as LocalGroupOptions;
            }
        }
        public LocalGroupOptions LocalOutputs
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as LocalGroupOptions;
            }
        }
        public LocalGroupOptions LocalFeedbacks
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions;
            }
        }

        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // Returns the four local groups in a fixed order: alarms, commands, outputs,
            // feedbacks.
            return new List<LocalGroupOptions>() { LocalAlarms, LocalCommands, LocalOutputs, LocalFeedbacks };
        }
        /// <summary>
        /// Builds the API surface from seven elements. Status is read-only and carries two feedback
        /// notes, Action is an action with its own note, and five options are writable. Printf,
        /// Icon, UserNote, Isa, TitleAlarm, SignalType, DiagOptions and the local groups are not
        /// listed.
        /// </summary>
        protected override IList<ApiElements> OnGetOptionList()
        {
            IList<Note.NoteEnum> noteFeedback = new List<Note.NoteEnum>();
            noteFeedback.Add(Note.NoteEnum.FxAlarmState);
            noteFeedback.Add(Note.NoteEnum.FxAlarmFlag);

            List<ApiElements> list = new List<ApiElements>();
            list.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", noteFeedback));
            list.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxAlarmAction));
            list.Add(new ApiElements(ResetTimer, ApiElements.ApiTypeEnum.Write));
            list.Add(new ApiElements(SirenTimer, ApiElements.ApiTypeEnum.Write));
            list.Add(new ApiElements(AutoReset, ApiElements.ApiTypeEnum.Write));
            list.Add(new ApiElements(AutoSiren, ApiElements.ApiTypeEnum.Write));
            list.Add(new ApiElements(RtcLocal, ApiElements.ApiTypeEnum.Write));
            return list;
        }

        /// <summary>
        /// Empty, so calling this leaves the function and its options unchanged.
        /// </summary>
        protected override void OnUpdateToLatestVersion()
        {
        }
    }
}
