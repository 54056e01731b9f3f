
/*
 * Builds the toolbox object-type entries for DALI-2 items: single control gear, gear groups, bus
 * devices and device instances. The signal methods each fetch a template signal by variable name
 * through ObjectTypeManager.Instance. They then overwrite its signal properties (class, variable
 * name and index, modality, value range, icon or work mode) and attach it to a new ObjectTypeInfo
 * with AddToModuleSignalObject. GetGear, GetGearGroup and GetDevice return plain catalogue entries
 * carrying only part number, icon and display text. All methods are static and the class keeps no
 * fields, so calls need no particular order.
 */
namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    /// <summary>
    /// Retrieves all dali items for the toolbox.
    /// </summary>
    public static class ObjDali2
    {
        /// <summary>
        ///  Releaves the signal for dimming a single Dali gear/driver
        /// </summary>
        public static ObjectTypeInfo GetDali2GearSignal()
        {
            // The first gear signal uses the plain "DimmerDali2" modality, DirectArcPower as its
            // class, no variable index and a value range of 0 to 255.
            ObjectSignalInfo signalInfo1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("ControlGear");
            signalInfo1.sigProp.SigClass = (int)DALI2ExtendedLowLevelClass.DirectArcPower;
            signalInfo1.sigProp.SignalVarName = "ControlGear";
            signalInfo1.sigProp.SignalVarIndex = string.Empty;
            signalInfo1.sigProp.Modality = "DimmerDali2";
            signalInfo1.sigProp.LabelUnit = string.Empty;
            signalInfo1.sigProp.ValueMin = 0;
            signalInfo1.sigProp.ValueMax = 255;
            signalInfo1.sigProp.Icon = "Signals/Dali/ControlGear.svg";
            // The second gear signal keeps the same class and variable name but uses the
            // "DimmerDali2Tc" modality and the Type 8 gear icon.
            ObjectSignalInfo signalInfo2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("ControlGear");
            signalInfo2.sigProp.SigClass = (int)DALI2ExtendedLowLevelClass.DirectArcPower;
            signalInfo2.sigProp.SignalVarName = "ControlGear";
            signalInfo2.sigProp.SignalVarIndex = string.Empty;
            signalInfo2.sigProp.Modality = "DimmerDali2Tc";
            signalInfo1.sigProp.LabelUnit = string.Empty;
            signalInfo1.sigProp.ValueMin = 0;
            signalInfo1.sigProp.ValueMax = 255;
            signalInfo2.sigProp.Icon = "Signals/Dali/ControlGearType8.svg";
            // The provider type is fixed to GwDali2Gear with ordinal 0, so every call describes
            // the same type however often it is made.
            ObjectTypeInfo info = new ObjectTypeInfo(ObjectTypes.ObjEnum.GwDali2Gear, 0, "Dali2Gear");
            info.AddToModuleSignalObject(signalInfo1);
            info.AddToModuleSignalObject(signalInfo2);
            return info;
        }

        /// <summary>
        /// Releaves the signal for dimming a group of Dali gears/drivers
        /// </summary>
        public static ObjectTypeInfo GetDali2GearGroupSignal(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex)
        {
            // Unlike the single-gear case, the caller supplies the variable index, provider type
            // and ordinal. This lets each group entry point at its own group signal.
            ObjectSignalInfo signalInfo1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("DaliGroup");
            signalInfo1.sigProp.SigClass = (int)DALI2ExtendedLowLevelClass.GroupDirectArcPower;
            signalInfo1.sigProp.SignalVarName = "DaliGroup";
            signalInfo1.sigProp.SignalVarIndex = varIndex;
            signalInfo1.sigProp.Modality = "DimmerDali2";
            signalInfo1.sigProp.LabelUnit = string.Empty;
            signalInfo1.sigProp.ValueMin = 0;
            signalInfo1.sigProp.ValueMax = 0;
            signalInfo1.sigProp.Icon = "Signals/Dali/DaliGroup.svg";

            // The second group signal is fetched from the "DaliGroup" template but renamed to
            // "Dimmer" with the fixed index "01". Its value therefore does not follow the varIndex
            // argument.
            ObjectSignalInfo signalInfo2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("DaliGroup");
            signalInfo2.sigProp.SigClass = (int)DALI2ExtendedLowLevelClass.GroupDirectArcPower;
            signalInfo2.sigProp.SignalVarName = "Dimmer";
            signalInfo2.sigProp.SignalVarIndex = "01";
            signalInfo2.sigProp.Modality = "DimmerDali2Tc";
            signalInfo2.sigProp.LabelUnit = string.Empty;
            signalInfo2.sigProp.ValueMin = 0;
            signalInfo2.sigProp.ValueMax = 0;
            signalInfo2.sigProp.Icon = "Signals/Dali/DaliGroupT8.svg";
            // The caller's providerObj and ordinal go straight into the type, so the same method
            // can describe groups under different providers.
            ObjectTypeInfo info = new ObjectTypeInfo(providerObj, ordinal, "Dali2GearGroup");
            info.AddToModuleSignalObject(signalInfo1);
            info.AddToModuleSignalObject(signalInfo2);
            return info;
        }

        /// <summary>
        /// Gets Dali2 control gear
        /// </summary>
        public static ObjectTypeInfo GetGear()
        {
            // GetGear and GetDevice both build a GwDali2 type with ordinal 0 and an empty name.
            // The object initializer then sets part number, icon and texts, which are the only
            // fields that tell the two entries apart.
            ObjectTypeInfo info = new ObjectTypeInfo(ObjectTypes.ObjEnum.GwDali2, 0, "") { PartNumber = "Dali2Gear", IconPath = "Signals/Dali/ControlGear.svg", DefaultName = "Control gear", Description = "Control gear" };
            return info;
        }

        /// <summary>
        /// Gets Dali2 gear group
        /// </summary>
        public static ObjectTypeInfo GetGearGroup()
        {
            // The parameterless constructor is used here, so provider type and ordinal keep
            // whatever defaults that constructor sets. Only the "GROUPSIGNAL" part number, icon
            // and texts identify the entry.
            ObjectTypeInfo info = new ObjectTypeInfo() { PartNumber = "GROUPSIGNAL", IconPath = "Signals/Dali/DaliGroup.svg", DefaultName = "Group control gears", Description = "Group control gears" };
            return info;
        }

        /// <summary>
        /// Gets Dali2 bus device
        /// </summary>
        public static ObjectTypeInfo GetDevice()
        {
            ObjectTypeInfo info = new ObjectTypeInfo(ObjectTypes.ObjEnum.GwDali2, 0, "") { PartNumber = "Dali2Dev", IconPath = "Signals/Dali/ControlDevice.svg", DefaultName = "Dali device", Description = "Dali device" };
            return info;
        }

        /// <summary>
        /// Gets Dali2 device instance
        /// </summary>
        public static ObjectTypeInfo GetInstance(int index, string varIndex)
        {
            // The null-forgiving operator only silences the compiler's nullable warning. If the
            // lookup returns null, the next line throws a NullReferenceException.
            ObjectSignalInfo signalInfo1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("InstanceBase")!;
            signalInfo1.sigProp.SigClass = (int)DALI2ExtendedLowLevelClass.Base;
            signalInfo1.sigProp.SignalVarName = "InstanceBase";
            signalInfo1.sigProp.SignalVarIndex = varIndex;
            // All five instance signals share SigClass Base and the caller's varIndex, and
            // WorkMode is what tells them apart. For example, GetInstance(2, "03") yields five
            // signals indexed "03", one per mode, under a GwDali2Device type with ordinal 2.
            signalInfo1.sigProp.WorkMode = (int)DALI2InstanceMode.Undefined;

            ObjectSignalInfo signalInfo2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("InstancePushButton")!;
            signalInfo2.sigProp.SigClass = (int)DALI2ExtendedLowLevelClass.Base;
            signalInfo2.sigProp.SignalVarName = "InstancePushButton";
            signalInfo2.sigProp.SignalVarIndex = varIndex;
            signalInfo2.sigProp.WorkMode = (int)DALI2InstanceMode.PushButton;

            ObjectSignalInfo signalInfo3 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("InstanceAnalogInput")!;
            signalInfo3.sigProp.SigClass = (int)DALI2ExtendedLowLevelClass.Base;
            signalInfo3.sigProp.SignalVarName = "InstanceAnalogInput";
            signalInfo3.sigProp.SignalVarIndex = varIndex;
            signalInfo3.sigProp.WorkMode = (int)DALI2InstanceMode.AnalogInput;

            ObjectSignalInfo signalInfo4 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("InstancePir")!;
            signalInfo4.sigProp.SigClass = (int)DALI2ExtendedLowLevelClass.Base;
            signalInfo4.sigProp.SignalVarName = "InstancePir";
            signalInfo4.sigProp.SignalVarIndex = varIndex;
            signalInfo4.sigProp.WorkMode = (int)DALI2InstanceMode.Pir;

            ObjectSignalInfo signalInfo5 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("InstanceLux")!;
            signalInfo5.sigProp.SigClass = (int)DALI2ExtendedLowLevelClass.Base;
            signalInfo5.sigProp.SignalVarName = "InstanceLux";
            signalInfo5.sigProp.SignalVarIndex = varIndex;
            signalInfo5.sigProp.WorkMode = (int)DALI2InstanceMode.Illuminance;

            // The index parameter becomes the type's ordinal, while varIndex goes only into the
            // signals.
            ObjectTypeInfo info = new ObjectTypeInfo(ObjectTypes.ObjEnum.GwDali2Device, index, "Dali2Instance");
            info.AddToModuleSignalObject(signalInfo1);
            info.AddToModuleSignalObject(signalInfo2);
            info.AddToModuleSignalObject(signalInfo3);
            info.AddToModuleSignalObject(signalInfo4);
            info.AddToModuleSignalObject(signalInfo5);
            // This is the only method in the class that sets CanChangeSignalTag1, marking instance
            // entries as the ones whose first signal tag may be changed.
            info.CanChangeSignalTag1 = true;
            return info;
        }
    }
}
