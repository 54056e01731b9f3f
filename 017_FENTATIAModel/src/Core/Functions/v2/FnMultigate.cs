/*
 * Puts a multigate function into the project model: it binds a model Function named "FxMultigate",
 * four main signals and a set of options kept in the shared OptionManager under the function's
 * UId. The option properties look up their values by name on every read rather than caching them.
 * Only the enable flags are cached, in a lazily built dynamic-settings object. Validation rebuilds
 * that cache from the Flags option and uses its bits to show or collapse the second, third and
 * fourth signals. Only Status and Action are published to the web API.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using FENTATIA.Assets;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnMultigate : FnBase
    {
        /// <summary>
        /// Backing store for RawFunction; it is filled by OnSetupFunction or by the RawFunction
        /// setter.
        /// </summary>
        private Function _function;
        /// <summary>
        /// Lazy cache holding the enable flags. It stays null until OnGetDynamicSettings or
        /// StoreDynamicSettings runs, and OnValidation resets it to null.
        /// </summary>
        private DynamicSettingsMultigate _DynamicSettings;

        public FnMultigate(IFunction fun = null, int? id = null) : base(fun, id)
        {
        }

        public override IFunction RawFunction
        {
            get { return _function; }
            // Because of the "as" cast, an IFunction that is not a Function leaves the field null,
            // and every later member that reads RawFunction then fails.
            protected set { _function = value as Function; }
        }

        /// <summary>
        /// The Function instance must exist before the helpers run, since each helper reads
        /// RawFunction. The options are registered last, under RawFunction.UId, and every option
        /// property below reads them back by that UId.
        /// </summary>
        protected override void OnSetupFunction(int? id)
        {
            _function = Function.GetInstance("FxMultigate", id);
            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnMultigate);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnMultigateMain1);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnMultigateMain2);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnMultigateMain3);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnMultigateMain4);
            MultigateOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // Status is an "as" cast over an OptionManager lookup, so a missing or differently
            // typed "Status" option makes Status null and this line throws.
            return MultigateEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return MultigateEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            return ActionHelper.GetCommandInt(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return MultigateEnum.GetActionTxt(0, act);
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            // The action map is chosen from the live Flags option value on each call, so it
            // changes as soon as the flags change.
            return MultigateEnum.GetMapActionReal(Flags.Content.Value);
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null object gives a default ActionInt. Otherwise the JObject is turned back into
            // JSON text and deserialized as ActionInt.
            if (jo == null) { return new ActionInt(); }
            return JsonConvert.DeserializeObject<ActionInt>(jo.ToString());
        }

        public ISignal SigMain
        {
            // The four signal getters read keys "000" to "003" from the signal list built during
            // OnSetupFunction.
            get { return RawFunction.SignalList["000"]; }
        }

        public ISignal SigMain2
        {
            get { return RawFunction.SignalList["001"]; }
        }

        public ISignal SigMain3
        {
            get { return RawFunction.SignalList["002"]; }
        }

        public ISignal SigMain4
        {
            get { return RawFunction.SignalList["003"]; }
        }

        /// <summary>
        /// If the cache is empty it is seeded from the Flags option first, then overwritten with
        /// the given flags. OnValidation drops the cache and reloads it from the Flags option, so a
        /// value stored here lasts only until the next validation.
        /// </summary>
        public void StoreDynamicSettings(int flags)
        {
            if (_DynamicSettings == null) { OnGetDynamicSettings(); }
            _DynamicSettings.Flags = flags;
        }

        /// <summary>
        /// On the first call the cache is seeded from the Flags option. Later calls return that
        /// same object unchanged until OnValidation clears it.
        /// </summary>
        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            if (_DynamicSettings == null)
            {
                _DynamicSettings = new DynamicSettingsMultigate();
                _DynamicSettings.Flags = Flags.Content.Value;
            }
            return _DynamicSettings;
        }

        public MultigateStatus Status
        {
            // Each option getter does a fresh OptionManager lookup keyed by UId and name. It
            // returns null when the option is absent or has a different type.
            get { return OptionManager.Instance.Get(RawFunction.UId, "Status") as MultigateStatus; }
        }
        public FunctionOptionInt Action
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Action") as FunctionOptionInt; }
        }
        public FunctionOptionInt Printf
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt; }
        }
        public FunctionOptionString Icon
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString; }
        }
        public FunctionOptionString UserNote
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString; }
        }
        public FunctionOptionInt Flags
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Flags") as FunctionOptionInt; }
        }
        public MultigateFormula Formula1
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Formula1") as MultigateFormula; }
        }
        public MultigateFormula Formula2
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Formula2") as MultigateFormula; }
        }
        public MultigateFormula Formula3
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Formula3") as MultigateFormula; }
        }
        public MultigateFormula Formula4
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "Formula4") as MultigateFormula; }
        }
        public LocalGroupOptions LocalInputs
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "LocalInputs") as LocalGroupOptions; }
        }
        public LocalGroupOptions LocalOutputs
        {
            get { return OptionManager.Instance.Get(RawFunction.UId, "LocalOutputs") as LocalGroupOptions; }
        }

        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            // LocalInputs and LocalOutputs are the signal groups of this function, and the list
            // keeps them in that order.
            return new List<LocalGroupOptions> { LocalInputs, LocalOutputs };
        }

        protected override void OnValidation()
        {
            // Clearing the cache first forces the flags to be re-read from the Flags option, so
            // any value put in by StoreDynamicSettings is discarded here.
            _DynamicSettings = null;
            OnGetDynamicSettings();
            var f = (MultigateEnum.FlagEnable) _DynamicSettings.Flags;
            // Each bit decides one signal. For example, with HasCommand2 and HasCommand4 set but
            // HasCommand3 clear, SigMain2 and SigMain4 become visible and SigMain3 is collapsed.
            // SigMain is never changed here.
            SigMain2.Visibility = (f.HasFlag(MultigateEnum.FlagEnable.HasCommand2) ? Visibilities.visible : Visibilities.collapsed);
            SigMain3.Visibility = (f.HasFlag(MultigateEnum.FlagEnable.HasCommand3) ? Visibilities.visible : Visibilities.collapsed);
            SigMain4.Visibility = (f.HasFlag(MultigateEnum.FlagEnable.HasCommand4) ? Visibilities.visible : Visibilities.collapsed);

        }

        protected override IList<ApiElements> OnGetOptionList()
        {
            IList<Note.NoteEnum> EnumList = new List<Note.NoteEnum>();
            EnumList.Add(Note.NoteEnum.FxMultigateState);
            EnumList.Add(Note.NoteEnum.FxMultigateFlag);

            List<ApiElements> list = new List<ApiElements>();
            // Status is published read-only, with notes that describe the state and flag values,
            // and Action is published as an action. No other option of this function appears in
            // the list.
            list.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", EnumList));
            list.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxMultigateAction, ""));
            return list;
        }


    }
}
