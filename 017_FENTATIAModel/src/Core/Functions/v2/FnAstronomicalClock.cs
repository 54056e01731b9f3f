/*
 * Wraps an astronomical clock function for the model, following the same pattern as the alarm
 * wrapper. Setup gets the underlying Function by the type name "FxAstronomicalClock", creates its
 * properties and three signals, and registers its options with the shared OptionManager under the
 * function's UId. Option properties look values up there by UId and name on each access. State,
 * action and default-link queries go to AstronomicalClockEnum and ActionHelper. The constructor
 * adds nothing to the base setup.
 */
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;
using Newtonsoft.Json.Linq;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using Newtonsoft.Json;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links.Components;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnAstronomicalClock : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction, and the source of the UId used by every option lookup.
        /// </summary>
        Function _function;

        /// <summary>
        /// The body is empty, so all setup comes through the base constructor with fun and id.
        /// </summary>
        public FnAstronomicalClock(IFunction fun = null, int? id = null) : base(fun, id)
        {

        }
        public override IFunction RawFunction
        {
            get
            {
                return _function;
            }
            protected set
            {
                // The "as" cast stores null for any IFunction that is not a Function, which would
                // break the signal and option getters.
                _function = value as Function;
            }
        }

        protected override void OnSetupFunction(int? id)
        {
            // temp is false here as well, and the signals below are read back by position keys
            // "000" to "002".
            _function = Function.GetInstance("FxAstronomicalClock", id, temp: false);
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnAstronomicalClock);
            // The order of these calls maps to the keys read below: SigMain reads "000", SigState
            // reads "001" and SigCustom1 reads "002". Reordering the calls changes which signal
            // each getter returns.
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAstronomicalClockMain);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAstronomicalClockState);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnAstronomicalClockCustom1);
            // Registers the options under RawFunction.UId, and every option property looks its
            // option up under that same UId.
            FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock.AstronomicalClockOptionHelper.SetupOptions(RawFunction.UId, FENTATIA.Model.Project.IdHelper.GetInstance(), FENTATIA.Model.Parameters.v2.OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            // Returns the current value of the Icon option. Nothing in this class sets it.
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // Turns the current value of the Status option's state into text through
            // AstronomicalClockEnum.
            return AstronomicalClockEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return AstronomicalClockEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            return ActionHelper.GetCommandInt(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            // Passes 0 as the first argument, as the alarm wrapper does.
            return AstronomicalClockEnum.GetActionString(0, act);
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            return AstronomicalClockEnum.GetMapAction();
        }

        protected override BaseLink OnGeDefaultLinkCommandPush()
        {
            return AstronomicalClockEnum.GeDefaultLinkCommandPush();
        }

        protected override BaseLink OnGeDefaultLinkCommandSwitch()
        {
            return AstronomicalClockEnum.GeDefaultLinkCommandSwitch();
        }

        protected override BaseLink OnGeDefaultLinkCommandValue()
        {
            return AstronomicalClockEnum.GeDefaultLinkCommandValue();
        }

        protected override BaseLink OnGeDefaultLinkOutputDigital()
        {
            return AstronomicalClockEnum.GeDefaultLinkOutputDigital();
        }

        protected override IList<FeedbackItem> OnGetDefaultLinkFeedbacks()
        {
            return AstronomicalClockEnum.GetDefaultLinkFeedbacks();
        }


        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null JObject yields a default ActionInt. Otherwise the object is turned back into
            // JSON text and read into an ActionInt.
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
        public FENTATIA.Model.Core.Signals.ISignal SigState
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

        /// <summary>
        /// Each option property calls OptionManager.Get on every access and casts the result with
        /// "as", so an option of another type comes back as null.
        /// </summary>
        public AstronomicalClockStatus Status
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Status") as AstronomicalClockStatus;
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
        public AstronomicalClockCompass Compass
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "Compass") as AstronomicalClockCompass;
            }
        }
        public FunctionOptionInt TimerDisable
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "TimerDisable") as FunctionOptionInt;
            }
        }
        public FunctionOptionInt CustomOptions
        {
            get
            {
                return FENTATIA.Model.Parameters.v2.OptionManager.Instance.Get(RawFunction.UId, "CustomOptions") as FunctionOptionInt;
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
            // Returns only three groups: commands, outputs and feedbacks. This class has no local
            // alarm group.
            return new List<LocalGroupOptions>() { LocalCommands, LocalOutputs, LocalFeedbacks };
        }
        /// <summary>
        /// Exposes Status as read-only with two feedback notes and Action with its own note.
        /// Compass and TimerDisable are writable. CustomOptions, Printf, Icon, UserNote and the
        /// local groups are not listed.
        /// </summary>
        protected override IList<ApiElements> OnGetOptionList()
        {
            IList<Note.NoteEnum> noteFeedback = new List<Note.NoteEnum>();
            noteFeedback.Add(Note.NoteEnum.FxAstronomicalClockState);
            noteFeedback.Add(Note.NoteEnum.FxAstronomicalClockFlag);

            List<ApiElements> list = new List<ApiElements>();
            list.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", noteFeedback));
            list.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxAstronomicalClockAction));
            list.Add(new ApiElements(Compass, ApiElements.ApiTypeEnum.Write));
            list.Add(new ApiElements(TimerDisable, ApiElements.ApiTypeEnum.Write));
            return list;
        }
    }
}
