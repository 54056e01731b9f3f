/*
 * Wraps a device digital output function: OnSetupFunction builds the underlying Function named
 * "FxDctOutputDigital", attaches its properties, five signals and options, and the rest of the
 * class reads back from that setup. Every option property does a fresh lookup in the
 * Parameters.v2.OptionManager singleton by RawFunction.UId and option name, so none of them works
 * before setup. The FnBase overrides pass state text, multistate actions, calendar updates and
 * default links to DctOutputDigitalEnum, ActionHelper and RtcHelper. A single cached multistate
 * settings object holds config flags and state labels, filled either by StoreDynamicSettings or,
 * on first read, from the Settings option.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WebApi;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.Rtc;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;

namespace FENTATIA.Model.Core.Functions.v2
{
    /// <summary>
    /// Device Function Digital Output
    /// </summary>
    public class FnDctOutputDigital : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction; null until OnSetupFunction runs.
        /// </summary>
        private Function _function = null;
        /// <summary>
        /// Cached flags and labels; once created, OnGetDynamicSettings returns it as is and no
        /// longer reads the Settings option.
        /// </summary>
        private DynamicSettingsDctOutputMultistate _DynamicSettings;

        public FnDctOutputDigital(IFunction fun = null, int? id = null) : base(fun, id) { }

        //
        // EXPOXED OPTIONS AND PROPERTIES
        //========================================================

        /// <summary>
        /// Returns a pointer to the internal function object.
        /// </summary>
        public override IFunction RawFunction
        {
            get { return _function; }
            // Anything that is not a Function becomes null through the `as` cast, and later UId or
            // SignalList access would then throw.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// The Function instance comes first because every later call takes RawFunction or its UId.
        /// Signal creation order matches the keys "000" to "004" read by SigState to SigCustom1, so
        /// change both together.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            // SETUP BASE FUNCTION
            RawFunction = Function.GetInstance("FxDctOutputDigital", id);

            // SETUP FUNCTION
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnDctOutputDigital);

            // SETUP SIGNALS
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnDctOutputDigitalState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnDctOutputDigitalValue);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnDctOutputDigitalErrorWrite);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnDctOutputDigitalErrorInput);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnDctOutputDigitalCustom1);

            // SETUP PROPERTIES
            ObjectModel.OptionModels.Functions.FnDctOutputDigital.DctOutputDigitalOptionHelper.SetupOptions(RawFunction.UId, FENTATIA.Model.Project.IdHelper.GetInstance(), Parameters.v2.OptionManager.Instance);
        }

        //---------------


        protected override string OnGetIconPath()
        {
            // Returns the text held by the Icon option; throws if that option is absent.
            return this.Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // The State's current value from the Status option is mapped to its display text by
            // DctOutputDigitalEnum.
            return DctOutputDigitalEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return DctOutputDigitalEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            // Digital outputs use multistate actions, so the conversion goes through
            // ActionHelper.GetActionMultistate.
            return ActionHelper.GetActionMultistate(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return DctOutputDigitalEnum.GetActionString(0, act);
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null object gives a fresh ActionMultistate, never null.
            if (jo == null)
            {
                return new ActionMultistate();
            }
            // Serializes the JObject to text and reads it back as ActionMultistate; missing fields
            // keep their defaults.
            BaseAction act = Newtonsoft.Json.JsonConvert.DeserializeObject<ActionMultistate>(jo.ToString());
            return act;
        }

        protected override void OnUpdateLocalCalendar(string json)
        {
            // Same calendar update as the analog output but with the FxControlDigital command
            // kind.
            RtcHelper.UpdaleLocalCalendar(this.RtcLocal, json, RtcHelper.CmdEnum.FxControlDigital);
        }

        //-----------------------------        
        // Default links

        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            // All default links and feedbacks for this function come from DctOutputDigitalEnum.
            return DctOutputDigitalEnum.GeDefaultLinkCommandPush();
        }

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return DctOutputDigitalEnum.GeDefaultLinkCommandSwitch();
        }

        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return DctOutputDigitalEnum.GeDefaultLinkCommandValue();
        }
        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return DctOutputDigitalEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return DctOutputDigitalEnum.GetDefaultLinkFeedbacks();
        }

        //-----------------------------
        // Exposed properties

        /// <summary>
        /// Returns the object that represents the Function State
        /// </summary>
        public ISignal SigState
        {
            // Read through RawFunction's signal list by fixed key on each call; OnSetupFunction
            // must have run.
            get { return this.RawFunction.SignalList["000"]; }
        }

        /// <summary>
        /// Returns the object that represents the Function Output Value
        /// </summary>
        public ISignal SigValue
        {
            get { return this.RawFunction.SignalList["001"]; }
        }

        /// <summary>
        /// Returns the object that represents the Function Error Write
        /// </summary>
        public ISignal SigErrorWrite
        {
            get { return this.RawFunction.SignalList["002"]; }
        }

        /// <summary>
        /// Returns the object that represents the Function Error Input
        /// </summary>
        public ISignal SigErrorInput
        {
            get { return this.RawFunction.SignalList["003"]; }
        }

        /// <summary>
        /// Returns the object that represents the Function Custom1
        /// </summary>
        public ISignal SigCustom1
        {
            get { return this.RawFunction.SignalList["004"]; }
        }

        // ..........................


        /// <summary>
        /// Api, store the function settings from MOP
        /// </summary>
        public void StoreDynamicSettings(int cf, IDictionary<int, string> labels)
        {
            // Creates the cache on first use and replaces both fields; for example (3, {0:"Off",
            // 1:"On"}) sets ConfigFlags 3 and those two labels. From then on OnGetDynamicSettings
            // returns these values.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsDctOutputMultistate();
            }
            _DynamicSettings.ConfigFlags = cf;
            _DynamicSettings.Labels = labels;
        }

        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsDctOutputMultistate();
                // Only runs when nothing is cached: flags come from Settings.Flags, which must be
                // present.
                _DynamicSettings.ConfigFlags = this.Settings.Flags.Value;

                // A new dictionary is built so the cache holds its own entries rather than
                // Settings.Labels.Items itself.
                _DynamicSettings.Labels = new Dictionary<int, string>();
                foreach (KeyValuePair<int, string> item in this.Settings.Labels.Items)
                {
                    // Dictionary.Add throws ArgumentException if Items yields the same key twice;
                    // items {0:"Off", 1:"On"} give Labels {0:"Off", 1:"On"}.
                    _DynamicSettings.Labels.Add(item.Key, item.Value);
                }
            }
            return _DynamicSettings;
        }

        //--------------------

        public DctOutputDigitalStatus Status
        {
            get
            {
                // Each option getter looks up the store by UId and name on every call and yields
                // null when the entry is missing or not of the cast type.
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Status") as DctOutputDigitalStatus;
            }
        }

        public ActionArgument Action
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Action") as ActionArgument;
            }
        }
        public FunctionOptionInt Printf
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Printf") as FunctionOptionInt;
            }
        }
        public FunctionOptionString Icon
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Icon") as FunctionOptionString;
            }
        }
        public FunctionOptionString UserNote
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "UserNote") as FunctionOptionString;
            }
        }

        //-----------------------

        public DctOutputDigitalSettings Settings
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Settings") as DctOutputDigitalSettings;
            }
        }

        //-----------------------
        public FunctionOptionInt TimerDisable
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "TimerDisable") as FunctionOptionInt;
            }
        }

        public FunctionOptionInt TimerRefresh
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "TimerRefresh") as FunctionOptionInt;
            }
        }

        public FunctionOptionInt TimerWaitForWrite
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "TimerWaitForWrite") as FunctionOptionInt;
            }
        }

        //-----------------------
        public FunctionOptionInt CustomOptions
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "CustomOptions") as FunctionOptionInt;
            }
        }

        //-----------------------
        public RtcActivities RtcLocal
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "RtcLocal") as RtcActivities;
            }
        }

        //------------------------------
        public LocalGroupOptions LocalInputs
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalInputs") as LocalGroupOptions;
            }
        }

        public LocalGroupOptions LocalCommands
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalCommands") as LocalGroupOptions;
            }
        }

        public LocalGroupOptions LocalOutputs
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalOutputs") as LocalGroupOptions;
            }
        }

        public LocalGroupOptions LocalFeedbacks
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "LocalFeedbacks") as LocalGroupOptions;
            }
        }

        // |||||||||||||||||||||||||||||||||||||||||||||

        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // Fixed order of inputs, commands, outputs and feedbacks; missing groups appear as
            // null entries.
            return new List<LocalGroupOptions>() { this.LocalInputs, this.LocalCommands, this.LocalOutputs, this.LocalFeedbacks };
        }

        protected override IList<ApiElements> OnGetOptionList()
        {
            // The state and flags notes are attached to the Status entry only.
            IList<Note.NoteEnum> noteList01 = new List<Note.NoteEnum>();
            noteList01.Add(Note.NoteEnum.FxDctOutputDigitalState);
            noteList01.Add(Note.NoteEnum.FxDctOutputDigitalFlags);

            List<ApiElements> list = new List<ApiElements>();
            // Status read-only, Action as action, the three timers writable, RtcLocal as calendar;
            // other options such as Settings and Icon are left out of the API list.
            list.Add(new ApiElements(this.Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", noteList01));
            list.Add(new ApiElements(this.Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxDctOutputDigitalAction));
            list.Add(new ApiElements(this.TimerDisable, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None));
            list.Add(new ApiElements(this.TimerRefresh, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None));
            list.Add(new ApiElements(this.TimerWaitForWrite, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None));
            list.Add(new ApiElements(this.RtcLocal, ApiElements.ApiTypeEnum.Calendar));
            // A new list on each call, not shared with the function.
            return list;
        }
    }
}
