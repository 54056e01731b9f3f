/*
 * Wraps a raw "FxAnalogOutput10V" function and exposes its signals and options to the rest of the
 * model. OnSetupFunction has to run before anything else is read, because it creates the raw
 * function, its properties, five signals and the option set, all registered under the raw
 * function's UId. Every option property asks the option manager for that UId and a fixed name on
 * each read, so nothing is held locally except the dynamic settings. Those come either from an
 * explicit StoreDynamicSettings call or from Settings on the first OnGetDynamicSettings call,
 * whichever happens first.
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
using FENTATIA.ObjectModel.OptionModels.Functions.FnAnalogOutput10V;

namespace FENTATIA.Model.Core.Functions.v2
{
    /// <summary>
    /// Function of a 0-10 V analog output: the output follows its input within the configured range,
    /// can be forced or disabled, and is rewritten periodically. Built like the device analog output.
    /// </summary>
    public class FnAnalogOutput10V : FnBase
    {
        /// <summary>
        /// Backing field of RawFunction; it stays null until OnSetupFunction assigns it, and every
        /// getter below dereferences it through RawFunction.
        /// </summary>
        private Function _function = null;
        /// <summary>
        /// Cached dynamic settings, null until StoreDynamicSettings or OnGetDynamicSettings first
        /// creates them; once created, the same instance is reused and returned each time.
        /// </summary>
        private DynamicSettingsAnalogOutput _DynamicSettings;

        /// <summary>
        /// Both arguments are optional and are passed on unchanged to FnBase.
        /// </summary>
        public FnAnalogOutput10V(IFunction fun = null, int? id = null) : base(fun, id) { }

        //
        // EXPOXED OPTIONS AND PROPERTIES
        //========================================================

        /// <summary>
        /// Returns a pointer to the internal function object.
        /// </summary>
        public override IFunction RawFunction
        {
            get { return _function; }
            // The "as" cast means any IFunction that is not a Function is stored as null, so the
            // getter then returns null and every option or signal getter fails.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// RawFunction is assigned first because all later steps read it, and the options are
        /// registered under RawFunction.UId, which is the key every option getter in this class
        /// uses.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            // SETUP BASE FUNCTION
            RawFunction = Function.GetInstance("FxAnalogOutput10V", id);

            // SETUP FUNCTION
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnAnalogOutput10V);

            // SETUP SIGNALS
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAnalogOutput10VState);
            // The signal getters below read keys "000" to "004", and their names follow the same
            // order as these creation calls: state, value, error write, error input, custom1.
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAnalogOutput10VValue);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAnalogOutput10VErrorWrite);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAnalogOutput10VErrorInput);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAnalogOutput10VCustom1);

            // SETUP PROPERTIES
            ObjectModel.OptionModels.Functions.FnAnalogOutput10V.AnalogOutput10VOptionHelper.SetupOptions(RawFunction.UId, FENTATIA.Model.Project.IdHelper.GetInstance(), Parameters.v2.OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            // Reads the Icon option on every call; if that option is missing or of another type,
            // Icon is null and this line throws.
            return this.Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // Maps the current value of the state held in the Status option to a display string.
            return AnalogOutput10VEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            // The state map comes from AnalogOutput10VEnum, the same helper that supplies the live
            // status string.
            return AnalogOutput10VEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            return ActionHelper.GetActionWithArgument(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            // The first argument is passed as 0 for every action this function formats.
            return AnalogOutput10VEnum.GetActionString(0, act);
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null JSON object yields an empty ActionWithArgument rather than null, so callers
            // always get an action back.
            if (jo == null)
            {
                return new ActionWithArgument();
            }
            // Round-trips the object through its JSON text, so only the members ActionWithArgument
            // declares are filled; Json.NET ignores the others by default.
            BaseAction act = Newtonsoft.Json.JsonConvert.DeserializeObject<ActionWithArgument>(jo.ToString());
            return act;
        }

        protected override void OnUpdateLocalCalendar(string json)
        {
            // The calendar JSON is applied to the RtcLocal option using the FxControlRegular
            // command set.
            RtcHelper.UpdaleLocalCalendar(this.RtcLocal, json, RtcHelper.CmdEnum.FxControlRegular);
        }

        //-----------------------------        
        // Default links

        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            // Each default-link override delegates to AnalogOutput10VEnum and adds nothing of its
            // own.
            return AnalogOutput10VEnum.GeDefaultLinkCommandPush();
        }

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return AnalogOutput10VEnum.GeDefaultLinkCommandSwitch();
        }

        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return AnalogOutput10VEnum.GeDefaultLinkCommandValue();
        }
        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return AnalogOutput10VEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            // The feedback defaults are a list, unlike the single link each command and output
            // default returns.
            return AnalogOutput10VEnum.GetDefaultLinkFeedbacks();
        }

        //-----------------------------
        // Exposed properties

        /// <summary>
        /// Returns the object that represents the Function State
        /// </summary>
        public ISignal SigState
        {
            // Every signal getter indexes the raw function's signal list by a fixed three-digit
            // key on each read.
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
        public void StoreDynamicSettings(string label, int res, double min, double max)
        {
            // The cache is created on first use, and then all four fields are overwritten. For
            // example, StoreDynamicSettings("V", 2, 0, 10) makes the next OnGetDynamicSettings
            // return LabelUnit "V", Resolution 2, LimitMin 0 and LimitMax 10, whatever Settings
            // holds.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsAnalogOutput();
            }
            _DynamicSettings.LabelUnit = label;
            _DynamicSettings.Resolution = res;
            _DynamicSettings.LimitMin = min;
            _DynamicSettings.LimitMax = max;
        }


        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            // Settings is read only when the cache is still empty. InputMin and InputMax become
            // LimitMin and LimitMax, and later edits to Settings are not seen, because the filled
            // instance is returned from then on.
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsAnalogOutput();
                _DynamicSettings.LabelUnit = this.Settings.LabelUnit.Value;
                _DynamicSettings.Resolution = this.Settings.Resolution.Value;
                _DynamicSettings.LimitMin = this.Settings.InputMin.Value;
                _DynamicSettings.LimitMax = this.Settings.InputMax.Value;
            }
            return _DynamicSettings;
        }

        //-------------------
        public AnalogOutput10VStatus Status
        {
            get
            {
                // Looked up afresh on each read; the "as" cast gives null if the stored option has
                // a different type.
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Status") as AnalogOutput10VStatus;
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

        //-------------------
        public AnalogOutput10VSettings Settings
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "Settings") as AnalogOutput10VSettings;
            }
        }

        //-------------------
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

        //-------------------
        public FunctionOptionInt CustomOptions
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "CustomOptions") as FunctionOptionInt;
            }
        }

        //-------------------

        public RtcActivities RtcLocal
        {
            get
            {
                return Parameters.v2.OptionManager.Instance.Get(this.RawFunction.UId, "RtcLocal") as RtcActivities;
            }
        }

        //--------------------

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
            // The groups are always returned in this order: inputs, commands, outputs, feedbacks.
            return new List<LocalGroupOptions>() {this.LocalInputs, this.LocalCommands, this.LocalOutputs, this.LocalFeedbacks };
        }

        protected override IList<ApiElements> OnGetOptionList()
        {
            // Notes attached to the read-only Status entry, describing its state and flags.
            IList<Note.NoteEnum> noteList01 = new List<Note.NoteEnum>();
            noteList01.Add(Note.NoteEnum.FxAnalogOutput10VState);
            noteList01.Add(Note.NoteEnum.FxAnalogOutput10VFlags);

            List<ApiElements> list = new List<ApiElements>();
            // Status is read-only, Action is the action entry, the three timers are writable, and
            // RtcLocal is exposed as a calendar; Printf, Icon, UserNote, Settings, CustomOptions
            // and the local groups are left out of this list.
            list.Add(new ApiElements(this.Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", noteList01));
            list.Add(new ApiElements(this.Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxAnalogOutput10VAction));
            list.Add(new ApiElements(this.TimerDisable, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None));
            list.Add(new ApiElements(this.TimerRefresh, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None));
            list.Add(new ApiElements(this.TimerWaitForWrite, ApiElements.ApiTypeEnum.Write, Note.NoteEnum.None));
            list.Add(new ApiElements(this.RtcLocal, ApiElements.ApiTypeEnum.Calendar));
            return list;
        }
    }
}
