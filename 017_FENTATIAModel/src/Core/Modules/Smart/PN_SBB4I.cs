/*
 * Eleven BaseSmart subclasses describe the SBB decentral units on the SmartDupline network, each
 * filling the same hooks with constants: part number, family, one property set, its signals and
 * two electrical figures. Every class has the same shape: a static GetInstance that calls the
 * constructor, and a constructor that only passes id and temp on to the base. The plain SBB4I gets
 * four switch inputs and the SinSimple property set, while the other ten add two relay outputs and
 * use ReleTimeout. Those ten differ only in part number and enum members, except that the two T6TB
 * models tag their relays SbbRele.
 */
namespace FENTATIA.Model.Core.Modules.Smart
{
    using Common;

    using ToolBehaviour.ObjectTypes;

    /// <summary>
    /// Input-only unit. It is the one class here with no relay outputs and no ReleTimeout, and its
    /// consumption figure differs from all the others.
    /// </summary>
    internal class PNSBB4I : BaseSmart
    {
        /// <summary>
        /// Returns a new object on each call, with no caching. Both arguments go to the constructor
        /// as given, nulls included.
        /// </summary>
        public static PNSBB4I GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I(id, temp);
        }

        /// <summary>
        /// Adds no setup beyond passing id and temp to BaseSmart; everything model-specific comes
        /// from the overrides below.
        /// </summary>
        public PNSBB4I(int? id, bool? temp)
            : base(id, temp)
        {
        }

        protected override void OnInitModule()
        {
            PartNumber = "SBB4I";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // Every relay variant passes ReleTimeout as the last string; this class alone passes
            // SinSimple.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I, "StatusSmartDevice", "SinSimple");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // The status signal takes no string tag. Each of the four switch inputs passes
            // StdSwitch, and temp is forwarded to every call unchanged.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4IStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4ISwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4ISwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4ISwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4ISwitchIn4, "StdSwitch");
        }

        protected override double OnGetConsumption()
        {
            // 1.1 is the only consumption figure in this file that is not 3.2.
            return 1.1;
        }

