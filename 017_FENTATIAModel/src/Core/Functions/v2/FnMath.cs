/*
 * Wraps one math function record: setup gets the Function under the "FxMath" key, attaches its
 * properties and four value signals, and registers its options with OptionManager under the
 * function's UId. Unlike the plain option lookups, it keeps a cached DynamicSettingsMath built
 * lazily from the Flags option and the label, resolution, maximum and minimum of each signal.
 * StoreDynamicSettings overwrites only the cached flags, while OnValidation throws the cache away,
 * rebuilds it from current option and signal values, and uses its flag bits to show or hide the
 * second to fourth signals. The list of actions offered also depends on the current Flags value.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using FENTATIA.Assets;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WebApi.Note;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using static FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathEnum;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnMath : FnBase
    {
        private Function _function;
        /// <summary>
        /// Lazily built snapshot of flags and per-signal ranges; null means it has not been built
        /// yet or was cleared by OnValidation.
        /// </summary>
        private DynamicSettingsMath _DynamicSettings;

        public FnMath(IFunction fun = null, int? id = null)
          : base(fun, id)
        {
        }

        public override IFunction RawFunction
        {
            get { return _function; }
            protected set { _function = value as Function; }
        }

        protected override void OnSetupFunction(int? id)
        {
            // The id is passed through unchanged; the result becomes RawFunction for the property,
            // signal and option steps that follow.
            _function = Function.GetInstance("FxMath", id, false);

            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnMath);
            // SigMain to SigMain4 read keys "000" to "003", matching the order of these four
            // calls.
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnMathMain1);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnMathMain2);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnMathMain3);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnMathMain4);

            MathOptionHelper.SetupOptions(RawFunction.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            return Icon.Content.Value;
        }

        protected override string OnGetLiveStatusString()
        {
            // The status text is the current value of Status.State translated by MathEnum.
            return MathEnum.GetStateString(Status.State.CurrentValue);
        }

        protected override IDictionary<int, string> OnGetListState()
        {
            return MathEnum.GetMapState();
        }

        protected override BaseAction OnGetAction(BaseAction act)
        {
            // Conversion goes through the math-specific ActionHelper method, not the integer one
            // the intruder zone uses.
            return ActionHelper.GetActionMath(act);
        }

        protected override string OnGetActionText(BaseAction act)
        {
            return MathEnum.GetActionString(0, act);
        }

        protected override IDictionary<int, string> OnGetListAction()
        {
            // The map is rebuilt from the live Flags option on each call, so the actions offered
            // change when flags change.
            return MathEnum.GetMapActionReal(this.Flags.Content.Value);
        }

        protected override BaseAction OnGetActionFromJsonObject(JObject jo)
        {
            // A null object gives a default ActionMath; otherwise the JSON text is deserialized
            // into ActionMath.
            if (jo == null)
            {
                return new ActionMath();
            }
            else
            {
                return JsonConvert.DeserializeObject<ActionMath>(jo.ToString());
            }
        }

        #region [SIGNAL]
        public ISignal SigMain
        {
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
        #endregion [SIGNAL]

        #region [DynamicSettings]
        /// <summary>
        /// Changes only the cached settings and does not write the Flags option; the next
        /// OnValidation rebuilds the cache from the option and replaces the value set here.
        /// </summary>
        public void StoreDynamicSettings(int flags)
        {
            if(_DynamicSettings == null)
            {
                // Called only for its side effect of filling _DynamicSettings; its return value is
                // ignored.
                OnGetDynamicSettings();//set _DynamicSettings by default values.
            }

            _DynamicSettings.Flags = flags;
        }

        protected override DynamicSettingsBase OnGetDynamicSettings()
        {
            if (_DynamicSettings == null)
            {
                // Val1 to Val4 are filled from SigMain to SigMain4 in that order, each with its
                // unit label, resolution, maximum and minimum.
                _DynamicSettings = new DynamicSettingsMath();
                _DynamicSettings.Flags = Flags.Content.Value;
                _DynamicSettings.Val1Label = SigMain.GetSignalProperty().LabelUnit.Value;
                // The explicit int cast keeps only the whole-number part if the resolution holds a
                // fraction.
                _DynamicSettings.Val1Resolution = (int)SigMain.GetSignalProperty().Resolution.Value;
                _DynamicSettings.Val1Max = SigMain.GetSignalProperty().ValueMax.Value;
                _DynamicSettings.Val1Min = SigMain.GetSignalProperty().ValueMin.Value;
                _DynamicSettings.Val2Label = SigMain2.GetSignalProperty().LabelUnit.Value;
                _DynamicSettings.Val2Resolution = (int)SigMain2.GetSignalProperty().Resolution.Value;
                _DynamicSettings.Val2Max = SigMain2.GetSignalProperty().ValueMax.Value;
                _DynamicSettings.Val2Min = SigMain2.GetSignalProperty().ValueMin.Value;
                _DynamicSettings.Val3Label = SigMain3.GetSignalProperty().LabelUnit.Value;
                _DynamicSettings.Val3Resolution = (int)SigMain3.GetSignalProperty().Resolution.Value;
                _DynamicSettings.Val3Max = SigMain3.GetSignalProperty().ValueMax.Value;
                _DynamicSettings.Val3Min = SigMain3.GetSignalProperty().ValueMin.Value;
                _DynamicSettings.Val4Label = SigMain4.GetSignalProperty().LabelUnit.Value;
                _DynamicSettings.Val4Resolution = (int)SigMain4.GetSignalProperty().Resolution.Value;
                _DynamicSettings.Val4Max = SigMain4.GetSignalProperty().ValueMax.Value;
                _DynamicSettings.Val4Min = SigMain4.GetSignalProperty().ValueMin.Value;
            }
            // The same instance is returned on every call until OnValidation clears the field.
            return _DynamicSettings;
        }
        #endregion [DynamicSettings]

        #region [OPTION]
        public MathStatus Status
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Status") as MathStatus; }
        }

        public MathAction Action
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Action") as MathAction; }
        }

        public FunctionOptionInt Printf
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Printf") as FunctionOptionInt; }
        }

        public FunctionOptionString Icon
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Icon") as FunctionOptionString; }
        }

        public FunctionOptionString UserNote
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "UserNote") as FunctionOptionString; }
        }

        public FunctionOptionInt Flags
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Flags") as FunctionOptionInt; }
        }

        public MathFormula Formula1
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Formula1") as MathFormula; }
        }

        public MathFormula Formula2
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Formula2") as MathFormula; }
        }

        public MathFormula Formula3
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Formula3") as MathFormula; }
        }

        public MathFormula Formula4
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "Formula4") as MathFormula; }
        }

        public LocalGroupOptions LocalInputs
        {
            get { return OptionManager.Instance.Get(this.RawFunction.UId, "LocalInputs") as LocalGroupOptions; }
        }

        /// <summary>
        /// Only the inputs group is reported, as a new single-entry list on each call.
        /// </summary>
        protected override IList<LocalGroupOptions> OnGetFunctionSignalGroups()
        {
            return new List<LocalGroupOptions>
            {
                LocalInputs,
            };
        }
        #endregion [OPTION]

        #region [WEB API]
        /// <summary>
        /// Only Status (read-only, with its state and flag notes) and Action (with its note) are
        /// exposed; Flags, the four formulas and the inputs group are left out.
        /// </summary>
        protected override IList<ApiElements> OnGetOptionList()
        {
            IList<Note.NoteEnum> notes1 = new List<Note.NoteEnum>();
            notes1.Add(Note.NoteEnum.FxMathState);
            notes1.Add(Note.NoteEnum.FxMathFlag);

            List<ApiElements> list1 = new List<ApiElements>();
            list1.Add(new ApiElements(Status, ApiElements.ApiTypeEnum.ReadOnly, Note.NoteEnum.None, "", notes1));
            list1.Add(new ApiElements(Action, ApiElements.ApiTypeEnum.Action, Note.NoteEnum.FxMathAction));
            return list1;
        }
        #endregion [WEB API]

        protected override void OnValidation()
        {
            // Clearing the field forces the next call to rebuild from the current Flags option and
            // signal properties, so any value from StoreDynamicSettings is dropped here.
            _DynamicSettings = null;//Re init
            OnGetDynamicSettings();//get by default

            // The integer flags are read as FlagEnable bits: P1 controls SigMain2, P2 SigMain3 and
            // P3 SigMain4, and SigMain is never changed. For example, with P1 and P3 set but not
            // P2, SigMain2 and SigMain4 become visible and SigMain3 is hidden.
            MathEnum.FlagEnable a = (MathEnum.FlagEnable)_DynamicSettings.Flags;
            SigMain2.Visibility = a.HasFlag(MathEnum.FlagEnable.P1) ? Visibilities.Visible : Visibilities.Hidden;
            SigMain3.Visibility = a.HasFlag(MathEnum.FlagEnable.P2) ? Visibilities.Visible : Visibilities.Hidden;
            SigMain4.Visibility = a.HasFlag(MathEnum.FlagEnable.P3) ? Visibilities.Visible : Visibilities.Hidden;
        }
    }
}
