/*
 * Builds per-line electrical measurement signals. Each Get method fetches three signal infos for
 * one varName, tags them L1, L2 and L3 through SetLimits, and bundles them in one ObjectTypeInfo.
 * The bundle's name (xKwh, xKw, xkVA, xKvar, xV, xA, xPF) is the only thing that differs between
 * the methods. SetLimits adds sampling flags, sets Priority, and picks ValueMax, plus ValueMin or
 * Resolution for some names, from the fetched signal's own SignalVarName and the ModEnum value.
 * The limits therefore follow the varName argument, not which Get method was called.
 */
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using SP = FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals
{
    public static class ObjSigEleDup
    {
        /// <summary>
        /// DimmerSmart, DimmerWidup and ReleWidup all have the value 0, and only RelèSmart is 1.
        /// Every equality test in SetLimits therefore sees just two distinct cases, and the three
        /// zero members behave identically.
        /// </summary>
        public enum ModEnum
        {
            DimmerSmart = 0,
            RelèSmart = 1,
            DimmerWidup = 0,
            ReleWidup = 0,
        }

        /// <summary>
        /// Returns one ObjectTypeInfo named "xKwh" holding three signals fetched for varName, in
        /// the order L1, L2, L3. The methods below follow the same steps and differ only in that
        /// name.
        /// </summary>
        public static ObjectTypeInfo GetkWhlx(ObjectTypes.ObjEnum providerObj, int ordinal, string varName, ModEnum m)
        {
            var om = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om, "L1", m);
            // Each line gets its own fetch from the manager, and SetLimits then stamps a different
            // L tag on each result.
            var om2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om2, "L2", m);
            var om3 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om3, "L3", m);

            // CanChangeSignalTag1 is turned off on every bundle these methods build.
            var oi = new ObjectTypeInfo(providerObj, ordinal, "xKwh") { CanChangeSignalTag1 = false };
            oi.AddToModuleSignalObject(om);
            oi.AddToModuleSignalObject(om2);
            oi.AddToModuleSignalObject(om3);

            return oi;
        }

        public static ObjectTypeInfo Getkwlx(ObjectTypes.ObjEnum providerObj, int ordinal, string varName, ModEnum m)
        {
            var om = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om, "L1", m);
            var om2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om2, "L2", m);
            var om3 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om3, "L3", m);

            var oi = new ObjectTypeInfo(providerObj, ordinal, "xKw") { CanChangeSignalTag1 = false };
            oi.AddToModuleSignalObject(om);
            oi.AddToModuleSignalObject(om2);
            oi.AddToModuleSignalObject(om3);

            return oi;
        }

        public static ObjectTypeInfo GetkVAlx(ObjectTypes.ObjEnum providerObj, int ordinal, string varName, ModEnum m)
        {
            var om = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om, "L1", m);
            var om2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om2, "L2", m);
            var om3 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om3, "L3", m);

            var oi = new ObjectTypeInfo(providerObj, ordinal, "xkVA") { CanChangeSignalTag1 = false };
            oi.AddToModuleSignalObject(om);
            oi.AddToModuleSignalObject(om2);
            oi.AddToModuleSignalObject(om3);

            return oi;
        }

        public static ObjectTypeInfo Getkvarlx(ObjectTypes.ObjEnum providerObj, int ordinal, string varName, ModEnum m)
        {
            var om = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om, "L1", m);
            var om2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om2, "L2", m);
            var om3 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om3, "L3", m);

            var oi = new ObjectTypeInfo(providerObj, ordinal, "xKvar") { CanChangeSignalTag1 = false };
            oi.AddToModuleSignalObject(om);
            oi.AddToModuleSignalObject(om2);
            oi.AddToModuleSignalObject(om3);

            return oi;
        }

        public static ObjectTypeInfo GetVlx(ObjectTypes.ObjEnum providerObj, int ordinal, string varName, ModEnum m)
        {
            var om = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om, "L1", m);
            var om2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om2, "L2", m);
            var om3 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om3, "L3", m);

            var oi = new ObjectTypeInfo(providerObj, ordinal, "xV") { CanChangeSignalTag1 = false };
            oi.AddToModuleSignalObject(om);
            oi.AddToModuleSignalObject(om2);
            oi.AddToModuleSignalObject(om3);

            return oi;
        }

        public static ObjectTypeInfo GetAlx(ObjectTypes.ObjEnum providerObj, int ordinal, string varName, ModEnum m)
        {
            var om = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om, "L1", m);
            var om2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om2, "L2", m);
            var om3 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om3, "L3", m);

            var oi = new ObjectTypeInfo(providerObj, ordinal, "xA") { CanChangeSignalTag1 = false };
            oi.AddToModuleSignalObject(om);
            oi.AddToModuleSignalObject(om2);
            oi.AddToModuleSignalObject(om3);

            return oi;
        }

        public static ObjectTypeInfo GetPFlx(ObjectTypes.ObjEnum providerObj, int ordinal, string varName, ModEnum m)
        {
            var om = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om, "L1", m);
            var om2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om2, "L2", m);
            var om3 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            SetLimits(om3, "L3", m);

            var oi = new ObjectTypeInfo(providerObj, ordinal, "xPF") { CanChangeSignalTag1 = false };
            oi.AddToModuleSignalObject(om);
            oi.AddToModuleSignalObject(om2);
            oi.AddToModuleSignalObject(om3);

            return oi;
        }

        /// <summary>
        /// Adds the line tag, flags, priority and limits to oi.sigProp, and returns without change
        /// when oi is null. Flags are OR-ed onto whatever TypeFlag the fetched info carried, unlike
        /// GetDiagBits, which overwrites it.
        /// </summary>
        public static void SetLimits(ObjectSignalInfo oi, string varType, ModEnum mod)
        {

            if (oi is null)
                return;

            oi.sigProp.SignalVarType = varType;
            oi.sigProp.TypeFlag |= SP.SignalTypeEnum.DefaultObjSigEnergy;
            oi.sigProp.TypeFlag |= SP.SignalTypeEnum.CollectSampleOnChange;
            oi.sigProp.TypeFlag |= SP.SignalTypeEnum.CollectSampleOnRequest;
            oi.sigProp.TypeFlag |= SP.SignalTypeEnum.CollectSampleOnApply;

            // This test holds for both numeric values of ModEnum, so Priority is set for every
            // named member: 2 for a kWh signal and 1 for any other. Only a cast value other than 0
            // or 1 leaves Priority untouched.
            if (mod == ModEnum.DimmerSmart || mod == ModEnum.RelèSmart)
            {
                if (oi.sigProp.SignalVarName == "kWh") {
                    oi.sigProp.Priority = 2;
                }
                else {
                    oi.sigProp.Priority = 1;
                }
            }

            // Names not listed here keep whatever ValueMax, ValueMin and Resolution the fetched
            // info already had.
            switch (oi.sigProp.SignalVarName)
            {
                case "kWh":
                    // kWh gets the same ceiling of 99999999 for every ModEnum value.
                    oi.sigProp.ValueMax = 99999999;
                    break;

                case "kVA":
                case "kW":
                case "kvar":
                    // Because DimmerWidup and ReleWidup both equal 0, a mod of 0 passes the first,
                    // third and fourth tests in turn. ValueMax goes 1, then 0.5, then 5, and ends
                    // at 5. RelèSmart (1) passes only the second test and ends at 10.
                    if (mod == ModEnum.DimmerWidup) {
                        oi.sigProp.ValueMax = 1;
                    }

                    if (mod == ModEnum.RelèSmart) {
                        oi.sigProp.ValueMax = 10;
                    }

                    if (mod == ModEnum.DimmerWidup) {
                        oi.sigProp.ValueMax = 0.5;
                    }

                    if (mod == ModEnum.ReleWidup) {
                        oi.sigProp.ValueMax = 5;
                    }

                    break;

                case "V":
                    // Voltage uses two-decimal resolution and a 300 ceiling regardless of mod.
                    oi.sigProp.Resolution = FENTATIA.Common.Resolution.ResolutionEnum.Dp2;
                    oi.sigProp.ValueMax = 300;
                    break;

                case "A":
                    // Traced the same way, mod 0 sets 5, 5 and then 20, ending at 20, while
                    // RelèSmart ends at 32.
                    if (mod == ModEnum.DimmerWidup) {
                        oi.sigProp.ValueMax = 5;
                    }

                    if (mod == ModEnum.RelèSmart) {
                        oi.sigProp.ValueMax = 32;
                    }

                    if (mod == ModEnum.DimmerWidup) {
                        oi.sigProp.ValueMax = 5;
                    }

                    if (mod == ModEnum.ReleWidup) {
                        oi.sigProp.ValueMax = 20;
                    }

                    break;
                case "PF":
                    // PF spans -0.999 to 1 regardless of mod.
                    oi.sigProp.ValueMin = -0.999;
                    oi.sigProp.ValueMax = 1;

                    break;
            }

        }
    }
}
