/*
 * Backs the system function type. Setup fetches the "FxSystem" record, forces it visible, creates
 * its properties and one diagnostic-bits signal, and registers its options. Post-setup then resets
 * the part number, default name and icon. It also merges a built-in set of bit labels into the
 * diagnostic signal, adding only the bits that signal lacks.
 */
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSystem;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Signals.NameProperty.SpecificAsset;

namespace FENTATIA.Model.Core.Functions.v2
{
    public class FnSystem : FnBase
    {
        private Function _function = null;

        public FnSystem(IFunction fun = null, int? id = null) : base(fun, id)
        {
        }

        public override IFunction RawFunction
        {
            get { return _function; }
            protected set { _function = value as Function; }
        }

        protected override void OnSetupFunction(int? id)
        {
            _function = Function.GetInstance("FxSystem", id);
            // Visibility is set on every setup, overriding whatever the fetched record held.
            _function.Visibility = Visibilities.Visible;

            FunHelper.CreateFunctionProperties(RawFunction, ObjectTypes.ObjEnum.FnSystem);
            FunHelper.CreateFunctionSignal(RawFunction, ObjectTypes.ObjEnum.FnSystemDiagBits);

            // OnPostSetupFunction writes to the Icon option, which only exists once this
            // registration has run.
            SystemOptionHelper.SetupOptions(_function.UId, IdHelper.GetInstance(), OptionManager.Instance);
        }

        protected override string OnGetIconPath()
        {
            return Icon.Content.Value;
        }

        // signals functions
        public ISignal SigDiagBits => RawFunction.SignalList["000"];

        // options
        public SystemStatus Status => OptionManager.Instance.Get(RawFunction.UId, "Status") as SystemStatus;
        public FunctionOptionInt Printf => OptionManager.Instance.Get(RawFunction.UId, "Printf") as FunctionOptionInt;
        public FunctionOptionInt Action => OptionManager.Instance.Get(RawFunction.UId, "Action") as FunctionOptionInt;
        public FunctionOptionString Icon => OptionManager.Instance.Get(RawFunction.UId, "Icon") as FunctionOptionString;
        public FunctionOptionString UserNote => OptionManager.Instance.Get(RawFunction.UId, "UserNote") as FunctionOptionString;
        public FunctionOptionInt TimeoutModbusRtu1 => OptionManager.Instance.Get(RawFunction.UId, "TimeoutModbusRtu1") as FunctionOptionInt;
        public FunctionOptionInt TimeoutModbusRtu2 => OptionManager.Instance.Get(RawFunction.UId, "TimeoutModbusRtu2") as FunctionOptionInt;
        public FunctionOptionInt TimeoutModbusTcp => OptionManager.Instance.Get(RawFunction.UId, "TimeoutModbusTcp") as FunctionOptionInt;
        public FunctionOptionString InternetConnectionServer => OptionManager.Instance.Get(RawFunction.UId, "InternetConnectionServer") as FunctionOptionString;

        protected override void OnPostSetupFunction()
        {
            // Part number, default name and icon are reset whenever this runs, before the early
            // returns below, so they apply even when no bit labels can be merged.
            _function.PropName.PartNumber.Value = "FxSystem";
            _function.UpdateDefaultName(_function.PropName.DefName.Value, false);
            Icon.Content.Value = "System0";

            // The null-conditionals let a missing signal, name property or label fall through to
            // the early return instead of throwing.
            AssetBitLabel sig = SigDiagBits?.PropName?.BitLabel;
            if (sig?.States == null) return;

            // Add default Bits if absence
            ObjectSignalInfo info = new ObjectSignalInfo();
            // A scratch ObjectSignalInfo is filled with the built-in FxSystem labels only so they
            // can be read back as the default set.
            ObjSigBits.SetBitLabels(info, ObjSigBits.BitsEnum.FxSystem);
            var logLibrary = info.sigProp.BitLabels;
            if (logLibrary == null) return;

            // HashSet.Add returns false for bits already present, so existing labels keep their
            // text and only missing bits are appended. For example, existing {0, 2} and defaults
            // {0, 1, 2, 3} append 1 and 3.
            var existingKeys = sig.States.Select(s => s.Bit).ToHashSet();
            foreach (var bit in logLibrary)
            {
                if (existingKeys.Add(bit.Key))
                {
                    sig.States.Add(new BitItem(bit.Key, bit.Value));
                }
            }
        }
    }
}
