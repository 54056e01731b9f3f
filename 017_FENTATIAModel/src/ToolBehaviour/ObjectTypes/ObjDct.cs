/*
 * Builds the descriptors that the model uses for one family of objects and their signals.
 * Parameterless methods return fixed module, converter and group descriptors with a part number,
 * icon path and names, and they attach no signals. The other factories share one path. Each asks
 * ObjectTypeManager.Instance for an ObjectSignalInfo by variable name and sets its class, variable
 * name and a type or index on that object. It is then wrapped in a new ObjectTypeInfo built from
 * the caller's provider object and identifier, and the result is returned. The public constants
 * give per-quantity default bounds, resolution and invalid-value action, and no method here reads
 * them.
 */
using System;
using FENTATIA.Common;
using static FENTATIA.Common.Resolution;
using static FENTATIA.Common.WhenInvalidAction;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    /// <summary>
    /// Stateless catalog: its members are constants or static methods, and each call builds a new
    /// ObjectTypeInfo. The ObjectSignalInfo objects come from the ObjectTypeManager singleton, so
    /// what they start with before the overrides below depends on that manager.
    /// </summary>
    public static class ObjDct
    {
        /// <summary>
        /// Voltage defaults span 0 to 99999 with ResolutionEnum.Dp2. No code in this class compares
        /// a value against these bounds.
        /// </summary>
        public const double DctVarDefVoltMin = 0;
        public const double DctVarDefVoltMax = 99999;
        public const ResolutionEnum DctVarDefVoltResolution = ResolutionEnum.Dp2;
        /// <summary>
        /// These default actions are Default (the invalid value is not written), while every factory below sets
        /// LastValid directly on the signal. Changing a constant here does not
        /// change what the factories produce.
        /// </summary>
        public const WhenInvalidActions DctVarDefVoltWhenInvalid = WhenInvalidActions.Default;        
        
        /// <summary>
        /// Current defaults span 0 to 9999, an upper bound one digit shorter than voltage's 99999,
        /// and use Dp3 where voltage uses Dp2.
        /// </summary>
        public const double DctVarDefCurrentMin = 0;
        public const double DctVarDefCurrentMax = 9999;
        public const ResolutionEnum DctVarDefCurrentResolution = ResolutionEnum.Dp3;
        public const WhenInvalidActions DctVarDefCurrentWhenInvalid = WhenInvalidActions.Default;

        /// <summary>
        /// Power is the only quantity whose default range is symmetric about zero at full width,
        /// -999999999 to 999999999, so negative readings fall inside it.
        /// </summary>
        public const double DctVarDefPowerMin = -999999999;
        public const double DctVarDefPowerMax = 999999999;
        public const ResolutionEnum DctVarDefPowerResolution = ResolutionEnum.Dp3;
        public const WhenInvalidActions DctVarDefPowerWhenInvalid = WhenInvalidActions.Default;

        /// <summary>
        /// Power factor defaults are bounded to -1 and 1, the narrowest range here apart from Seq,
        /// which uses the same bounds.
        /// </summary>
        public const double DctVarDefPFMin = -1;
        public const double DctVarDefPFMax = 1;
        public const ResolutionEnum DctVarDefPFResolution = ResolutionEnum.Dp2;
        public const WhenInvalidActions DctVarDefPFWhenInvalid = WhenInvalidActions.Default;

        /// <summary>
        /// Frequency defaults share current's 0 to 9999 bounds but use Dp2 where current uses Dp3.
        /// </summary>
        public const double DctVarDefHzMin = 0;
        public const double DctVarDefHzMax = 9999;
        public const ResolutionEnum DctVarDefHzResolution = ResolutionEnum.Dp2;
        public const WhenInvalidActions DctVarDefHzWhenInvalid = WhenInvalidActions.Default;

        /// <summary>
        /// THD has the smallest upper bound, 999, of the groups whose minimum is 0.
        /// </summary>
        public const double DctVarDefThdMin = 0;
        public const double DctVarDefThdMax = 999;
        public const ResolutionEnum DctVarDefThdResolution = ResolutionEnum.Dp2;
        public const WhenInvalidActions DctVarDefThdWhenInvalid = WhenInvalidActions.Default;

        /// <summary>
        /// Energy totalizer defaults start at 0, so a negative energy total falls outside this
        /// default range. They use Dp1.
        /// </summary>
        public const double DctVarDefTotalizerEnergyMin = 0;
        public const double DctVarDefTotalizerEnergyMax = 999999999;
        public const ResolutionEnum DctVarDefTotalizerEnergyResolution = ResolutionEnum.Dp1;
        public const WhenInvalidActions DctVarDefTotalizerEnergyWhenInvalid = WhenInvalidActions.Default;

        /// <summary>
        /// The hour totalizer has the same 0 to 999999999 bounds as the energy totalizer, but its
        /// resolution is Dp2 rather than Dp1.
        /// </summary>
        public const double DctVarDefTotalizerHourMin = 0;
        public const double DctVarDefTotalizerHourMax = 999999999;
        public const ResolutionEnum DctVarDefTotalizerHourResolution = ResolutionEnum.Dp2;
        public const WhenInvalidActions DctVarDefTotalizerHourWhenInvalid = WhenInvalidActions.Default;

        /// <summary>
        /// Generic counter defaults match the energy totalizer exactly: same bounds, Dp1 resolution
        /// and Default action.
        /// </summary>
        public const double DctVarDefGenericCounterMin = 0;
        public const double DctVarDefGenericCounterMax = 999999999;
        public const ResolutionEnum DctVarDefGenericCounterResolution = ResolutionEnum.Dp1;
        public const WhenInvalidActions DctVarDefGenericCounterWhenInvalid = WhenInvalidActions.Default;

        /// <summary>
        /// Seq has the same -1 to 1 bounds as PF but uses ResolutionEnum.Dp0 instead of Dp2.
        /// </summary>
        public const double DctVarDefSeqMin = -1;
        public const double DctVarDefSeqMax = 1;
        public const ResolutionEnum DctVarDefSeqResolution = ResolutionEnum.Dp0;
        public const WhenInvalidActions DctVarDefSeqWhenInvalid = WhenInvalidActions.Default;

        /// <summary>
        /// Returns a new descriptor filled only through the object initializer. Unlike the
        /// factories that take a provider object, it attaches no signal, so the result's signal set
        /// is whatever ObjectTypeInfo starts with.
        /// </summary>
        public static ObjectTypeInfo GetModuleLora()
        {
            return new ObjectTypeInfo() { PartNumber = "UWPA", IconPath = "Modules/Lora/UWPAM1US1L1X.svg", DefaultName = "Lora adapter module", Description = "Lora adapter module" };
        }
        /// <summary>
        /// PartNumber is the key that sets this descriptor apart. DefaultName and Description carry
        /// the same text, so editing one without the other makes them diverge.
        /// </summary>
        public static ObjectTypeInfo GetModuleTcp()
        {
            return new ObjectTypeInfo() { PartNumber = "DCTMODULETCP", IconPath = "Signals/Pushbutton/Pushbutton1.svg", DefaultName = "Modbus TCP/IP module", Description = "Modbus TCP/IP module" };
        }
        /// <summary>
        /// Same shape as GetModuleTcp, with its own PartNumber and icon. Each call returns a
        /// separate instance, so a caller may modify the result without affecting later calls.
        /// </summary>
        public static ObjectTypeInfo GetModuleRtu()
        {
            return new ObjectTypeInfo() { PartNumber = "DCTMODULERTU", IconPath = "Signals/Pushbutton/Pushbutton2.svg", DefaultName = "Modbus RTU module", Description = "Modbus RTU module" };
        }
        /// <summary>
        /// Shares its IconPath with GetConverterOverTcp, so the two converters can be told apart
        /// only by PartNumber and names.
        /// </summary>
        public static ObjectTypeInfo GetConverterTcp()
        {
            return new ObjectTypeInfo() { PartNumber = "DCTCONVERTERTCP", IconPath = "Modules/Dct/TcpIpConverter.svg", DefaultName = "Modbus converter tcp", Description = "Modbus converter tcp" };
        }
        /// <summary>
        /// Differs from GetConverterTcp only in PartNumber, DefaultName and Description. Its icon
        /// is the same file.
        /// </summary>
        public static ObjectTypeInfo GetConverterOverTcp()
        {
            return new ObjectTypeInfo() { PartNumber = "DCTCONVERTEROVERTCP", IconPath = "Modules/Dct/TcpIpConverter.svg", DefaultName = "Modbus converter over tcp", Description = "Modbus converter over tcp" };
        }
        /// <summary>
        /// Uses PartNumber "GROUPSIGNAL", the same as GetGroupLoad. Code that tells the groups
        /// apart must therefore look at the icon or names, not at PartNumber.
        /// </summary>
        public static ObjectTypeInfo GetGroupDiagnostic()
        {
            return new ObjectTypeInfo() { PartNumber = "GROUPSIGNAL", IconPath = "Groups/Diagnostic.svg", DefaultName = "Diagnostic group", Description = "Diagnostic group" };
        }
        /// <summary>
        /// Same PartNumber as GetGroupDiagnostic. Only IconPath, DefaultName and Description
        /// distinguish this group descriptor.
        /// </summary>
        public static ObjectTypeInfo GetGroupLoad()
        {
            return new ObjectTypeInfo() { PartNumber = "GROUPSIGNAL", IconPath = "Groups/Load.svg", DefaultName = "Signal group", Description = "Signal group" };
        }
        /// <summary>
        /// Template for the single-signal analog factories that follow. The steps are: look up a
        /// signal by varName, mark it Analog, copy varName and varType onto it, set LastValid, then
        /// wrap it in a new ObjectTypeInfo for providerObj and ide. For example, GetDctV(p, "a",
        /// "b", "c") looks up "a" and leaves SignalVarName "a" and SignalVarType "b" on the signal,
        /// attached to an ObjectTypeInfo built with p, -1 and "c".
        /// </summary>
        public static ObjectTypeInfo GetDctV(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            // The lookup result is modified in place on the following lines. If the lookup returns
            // null, the first property access throws a NullReferenceException.
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;            
            // This overrides the class-level Default with LastValid for
            // this signal.
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            // Passes -1 as the second constructor argument. The two-signal button and fast-I/O
            // factories further down pass their caller's ordinal there instead.
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            // The signal is fully configured before it is attached. Whatever
            // AddToModuleSignalObject reads from it at that moment already holds the analog class,
            // name, type and LastValid.
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. The quantity produced is decided only by varName and by what the
        /// manager returns for it, not by this method's name.
        /// </summary>
        public static ObjectTypeInfo GetDctA(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. Passing a varName the manager maps to another quantity yields that
        /// quantity despite the method name.
        /// </summary>
        public static ObjectTypeInfo GetDctAn(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same steps as GetDctV: lookup, Analog class, name and type, LastValid, then one attached
        /// signal with -1 as the second constructor argument.
        /// </summary>
        public static ObjectTypeInfo GetDctAlsys(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. No range check against the power constants above happens here,
        /// whatever value varType carries.
        /// </summary>
        public static ObjectTypeInfo GetDctkW(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV, including the -1 second argument and no CanChangeSignalTag1
        /// assignment, so that flag keeps the ObjectTypeInfo default.
        /// </summary>
        public static ObjectTypeInfo GetDctkWsys(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. Both varName and varType are stored as given, without validation
        /// or trimming.
        /// </summary>
        public static ObjectTypeInfo GetDctkVA(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV: a single Analog signal named varName, typed varType, with
        /// LastValid.
        /// </summary>
        public static ObjectTypeInfo GetDctkvar(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. The returned ObjectTypeInfo holds exactly one signal added by this
        /// method.
        /// </summary>
        public static ObjectTypeInfo GetDctkvarsys(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. The PF bounds of -1 and 1 declared above are not applied here.
        /// </summary>
        public static ObjectTypeInfo GetDctPF(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. The class is set to Analog like the others, not to an enum class.
        /// </summary>
        public static ObjectTypeInfo GetDctPSeq(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. The frequency constants above are not read; only the manager's
        /// ObjectSignalInfo and the overrides below shape the result.
        /// </summary>
        public static ObjectTypeInfo GetDctHz(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. Changing the THD constants has no effect on what this method
        /// returns.
        /// </summary>
        public static ObjectTypeInfo GetDctTHD(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV: lookup by varName, four property overrides, then attach to a new
        /// ObjectTypeInfo.
        /// </summary>
        public static ObjectTypeInfo GetDctkWhlx(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. SignalVarType is set from varType, in contrast to GetDctCounter,
        /// which sets SignalVarIndex.
        /// </summary>
        public static ObjectTypeInfo GetDctAh(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. A repeated call with identical arguments creates another
        /// ObjectTypeInfo and again asks the manager for the signal.
        /// </summary>
        public static ObjectTypeInfo GetDctAhn(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. The WhenInvalid override replaces whatever action the manager's
        /// signal carried.
        /// </summary>
        public static ObjectTypeInfo GetDctkWhacpar(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV, with one Analog signal and -1 as the second constructor argument.
        /// </summary>
        public static ObjectTypeInfo GetDctkWhacnpar(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. The ordering rule from GetDctV applies: all overrides are set
        /// before the attach call.
        /// </summary>
        public static ObjectTypeInfo GetDctAhpar(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. Only varName selects which signal template the manager supplies.
        /// </summary>
        public static ObjectTypeInfo GetDctAhnpar(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. Energy totalizer constants are not consulted here.
        /// </summary>
        public static ObjectTypeInfo GetDctkWhac(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV: one Analog signal, name and type copied, LastValid on invalid.
        /// </summary>
        public static ObjectTypeInfo GetDctkWhacn(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. CanChangeSignalTag1 is left unset, unlike in the input and output
        /// factories below.
        /// </summary>
        public static ObjectTypeInfo GetDctkVAsys(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV, returning a new ObjectTypeInfo that wraps a single configured
        /// signal.
        /// </summary>
        public static ObjectTypeInfo GetDctkVAh(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. varType is stored unchanged on SignalVarType.
        /// </summary>
        public static ObjectTypeInfo GetDctkvarh(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. Every argument is forwarded unchanged, either to the lookup, the
        /// signal or the ObjectTypeInfo constructor.
        /// </summary>
        public static ObjectTypeInfo GetDctkvarhlx(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same steps as GetDctV, with two differences. The third argument is an index written to
        /// SignalVarIndex, and SignalVarType is not touched. The descriptor also sets
        /// CanChangeSignalTag1 to true. For example, GetDctCounter(p, "a", "3", "c") leaves
        /// SignalVarName "a" and SignalVarIndex "3".
        /// </summary>
        public static ObjectTypeInfo GetDctCounter(ObjectTypes.ObjEnum providerObj, string varName, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            // CanChangeSignalTag1 is set in the initializer, so it already holds true before the
            // signal is attached on the next line.
            var typei = new ObjectTypeInfo(providerObj, -1, ide) { CanChangeSignalTag1 = true };
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. Although an hour totalizer constant group exists above, this
        /// method takes a type, not an index like GetDctCounter.
        /// </summary>
        public static ObjectTypeInfo GetDctHour(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV, producing one Analog signal with LastValid.
        /// </summary>
        public static ObjectTypeInfo GetDctWdmd(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. Nothing distinguishes it from GetDctWdmd except the method name.
        /// </summary>
        public static ObjectTypeInfo GetDctVardmd(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. The returned object's second constructor argument is always -1,
        /// whatever the caller passes.
        /// </summary>
        public static ObjectTypeInfo GetDctVAdmd(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. Although the name differs from GetDctA, the code path is the same,
        /// so only varName separates the two.
        /// </summary>
        public static ObjectTypeInfo GetDctAdc(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. The voltage constants above are not applied to this signal.
        /// </summary>
        public static ObjectTypeInfo GetDctVdc(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV: lookup, configure, wrap and return.
        /// </summary>
        public static ObjectTypeInfo GetDctkWdc(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. One call yields one signal, and its invalid-value action is set to
        /// LastValid.
        /// </summary>
        public static ObjectTypeInfo GetDctkWhdc(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV. All configuration is on the signal; the ObjectTypeInfo receives
        /// only providerObj, -1 and ide.
        /// </summary>
        public static ObjectTypeInfo GetDctkWhpardc(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctV, the last of the single-signal analog factories that take a
        /// varType.
        /// </summary>
        public static ObjectTypeInfo GetDctkWhnpardc(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarType = varType;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide);
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }

        /// <summary>
        /// Same body as GetDctCounter: an Analog signal addressed by varIndex rather than by type,
        /// with CanChangeSignalTag1 true.
        /// </summary>
        public static ObjectTypeInfo GetDctInVar(ObjectTypes.ObjEnum providerObj, string varName, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
            osiV1.sigProp.SigClass = SigClass.Analog;
            osiV1.sigProp.SignalVarName = varName;
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide) { CanChangeSignalTag1 = true };
            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }

        /// <summary>
        /// The variable name is fixed to "Switch" and the class to Digital, and the caller supplies
        /// only the index. The literal appears twice, once for the lookup and once for
        /// SignalVarName, so both must change together or the stored name will differ from the
        /// template used.
        /// </summary>
        public static ObjectTypeInfo GetDctInDig(ObjectTypes.ObjEnum providerObj, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Switch");
            osiV1.sigProp.SigClass = SigClass.Digital;
            osiV1.sigProp.SignalVarName = "Switch";
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide) { CanChangeSignalTag1 = true };

            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }

        /// <summary>
        /// Builds one descriptor holding two ButtonIn signals, "Push" and "Switch", that share the
        /// same varIndex. Each gets its own icon path and RequireFastInput false. WhenInvalid is
        /// not assigned on either, so both keep whatever action the manager's templates carry. The
        /// caller's ordinal is passed to the constructor in place of -1.
        /// </summary>
        public static ObjectTypeInfo GetDugInDig(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Push");
            osiV1.sigProp.SigClass = SigClass.ButtonIn;
            osiV1.sigProp.SignalVarName = "Push";
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.sigProp.Icon = "Signals/Input/InputButton.svg";
            osiV1.RequireFastInput = false;

            // The second lookup uses a different name, so it is a separate call to the manager and
            // is configured independently of osiV1.
            ObjectSignalInfo osiV2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Switch");
            osiV2.sigProp.SigClass = SigClass.ButtonIn;
            osiV2.sigProp.SignalVarName = "Switch";
            osiV2.sigProp.SignalVarIndex = varIndex;
            osiV2.sigProp.Icon = "Signals/Input/InputSwitch.svg";
            osiV2.RequireFastInput = false;

            var typei = new ObjectTypeInfo(providerObj, ordinal, ide) { CanChangeSignalTag1 = true };

            // Signals are attached in a fixed order, "Push" first and then "Switch". Code that
            // reads the attached signals by position relies on this order.
            typei.AddToModuleSignalObject(osiV1);
            typei.AddToModuleSignalObject(osiV2);
            return typei;
        }

        /// <summary>
        /// A single DigitalOut signal fixed to the name "OutDig", addressed by varIndex, with
        /// LastValid and CanChangeSignalTag1 true.
        /// </summary>
        public static ObjectTypeInfo GetDctOutDig(ObjectTypes.ObjEnum providerObj, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("OutDig");
            osiV1.sigProp.SigClass = SigClass.DigitalOut;
            osiV1.sigProp.SignalVarName = "OutDig";
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide) { CanChangeSignalTag1 = true };

            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }

        /// <summary>
        /// Like GetDctOutDig, but the fixed name is "AnaOut" and the class is AnalogOut. Only the
        /// index varies between calls.
        /// </summary>
        public static ObjectTypeInfo GetDctOutVar(ObjectTypes.ObjEnum providerObj, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("AnaOut");
            osiV1.sigProp.SigClass = SigClass.AnalogOut;
            osiV1.sigProp.SignalVarName = "AnaOut";
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide) { CanChangeSignalTag1 = true };

            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Same body as GetDctOutDig: the same "OutDig" name, DigitalOut class, LastValid and
        /// CanChangeSignalTag1 true.
        /// </summary>
        public static ObjectTypeInfo GetDctOutVarDig(ObjectTypes.ObjEnum providerObj, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("OutDig");
            osiV1.sigProp.SigClass = SigClass.DigitalOut;
            osiV1.sigProp.SignalVarName = "OutDig";
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide) { CanChangeSignalTag1 = true };

            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// A single Enum-class signal named "EnumIn" at varIndex. CanChangeSignalTag1 is set
        /// explicitly to false, unlike in the digital and analog input and output factories.
        /// </summary>
        public static ObjectTypeInfo GetDctInEnum(ObjectTypes.ObjEnum providerObj, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("EnumIn");
            osiV1.sigProp.SigClass = SigClass.Enum;
            osiV1.sigProp.SignalVarName = "EnumIn";
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide) { CanChangeSignalTag1 = false };

            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }
        /// <summary>
        /// Mirrors GetDctInEnum for output: the name is "EnumOut", the class is EnumOut, and
        /// CanChangeSignalTag1 is explicitly false.
        /// </summary>
        public static ObjectTypeInfo GetDctOutEnum(ObjectTypes.ObjEnum providerObj, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("EnumOut");
            osiV1.sigProp.SigClass = SigClass.EnumOut;
            osiV1.sigProp.SignalVarName = "EnumOut";
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            var typei = new ObjectTypeInfo(providerObj, -1, ide) { CanChangeSignalTag1 = false };

            typei.AddToModuleSignalObject(osiV1);
            return typei;
        }

        /// <summary>
        /// Two signals at the same varIndex with the caller's ordinal: "Push" with class
        /// FastButtonIn, and "Switch". Both get RequireFastInput false and LastValid. "Push" is
        /// attached before "Switch".
        /// </summary>
        public static ObjectTypeInfo GetDctFastInput(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Push");
            osiV1.sigProp.SigClass = SigClass.FastButtonIn;
            osiV1.sigProp.SignalVarName = "Push";
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.RequireFastInput = false;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            // SigClass is not assigned for this second signal, so it keeps the class the manager
            // returns for "Switch", unlike GetDugInDig, which sets ButtonIn on both.
            ObjectSignalInfo osiV2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Switch");
            osiV2.sigProp.SignalVarName = "Switch";
            osiV2.sigProp.SignalVarIndex = varIndex;
            osiV2.RequireFastInput = false;
            osiV2.sigProp.WhenInvalid = WhenInvalidActions.LastValid;

            var typei = new ObjectTypeInfo(providerObj, ordinal, ide) { CanChangeSignalTag1 = true };

            typei.AddToModuleSignalObject(osiV1);
            typei.AddToModuleSignalObject(osiV2);
            return typei;
        }

        /// <summary>
        /// Output counterpart of GetDctFastInput: "Led" with class FastButtonOut, and "Rel", both
        /// at varIndex with RequireFastInput false and LastValid. "Led" is attached first, and the
        /// caller's ordinal goes to the constructor.
        /// </summary>
        public static ObjectTypeInfo GetDctFastOutput(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
        {
            ObjectSignalInfo osiV1 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Led");
            osiV1.sigProp.SigClass = SigClass.FastButtonOut;
            osiV1.sigProp.SignalVarName = "Led";
            osiV1.sigProp.SignalVarIndex = varIndex;
            osiV1.RequireFastInput = false;
            osiV1.sigProp.WhenInvalid = WhenInvalidActions.LastValid;
            // As with "Switch" in GetDctFastInput, SigClass is not set here, so "Rel" keeps the
            // class from its manager template.
            ObjectSignalInfo osiV2 = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Rel");
            osiV2.sigProp.SignalVarName = "Rel";
            osiV2.sigProp.SignalVarIndex = varIndex;
            osiV2.RequireFastInput = false;
            osiV2.sigProp.WhenInvalid = WhenInvalidActions.LastValid;

            var typei = new ObjectTypeInfo(providerObj, ordinal, ide) { CanChangeSignalTag1 = true };

            typei.AddToModuleSignalObject(osiV1);
            typei.AddToModuleSignalObject(osiV2);
            return typei;
        }

    }
}