        protected override double OnGetMinBusVoltage()
        {
            // All eleven classes in this file return 4.5, each from its own copy of the literal,
            // so changing it for all of them means editing eleven methods.
            return 4.5;
        }
    }

    /// <summary>
    /// First of the ten relay variants: four switch inputs plus two outputs. Every enum member it
    /// uses carries the prefix SBB4I2O230, which ties it to this part number.
    /// </summary>
    internal class PNSBB4I2O230 : BaseSmart
    {
        public static PNSBB4I2O230 GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I2O230(id, temp);
        }

        public PNSBB4I2O230(int? id, bool? temp)
            : base(id, temp) { }

        protected override void OnInitModule()
        {
            // This string, the property enum member and each signal enum member must all name the
            // same model. A class copied from a sibling that misses one of them would create that
            // sibling's signals under this part number.
            PartNumber = "SBB4I2O230";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I2O230, "StatusSmartDevice", "ReleTimeout");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Seven signals in the pattern the relay variants share: status with no tag, four
            // StdSwitch inputs, then two tagged outputs.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230Status);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230SwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230SwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230SwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230SwitchIn4, "StdSwitch");
            // Both outputs carry the same tag; only the Out1 and Out2 enum members tell them
            // apart.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230DigOutReleOut1, "StdRele");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230DigOutReleOut2, "StdRele");
        }

        protected override double OnGetConsumption()
        {
            // Each relay variant holds its own copy of 3.2, so changing the figure for all of them
            // means editing ten methods.
            return 3.2;
        }

        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Matches PNSBB4I2O230 in every returned value and tag. Only the part number and the enum
    /// members, all prefixed SBB4I2O230B, differ.
    /// </summary>
    internal class PNSBB4I2O230B : BaseSmart
    {
        public static PNSBB4I2O230B GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I2O230B(id, temp);
        }

        public PNSBB4I2O230B(int? id, bool? temp)
            : base(id, temp) { }

        protected override void OnInitModule()
        {
            PartNumber = "SBB4I2O230B";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // Same two strings as the other relay variants; only the enum member changes.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I2O230B, "StatusSmartDevice", "ReleTimeout");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230BStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230BSwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230BSwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230BSwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230BSwitchIn4, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230BDigOutReleOut1, "StdRele");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230BDigOutReleOut2, "StdRele");
        }

        protected override double OnGetConsumption()
        {
            return 3.2;
        }

        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Another copy of the 230 layout, keyed by SBB4I2O230T. Its relay outputs still use StdRele,
    /// unlike the T6TB models.
    /// </summary>
    internal class PNSBB4I2O230T : BaseSmart
    {
        public static PNSBB4I2O230T GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I2O230T(id, temp);
        }

        public PNSBB4I2O230T(int? id, bool? temp)
            : base(id, temp) { }

        protected override void OnInitModule()
        {
            PartNumber = "SBB4I2O230T";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I2O230T, "StatusSmartDevice", "ReleTimeout");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230TStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230TSwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230TSwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230TSwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230TSwitchIn4, "StdSwitch");
            // The T6TB models replace this StdRele tag with SbbRele on the same two outputs.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230TDigOutReleOut1, "StdRele");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230TDigOutReleOut2, "StdRele");
        }

        protected override double OnGetConsumption()
        {
            return 3.2;
        }

        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Same layout and figures as the other 230 relay variants, keyed by SBB4I2O230T6. Only the TB
    /// model after it changes the relay tag.
    /// </summary>
    internal class PNSBB4I2O230T6 : BaseSmart
    {
        public static PNSBB4I2O230T6 GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I2O230T6(id, temp);
        }

        public PNSBB4I2O230T6(int? id, bool? temp)
            : base(id, temp) { }

        protected override void OnInitModule()
        {
            PartNumber = "SBB4I2O230T6";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I2O230T6, "StatusSmartDevice", "ReleTimeout");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6Status);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6SwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6SwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6SwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6SwitchIn4, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6DigOutReleOut1, "StdRele");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6DigOutReleOut2, "StdRele");
        }

        protected override double OnGetConsumption()
        {
            return 3.2;
        }

        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// One of the two models whose relay outputs use SbbRele. Everything else, including 3.2 and
    /// 4.5, matches the other relay variants.
    /// </summary>
    internal class PNSBB4I2O230T6TB : BaseSmart
    {
        public static PNSBB4I2O230T6TB GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I2O230T6TB(id, temp);
        }

        public PNSBB4I2O230T6TB(int? id, bool? temp)
            : base(id, temp) { }

        protected override void OnInitModule()
        {
            PartNumber = "SBB4I2O230T6TB";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I2O230T6TB, "StatusSmartDevice", "ReleTimeout");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6TBStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6TBSwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6TBSwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6TBSwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6TBSwitchIn4, "StdSwitch");
            // Apart from the names, SbbRele in place of StdRele is the only difference from
            // PNSBB4I2O230T6.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6TBDigOutReleOut1, "SbbRele");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O230T6TBDigOutReleOut2, "SbbRele");
        }

        protected override double OnGetConsumption()
        {
            return 3.2;
        }

        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Counterpart of PNSBB4I2O230, keyed by SBB4I2O24: the same seven signals, strings and
    /// figures.
    /// </summary>
    internal class PNSBB4I2O24 : BaseSmart
    {
        public static PNSBB4I2O24 GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I2O24(id, temp);
        }

        public PNSBB4I2O24(int? id, bool? temp)
            : base(id, temp) { }

        protected override void OnInitModule()
        {
            // Part number with no suffix. The B, T, T6 and T6TB classes below repeat this one with
            // only the names changed, except for the relay tag in T6TB.
            PartNumber = "SBB4I2O24";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I2O24, "StatusSmartDevice", "ReleTimeout");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            // Status again comes first and without a tag, as in every class in this file.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24Status);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24SwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24SwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24SwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24SwitchIn4, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24DigOutReleOut1, "StdRele");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24DigOutReleOut2, "StdRele");
        }

        protected override double OnGetConsumption()
        {
            return 3.2;
        }

        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Keyed by SBB4I2O24B; every value and tag is identical to PNSBB4I2O24.
    /// </summary>
    internal class PNSBB4I2O24B : BaseSmart
    {
        public static PNSBB4I2O24B GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I2O24B(id, temp);
        }

        public PNSBB4I2O24B(int? id, bool? temp)
            : base(id, temp) { }

        protected override void OnInitModule()
        {
            PartNumber = "SBB4I2O24B";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I2O24B, "StatusSmartDevice", "ReleTimeout");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24BStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24BSwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24BSwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24BSwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24BSwitchIn4, "StdSwitch");
            // Outputs stay on StdRele here.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24BDigOutReleOut1, "StdRele");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24BDigOutReleOut2, "StdRele");
        }

        protected override double OnGetConsumption()
        {
            return 3.2;
        }

        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Keyed by SBB4I2O24T; outputs stay on StdRele, as in the 230 T model.
    /// </summary>
    internal class PNSBB4I2O24T : BaseSmart
    {
        public static PNSBB4I2O24T GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I2O24T(id, temp);
        }

        public PNSBB4I2O24T(int? id, bool? temp)
            : base(id, temp) { }

        protected override void OnInitModule()
        {
            PartNumber = "SBB4I2O24T";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I2O24T, "StatusSmartDevice", "ReleTimeout");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24TStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24TSwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24TSwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24TSwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24TSwitchIn4, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24TDigOutReleOut1, "StdRele");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24TDigOutReleOut2, "StdRele");
        }

        protected override double OnGetConsumption()
        {
            return 3.2;
        }

        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Keyed by SBB4I2O24T6; it is the last 24 model on StdRele before the TB variant.
    /// </summary>
    internal class PNSBB4I2O24T6 : BaseSmart
    {
        public static PNSBB4I2O24T6 GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I2O24T6(id, temp);
        }

        public PNSBB4I2O24T6(int? id, bool? temp)
            : base(id, temp) { }

        protected override void OnInitModule()
        {
            PartNumber = "SBB4I2O24T6";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I2O24T6, "StatusSmartDevice", "ReleTimeout");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6Status);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6SwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6SwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6SwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6SwitchIn4, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6DigOutReleOut1, "StdRele");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6DigOutReleOut2, "StdRele");
        }

        protected override double OnGetConsumption()
        {
            return 3.2;
        }

        protected override double OnGetMinBusVoltage()
        {
            return 4.5;
        }
    }

    /// <summary>
    /// Last class in the file and the counterpart of PNSBB4I2O230T6TB, keyed by SBB4I2O24T6TB.
    /// </summary>
    internal class PNSBB4I2O24T6TB : BaseSmart
    {
        public static PNSBB4I2O24T6TB GetInstance(int? id, bool? temp)
        {
            return new PNSBB4I2O24T6TB(id, temp);
        }

        public PNSBB4I2O24T6TB(int? id, bool? temp)
            : base(id, temp) { }

        protected override void OnInitModule()
        {
            PartNumber = "SBB4I2O24T6TB";
            Family = ElementFamilies.Module__DecentralUnits;
            NetFamily = NetworkFamilies.SmartDupline;
        }

        protected override void OnInitProperties()
        {
            // Still ReleTimeout although its outputs use a different tag, so this property string
            // is the same as in the StdRele models.
            ModuleHelper.CreateModuleProperties(this, ObjectTypes.ObjEnum.SBB4I2O24T6TB, "StatusSmartDevice", "ReleTimeout");
        }

        protected override void OnInitGroupAndSignals(bool? temp)
        {
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6TBStatus);
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6TBSwitchIn1, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6TBSwitchIn2, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6TBSwitchIn3, "StdSwitch");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6TBSwitchIn4, "StdSwitch");
            // Unlike the other relay variants (the 230 V TB model aside), this model gives its outputs the dedicated relay
            // behaviour rather than the standard one, so changes to standard relay handling do not
            // reach it.
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6TBDigOutReleOut1, "SbbRele");
            ModuleHelper.CreateModuleSignal(this, temp, ObjectTypes.ObjEnum.SBB4I2O24T6TBDigOutReleOut2, "SbbRele");
        }

        protected override double OnGetConsumption()
        {
            // Equal to every other relay variant; the relay tag does not change this figure.
            return 3.2;
        }

        protected override double OnGetMinBusVoltage()
        {
            // Same 4.5 as all eleven classes, so the TB relay tag has no effect on the bus voltage
            // figure.
            return 4.5;
        }
    }
}
