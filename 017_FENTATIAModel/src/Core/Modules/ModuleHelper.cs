/*
 * Builds, restores and removes a project's tree of modules, groups and signals. Modules and groups
 * keep child signals in SignalList and child groups in GroupList, each under a zero-padded numeric
 * key, and groups can nest further groups. The Create methods attach option property sets made by
 * the option helpers. The Convert methods treat any element with a negative UId as temporary: they
 * replace its id, give its property sets fresh ParameterIds, register them with the OptionManager
 * and insert the element into the project. The Restore methods rebuild the tree from stored
 * ElementInfo records, recursing by UId, and the Remove methods unregister, delete, dispose and
 * unlink each element.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using static FENTATIA.Common.Used;
using FENTATIA.Localization;
using FENTATIA.ObjectModel.Element;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
using FENTATIA.ObjectModel.OptionModels.Modules;

namespace FENTATIA.Model.Core.Modules;

/// <summary>
/// Helper methods for modules, groups and signals.
/// </summary>
public static class ModuleHelper
{
    #region util methods

    /// <summary>
    /// Tooltip shown for an invalid address; GetAddressStatus fills it with "Not Valid" on first
    /// use if it is null or empty, and the value is shared by every later call.
    /// </summary>
    private static string _tooltipNotValid ;

    /// <summary>
    /// Tooltip shown for a duplicated address; GetAddressStatus fills it with "Duplicated" on first
    /// use if it is null or empty, and the value is shared by every later call.
    /// </summary>
    private static string _tooltipDuplicated ;

    /// <summary>
    /// Rebuilds a loaded module from its stored tool element, then restores its signals and groups
    /// from the project, recursing into nested groups through RestoreGroup. The module is left
    /// untouched, and CreatedOk stays unset, when the module, the info, its tool element or the
    /// tool's ObjKey is missing.
    /// </summary>
    public static void RestoreModule(IModule iMod, ElementInfo eInfo)
    {
        if (iMod == null || eInfo == null || eInfo.Tool == null || String.IsNullOrEmpty(eInfo.Tool.ObjKey)) return;

        iMod.ToolElement = eInfo.Tool;
        // Enum.Parse throws if ObjKey names no ObjEnum member; unlike RestoreSignal, there is no
        // fallback here.
        iMod.ObjectType = (ObjectTypes.ObjEnum)Enum.Parse(typeof(ObjectTypes.ObjEnum), eInfo.Tool.ObjKey);
        var name = ObjectModel.OptionModels.Signals.NameProperty.PropertyNameHelper.CreateNameProperty(eInfo.Tool.PropNameId, iMod.UId, "", IdHelper.GetInstance(),OptionManager.Instance);
        iMod.SetNameProperty(name, false);

        // The status property set is optional and is restored only when both a positive stored id
        // and a non-empty set name exist.
        if (eInfo.Tool.PropStatusId > 0 && !String.IsNullOrEmpty(eInfo.Tool.PropStatus))
        {
            var prop = ObjectModel.OptionModels.Modules.Status.StatusPropertyHelper.CreateProperty(eInfo.Tool.PropStatus, eInfo.Tool.PropStatusId, iMod.UId, IdHelper.GetInstance(), OptionManager.Instance);
            iMod.SetStatusProperty(prop);
        }

        // The global property set is optional too, with the same rule: it needs a positive id and
        // a non-empty name.
        if (eInfo.Tool.PropGlobalId > 0 && !String.IsNullOrEmpty(eInfo.Tool.PropGlobal))
        {
            var prop = ObjectModel.OptionModels.Modules.ModuleOptionHelper.CreateProperty(eInfo.Tool.PropGlobal, eInfo.Tool.PropGlobalId, iMod.UId, IdHelper.GetInstance(), OptionManager.Instance);
            iMod.SetGlobalProperty(prop);
        }

        // Signals are restored before groups, and each child is looked up in the project by this
        // module's UId.
        var sigInfos = Project.GetElementSignals(iMod.UId);
        foreach (var sigInfo in sigInfos)
        {
            RestoreSignal(iMod, sigInfo);
        }

        var grpInfos = Project.GetElementGroups(iMod.UId);
        foreach (var grpInfo in grpInfos)
        {
            RestoreGroup(iMod, grpInfo);
        }

        // CreatedOk is set only after every child has been restored, so it marks a module whose
        // whole subtree has been rebuilt.
        iMod.CreatedOk = true;
    }



    /// <summary>
    /// Rebuilds a stored group under the given provider and returns it, or returns null when the
    /// provider, info, tool element or ObjKey is missing. The group is added to the provider's
    /// GroupList before its own children are restored, and then the method recurses through the
    /// project's records for the group's UId.
    /// </summary>
    public static IGroup RestoreGroup(ISignalProvider iProv, ElementInfo eInfo)
    {
        if (iProv == null || eInfo == null || eInfo.Tool == null || String.IsNullOrEmpty(eInfo.Tool.ObjKey)) return null;
        var objTyp = (ObjectTypes.ObjEnum)Enum.Parse(typeof(ObjectTypes.ObjEnum), eInfo.Tool.ObjKey);
        var group = FactoryGroup.CreateGroupFromObjType(objTyp, eInfo.Id, null);
        group.ToolElement = eInfo.Tool;
        group.ObjectType = objTyp;
        var name = ObjectModel.OptionModels.Signals.NameProperty.PropertyNameHelper.CreateNameProperty(eInfo.Tool.PropNameId, group.UId, "", IdHelper.GetInstance(), OptionManager.Instance);
        group.SetNameProperty(name, false);
        // The group property set is created from the stored global property id; unlike module
        // sets, there is no positivity or name check here.
        var prop = ObjectModel.OptionModels.Modules.ModuleOptionHelper.CreateGroupProperty(eInfo.Tool.PropGlobalId, group.UId, IdHelper.GetInstance(), OptionManager.Instance);
        group.SetGroupProperty(prop);
        AddToGroupMap(iProv, group);

        var sigInfos = Project.GetElementSignals(group.UId);
        foreach (var sigInfo in sigInfos)
        {
            RestoreSignal(group, sigInfo);
        }

        var grpInfos = Project.GetElementGroups(group.UId);
        foreach (var grpInfo in grpInfos)
        {
            RestoreGroup(group, grpInfo);
        }
        group.CreatedOk = true;

        return group;
    }

    /// <summary>
    /// Rebuilds a stored signal under the given provider and adds it to the provider's SignalList.
    /// It returns null and adds nothing when the inputs are incomplete or no object type info
    /// exists for the parsed type.
    /// </summary>
    public static ISignal RestoreSignal(ISignalProvider iProv, ElementInfo eInfo)
    {
        if (iProv == null || eInfo == null || eInfo.Tool == null || String.IsNullOrEmpty(eInfo.Tool.ObjKey)) return null;
        // An ObjKey that fails to parse falls back to ObjEnum.Default instead of aborting, so the
        // lookup below decides whether the signal can still be restored.
        var objTyp = ObjectTypes.ObjEnum.Default;
        try
        {
            objTyp = (ObjectTypes.ObjEnum) Enum.Parse(typeof (ObjectTypes.ObjEnum), eInfo.Tool.ObjKey);
        }
        catch
        {
            //keep going
        }
        var objInfo = ObjectTypeManager.Instance.GetObjectTypeInfo((int)(objTyp));
        if (objInfo == null) return null;
        var signal = new SignalModule(iProv, objInfo.Ordinal, eInfo.Id, null);
        signal.ToolElement = eInfo.Tool;
        signal.SetIdentifier(objInfo.Identity);
        signal.ObjectType = objTyp;
        var name = ObjectModel.OptionModels.Signals.NameProperty.PropertyNameHelper.CreateNameProperty(eInfo.Tool.PropNameId, signal.UId, "", IdHelper.GetInstance(),OptionManager.Instance);
        signal.SetNameProperty(name, false);
        var config = ObjectModel.OptionModels.Signals.SignalProperty.SignalPropertyHelper.SetupOptionsSignal(eInfo.Tool.PropGlobalId, signal.UId, (Int32)objTyp, ObjectTypeManager.Instance, IdHelper.GetInstance(),OptionManager.Instance);
        // The stored ordinal is overwritten with the one from the current object type info, so a
        // change in tool info wins over the saved value.
        config.Ordinal.Value = objInfo.Ordinal; //update from tool info, not from database
        signal.SetSignalProperty(config);
        // The advanced (global) signal property set is restored only when it has a positive stored
        // id and a non-empty name.
        if (eInfo.Tool.PropAdvId > 0 && !String.IsNullOrEmpty(eInfo.Tool.PropAdv))
        {
            var adv = ObjectModel.OptionModels.Signals.Global.GlobalSignalPropertyHelper.CreateProperty(eInfo.Tool.PropAdv, eInfo.Tool.PropAdvId, signal.UId, IdHelper.GetInstance(), OptionManager.Instance);
            signal.SetSignalAdvanceProperty(adv);
        }
        AddToSignalMap(iProv, signal);
        signal.CreatedOk = true;

        return signal;
    }

    /// <summary>
    /// Adds a signal under the next free key: the first signal gets "000", and later ones get the
    /// highest existing key plus one, padded to three digits. For example, keys "000", "001" and
    /// "005" give max 5, so the new key is "006". Gaps are never reused, and a key above 999 simply
    /// grows to four digits, because PadLeft never truncates. Every existing key must parse as an
    /// integer, or Convert.ToInt32 throws.
    /// </summary>
    public static void AddToSignalMap(ISignalProvider iProv, ISignal iSig)
    {
        if (iProv == null || iSig == null) return;
        if (!iProv.SignalList.Any())
        {
            iProv.SignalList.Add("000", iSig);
        }
        else
        {
            IList<int> map = new List<int>();
            foreach (var m in iProv.SignalList)
            {
                map.Add(Convert.ToInt32(m.Key));
            }
            var indx = map.Max() + 1;
            iProv.SignalList.Add(indx.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0'), iSig);
        }
    }

    /// <summary>
    /// Same key scheme as AddToSignalMap, applied to the provider's GroupList: "000" first, then
    /// the highest numeric key plus one, zero-padded to three digits.
    /// </summary>
    public static void AddToGroupMap(ISignalProvider iProv, IGroup iGrp)
    {
        if (iProv == null || iGrp == null) return;
        if (!iProv.GroupList.Any())
        {
            iProv.GroupList.Add("000", iGrp);
        }
        else
        {
            IList<int> map = new List<int>();
            foreach (var m in iProv.GroupList)
            {
                map.Add(Convert.ToInt32(m.Key));
            }
            var indx = map.Max() + 1;
            iProv.GroupList.Add(indx.ToString(CultureInfo.InvariantCulture).PadLeft(3, '0'), iGrp);
        }
    }

    /// <summary>
    /// Creates the module properties.
    /// </summary>
    /// <param name="iMod">The module.</param>
    /// <param name="objTyp">The object type</param>
    /// <param name="prop1">Name of the status property set (none when empty).</param>
    /// <param name="prop2">Name of the module's global property set (none when empty).</param>
    /// <param name="pn">Tool part number (if not configured on info.cfg)</param>
    /// <param name="dev">Device created from the driver tool.</param>
    public static void CreateModuleProperties(this IModule iMod,
        ObjectTypes.ObjEnum objTyp,
        string prop1,
        string prop2="" ,
        string pn=null,
        DeviceInfo dev=null)
    {
        // ObjectType is assigned before the type info lookup, so a module whose type has no info
        // keeps the new type but gets no tool element, name or property sets.
        if (iMod == null) return;
        iMod.ObjectType = objTyp;
        var ObjInfo = ObjectTypeManager.Instance.GetObjectTypeInfo((Int32)objTyp);
        if(ObjInfo==null) return;
        
        var partNumber = ObjInfo.PartNumber;
        // An explicit part number overrides the one configured for the object type.
        if(!string.IsNullOrEmpty(pn))
        {
            partNumber=pn;
        }

        // A fresh tool element is created here, and any existing one on the module is replaced.
        iMod.ToolElement  = new ElementDataTool { Index = 0, PartNumber = partNumber  };

       //new device from Driver tool get name
        var defaultName = dev != null ? dev.DriverInfo.DriverItem.Name+" "+dev.Device.Name : ObjectTypeManager.Instance.GetDefaultNameFromElement(iMod);
       
        var name = ObjectModel.OptionModels.Signals.NameProperty.PropertyNameHelper.CreateNameProperty(null, iMod.UId, defaultName, IdHelper.GetInstance(), OptionManager.Instance);
        iMod.SetNameProperty(name, true);

        // Passing a null id to the helpers asks them to create new property sets, where the
        // Restore methods pass stored ids instead.
        if (!string.IsNullOrEmpty(prop1))
        {
            var prop = ObjectModel.OptionModels.Modules.Status.StatusPropertyHelper.CreateProperty(prop1, null, iMod.UId, IdHelper.GetInstance(), OptionManager.Instance);
            iMod.SetStatusProperty(prop);
        }

        if (!string.IsNullOrEmpty(prop2))
        {
            var prop = ObjectModel.OptionModels.Modules.ModuleOptionHelper.CreateProperty(prop2, null, iMod.UId, IdHelper.GetInstance(), OptionManager.Instance);
            iMod.SetGlobalProperty(prop);
        }
    }

    /// <summary>
    /// Creates the group property.
    /// </summary>
    /// <param name="iMod">The i mod.</param>
    /// <param name="iProv">signal provider (module).</param>
    /// <param name="temp">if set to <c>true</c> [temp].</param>
    /// <param name="objTyp">The object typ.</param>
    /// <param name="groupName">Name of the group.</param>
    /// <param name="groupId">The group identifier.</param>
    /// <param name="grpupPhaseId"></param>
    /// <param name="tmpId"></param>
    /// <param name="enable">Whether the group is enabled.</param>
    /// <returns>IGroup.</returns>
    public static IGroup CreateGroupProperty(IModule iMod, 
                                             ISignalProvider iProv,
                                             bool? temp,
                                             ObjectTypes.ObjEnum objTyp,
                                             string groupName,
                                             int groupId, int grpupPhaseId,
                                             GroupType groupType,
                                             int tmpId = 0,
                                             bool enable = false)
    {
        // Returns an existing group matching both groupId and tmpId and only updates its object
        // type. A new group is built otherwise; it is added to iProv's GroupList and uses iProv as
        // its parent, but keeps iMod as its Provider.
        if (iMod == null|| iProv == null) return null;
      
        var group = GetModuleGroup(iProv, groupId, tmpId);
        // A match on both ids means the group already exists under this provider, so calling again
        // with the same ids does not create a duplicate.
        if (group != null) //create by iMod
        {
            group.ObjectType = objTyp;
            return group;
        }


        //skip group
        var driver = iMod.Meter;
        // For modules whose driver item came from CSV, groups whose name starts with "InputBits"
        // or "OutputBits" are not created, and the caller receives null.
        if (driver?.DriverInfo?.DriverItem?.Source == DriverSource.CSV)
        {
            if (groupName.StartsWith("InputBits") || groupName.StartsWith("OutputBits"))
            {
                return null;
            }
        }

        var objInfo = ObjectTypeManager.Instance.GetObjectTypeInfo((Int32)objTyp);
        if (objInfo == null) return null;
        group = FactoryGroup.CreateGroupFromObjType(objTyp, null, temp);
        group.ObjectType = objTyp;
        group.Provider = iMod;

        group.ToolElement = new ElementDataTool { Index = 0, PartNumber = ObjectTypeManager.Instance.GetPartNumber((Int32)objTyp) };
        // An empty group name falls back to the object type's default name, and that name is used
        // both for the name property and for the group options.
        if (string.IsNullOrEmpty(groupName)) groupName = objInfo.DefaultName;
        var name = ObjectModel.OptionModels.Signals.NameProperty.PropertyNameHelper.CreateNameProperty(null, group.UId, groupName, IdHelper.GetInstance(), OptionManager.Instance);
        group.SetNameProperty(name, true);
        var prop = ObjectModel.OptionModels.Modules.ModuleOptionHelper.SetupGroupOptions(group.UId, groupName, groupId, grpupPhaseId, groupType, IdHelper.GetInstance(), OptionManager.Instance, enable);
        // TmpId is stored on the group property so GetModuleGroup can find this group again by
        // groupId and tmpId together.
        prop.TmpId.Value = tmpId;
        group.SetGroupProperty(prop);
        // The group is placed in the map before its parent links are set, and the key comes from
        // AddToGroupMap.
        AddToGroupMap(iProv, group);
        group.ParentLoc = iProv;
        group.ParentMod = iProv;
        group.Provider = iMod;
        return group;
    }

    /// <summary>
    /// Create a dict module signal.
    /// </summary>
    /// <param name="iMod">The i mod.</param>
    /// <param name="temp">if set to <c>true</c> [temp].</param>
    /// <param name="obj">The object type.</param>
    /// <param name="index">The index.</param>
    /// <param name="iGrp">Group object.</param>
    /// <param name="phase">Group phase.</param>
    /// <param name="globalSysName">System name for global modules.</param>
    /// <returns>Signal</returns>
    public static ISignal CreateModuleSignalDct(IModule iMod, bool? temp, ObjectTypes.ObjEnum obj
       ,int index
       ,IGroup iGrp
       ,int phase
       ,string globalSysName = null)
    {
        // Forwards to CreateModuleSignal with the arguments reordered: the global system name
        // becomes the advanced property set name, and the explicit index sets the ordinal.
        return CreateModuleSignal(iMod, temp, obj, globalSysName, iGrp, phase, index);
    }

    /// <summary>
    /// Create a module signal.
    /// </summary>
    /// <param name="iMod">The mod.</param>
    /// <param name="temp">if set to <c>true</c> [temp].</param>
    /// <param name="obj">The object.</param>
    /// <param name="group">System name for global modules.</param>
    /// <param name="iGrp">Group object.</param>
    /// <param name="phase">Group phase.</param>
    /// <param name="index">The index.</param>
    /// <returns>ISignal.</returns>
    public static ISignal CreateModuleSignal(this ISignalProvider iMod, bool? temp, ObjectTypes.ObjEnum obj, string group = null, ISignalProvider iGrp = null, int phase = 1, Int32? index = null)
    {
        // Creates one signal of the given object type under iGrp when it is given, or else under
        // iMod. If the target provider already holds a signal of that type, that signal is
        // returned unchanged, so each provider keeps at most one signal per object type through
        // this path. The method returns null when the type has no info or no object mode.
        if (iMod == null) return null;
        var iProv = iGrp == null ? iMod : iGrp;
        var signal = GetSignalFromProvider(iProv, obj);
        if (signal != null) return signal;
        var objInfo = ObjectTypeManager.Instance.GetObjectTypeInfo((Int32)obj);
        if (objInfo == null) return null;
        var sigInfo = objInfo.ObjecModes.FirstOrDefault();
        if (sigInfo == null) return null;
        // An explicit index overrides the type's default ordinal; the chosen value is used for the
        // signal, its config and its tool element Index.
        var ordinal = index ?? objInfo.Ordinal;
        var newSignal = new SignalModule(iProv, ordinal, null, temp) { ObjectType = obj };
        if (!String.IsNullOrEmpty(objInfo.Identity)) newSignal.SetIdentifier(objInfo.Identity);
        var newConfig = ObjectModel.OptionModels.Signals.SignalProperty.SignalPropertyHelper.SetupOptionsSignal(null, newSignal.UId, (Int32)newSignal.ObjectType, ObjectTypeManager.Instance, IdHelper.GetInstance(),OptionManager.Instance);
        // The phase is recorded only for signals created inside a group; module-level signals keep
        // the config's default phase.
        if (iGrp != null) newConfig.PhaseId.Value = phase;
                    
        
        
        newConfig.Ordinal.Value = ordinal;

        newSignal.SetSignalProperty(newConfig);
        newSignal.ToolElement = new ElementDataTool
        {
            ObjKey = obj.ToString(),
            Index = ordinal,
            PartNumber = ObjectTypeManager.Instance.GetPartNumber((Int32)obj)
        };
        // Real-time logging starts at the config's own default, and the element's used flag for
        // RealtimeLog is kept in step with it.
        newConfig.EnableRealTime.Value = newConfig.EnableRealTimeByDefault();
        ElementHelper.UpdateUsedFlag(newSignal, UsedEnum.RealtimeLog, newConfig.EnableRealTime.Value);

        var nameProp = ObjectModel.OptionModels.Signals.NameProperty.PropertyNameHelper.CreateNameProperty(null, newSignal.UId,
            ObjectTypeManager.Instance.GetSignalDefaultName((int)obj, newConfig), IdHelper.GetInstance(),OptionManager.Instance);
        newSignal.SetNameProperty(nameProp, true);

        // State and bit labels are copied from the first object mode of the type, the same mode
        // checked for null above.
        newSignal.PropName.StateLabel.AddStateMap(sigInfo.sigProp.StateLabels,0);
        newSignal.PropName.BitLabel.AddBitMap(sigInfo.sigProp.BitLabels);
        // A non-empty global system name adds an advanced property set named after it.
        if (!String.IsNullOrEmpty(group))
        {
            var adv = ObjectModel.OptionModels.Signals.Global.GlobalSignalPropertyHelper.CreateProperty(group, null, newSignal.UId, IdHelper.GetInstance(), OptionManager.Instance);
            newSignal.SetSignalAdvanceProperty(adv);
        }
        AddToSignalMap(iProv, newSignal);
        // ParentLoc and ParentMod point at the provider that holds the signal, which can be a
        // group, while Provider always points at the module argument.
        newSignal.ParentLoc = iProv;
        newSignal.ParentMod = iProv;
        newSignal.Provider = iMod;
        return newSignal;

    }

    /// <summary>
    /// Sets the default properties from driver.
    /// </summary>
    /// <param name="iSig">The i sig.</param>
    /// <param name="dctVar">The DCT variable.</param>
    public static void SetSignalDefaultFromDriver(ISignal iSig, DriverVar dctVar)
    {
        // Applies driver variable defaults only to signals whose UId is negative; a signal with a
        // non-negative UId is left as it is.
        if (iSig == null || dctVar == null || iSig.UId >= 0) return;
        iSig.DctVar = dctVar;
        iSig.UpdateDefaultName(dctVar.Name, true);
        iSig.Name = dctVar.Label;
        if (!string.IsNullOrEmpty(dctVar.Unit))
        {
            // The unit literal "xyz" is stored as "pulses"; any other non-empty unit is copied as
            // is, and an empty unit leaves LabelUnit unchanged.
            if (dctVar.Unit == "xyz")
            {
                iSig.GetSignalProperty().LabelUnit.Value = "pulses";
            }
            else
            {
                iSig.GetSignalProperty().LabelUnit.Value = dctVar.Unit;
            }
        }
        iSig.GetSignalProperty().DctVarName.Value = dctVar.Name;
        // A missing driver limit becomes 0, so a variable without limits ends up with a minimum
        // and maximum of 0.
        iSig.GetSignalProperty().ValueMin.Value = dctVar.Limits.MinValue != null ? (double)dctVar.Limits.MinValue : 0;
        iSig.GetSignalProperty().ValueMax.Value = dctVar.Limits.MaxValue != null ? (double)dctVar.Limits.MaxValue : 0;
        iSig.ToolElement.DefaultModbusFormat = (int) dctVar.VarType;

        // For state-mode variables, the warnings become a value-to-description map. A repeated
        // value keeps the last description, and the default is the value of the last label flagged
        // IsDefault, or 0 when none is flagged. For example, labels (1,"On",default) and (0,"Off")
        // give the map {1:"On", 0:"Off"} with default 1. The same map and default go to both the
        // signal property and the name property, and the default also becomes ValueDefault.
        if (dctVar.IsStateMode && dctVar.DigitalWarnings!=null)
        {
            var dict = new Dictionary<int, string>();
            var def = 0;
            if (dctVar.DigitalWarnings.Any())
            {
                foreach (var lab in dctVar.DigitalWarnings)
                {
                    dict[lab.Value] = lab.Desc;
                    if (lab.IsDefault) def = lab.Value;
                }
            }
            iSig.GetSignalProperty().AddStateMap(dict,def);
            iSig.PropName.StateLabel.AddStateMap(dict, def);
            iSig.GetSignalProperty().ValueDefault.Value = def;

        }

        // A digital read-only driver variable is typed as an alarm signal.
        if (dctVar.VarFamily == VariableFamilyEnum.Digital && dctVar.VarOpType == VAROPTYPE.ReadOnly)
        {
            iSig.GetSignalProperty().TypeFlag.Value = ObjectModel.OptionModels.Signals.SignalProperty.SignalProperty.
                SignalTypeEnum .Alarm;
        }
    }

    /// <summary>
    /// Gets the signal of object type.
    /// </summary>
    /// <param name="iProv">The i prov.</param>
    /// <param name="objType">Object Type list.</param>
    /// <returns>ISignal.</returns>
    public static ISignal GetSignalFromProvider(ISignalProvider iProv, ObjectTypes.ObjEnum objType)
    {
        // Returns the first signal in map enumeration order whose object type matches, or null
        // when none matches or the provider is null.
        if (iProv != null)
        {
            foreach (var pair in iProv.SignalList)
            {
                if (pair.Value.ObjectType == objType) return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Gets the module group.
    /// </summary>
    /// <param name="iProv">The i prov.</param>
    /// <param name="groupId">The group identifier.</param>
    /// <param name="mapIndex">The temporary map index.</param>
    /// <returns>IGroup.</returns>
    public static IGroup GetModuleGroup(ISignalProvider iProv, int groupId, int mapIndex)
    {
        // Matches on both the group id and the temporary map index, so two groups sharing a
        // groupId but created with different tmpIds stay distinct.
        if (iProv != null)
        {
            foreach (var pair in iProv.GroupList)
            {
                if (pair.Value.GetGroupProperty().GroupId.Value == groupId && pair.Value.GetGroupProperty().TmpId.Value == mapIndex) return pair.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// Converts the temporary Group to permanent.
    /// </summary>
    /// <param name="iProv">The group.</param>
    public static bool ConvertTemporaryGroup(ISignalProvider iProv)
    {
        // Recursively converts the groups under a provider, and the signals inside each group,
        // from temporary to permanent. It returns true if any group or signal in the subtree had a
        // negative UId. Every group is inserted into the project on each pass, whether or not it
        // was converted, and its nested groups are processed first.
        bool result = false;
        foreach (var pairGrp in iProv.GroupList)
        {
            var grp = pairGrp.Value;
            if (grp.UId < 0)
            {
                result = true;
                // After the id is replaced, the new UId becomes the owner of each property set,
                // and each set gets a new ParameterId. ParameterId is read-only, so it is unlocked
                // around the write and then registered with the OptionManager.
                ElementHelper.ReplaceTemporaryId(grp);
                grp.PropName.Identifier.OwnerId = grp.UId;
                grp.PropName.ParameterId.SetReadOnly(false);
                grp.PropName.ParameterId.Value = IdGenerator.GetNewId(false);
                grp.PropName.ParameterId.SetReadOnly(true);
                OptionManager.Instance.AddToOptionDictionary(grp.PropName);
                grp.GetGroupProperty().Identifier.OwnerId = grp.UId;
                grp.GetGroupProperty().ParameterId.SetReadOnly(false);
                grp.GetGroupProperty().ParameterId.Value = IdGenerator.GetNewId(false);
                grp.GetGroupProperty().ParameterId.SetReadOnly(true);
                OptionManager.Instance.AddToOptionDictionary(grp.GetGroupProperty());
            }

            foreach (var pair in grp.SignalList)
            {
                var sig = pair.Value;
                if (sig.UId < 0)
                {
                    // The old UId is kept so that bit-mode links that still point at it can be
                    // redirected once the signal gets its permanent id.
                    int oldSigUid = sig.UId;
                    ElementHelper.ReplaceTemporaryId(sig);
                    if (sig?.DctVar != null && sig.DctVar.IsBitMode)
                    {
                        // The bit group is the child group whose GroupId equals the negated object
                        // type value of the signal; SingleOrDefault throws if more than one child
                        // group matches.
                        var  group = grp.GroupList.SingleOrDefault(o =>
                                  o.Value.GetGroupProperty()?.GroupId.Value == -(Int32)sig.ObjectType).Value;
                        if (group != null)
                        {
                            var link=group
                                .SignalList
                                .Where(s => s.Value.GetSignalProperty().IdRef.Value ==oldSigUid)
                                .Select(s => s.Value);
                            // Each signal in that bit group whose IdRef held the old temporary UId
                            // is pointed at the new UId.
                            foreach (var signal in link)
                            {
                                signal.GetSignalProperty().IdRef.Value = sig.UId;
                            }
                        }
                    }

                    sig.PropName.Identifier.OwnerId = sig.UId;
                    sig.PropName.ParameterId.SetReadOnly(false);
                    sig.PropName.ParameterId.Value = IdGenerator.GetNewId(false);
                    sig.PropName.ParameterId.SetReadOnly(true);
                    OptionManager.Instance.AddToOptionDictionary(sig.PropName);
                    sig.GetSignalProperty().Identifier.OwnerId = sig.UId;
                    sig.GetSignalProperty().ParameterId.SetReadOnly(false);
                    sig.GetSignalProperty().ParameterId.Value = IdGenerator.GetNewId(false);
                    sig.GetSignalProperty().ParameterId.SetReadOnly(true);
                    OptionManager.Instance.AddToOptionDictionary(sig.GetSignalProperty());
                    // The advanced property set is optional, so it is renumbered and registered
                    // only when present.
                    if (sig.GetSignalAdvanceProperty() != null)
                    {
                        sig.GetSignalAdvanceProperty().Identifier.OwnerId = sig.UId;
                        sig.GetSignalAdvanceProperty().ParameterId.SetReadOnly(false);
                        sig.GetSignalAdvanceProperty().ParameterId.Value = IdGenerator.GetNewId(false);
                        sig.GetSignalAdvanceProperty().ParameterId.SetReadOnly(true);
                        OptionManager.Instance.AddToOptionDictionary(sig.GetSignalAdvanceProperty());
                    }
                    Project.Insert(sig);
                }
            }
            // The recursion must run after this group's own signals are converted, and its result
            // is ORed in, so a change anywhere below still reports true.
            result |= ConvertTemporaryGroup(grp);
            Project.Insert(grp);
        }
        return result;
    }

    /// <summary>
    /// Converts the temporary.
    /// </summary>
    /// <param name="iMod">The i mod.</param>
    public static void ConvertTemporary(IModule iMod)
    {
        if (iMod == null) return;
        bool hasCambiento = false;
        if (iMod.UId < 0)
        {
            hasCambiento = true;
            ElementHelper.ReplaceTemporaryId(iMod);
            iMod.PropName.Identifier.OwnerId = iMod.UId;
            // A newly made permanent module takes its own UId as both its project tree order and
            // its network order.
            iMod.ToolElement.ProjectTreeOrder = iMod.UId;
            iMod.ToolElement.ModuleNetworkOrder = iMod.UId;
            iMod.PropName.ParameterId.SetReadOnly(false);
            iMod.PropName.ParameterId.Value = IdGenerator.GetNewId(false);
            iMod.PropName.ParameterId.SetReadOnly(true);
            OptionManager.Instance.AddToOptionDictionary(iMod.PropName);
            // The status property and the global property are optional and
            // checked.
            if (iMod.GetStatusProperty() != null)
            {
                iMod.GetStatusProperty().Identifier.OwnerId = iMod.UId;
                iMod.GetStatusProperty().ParameterId.SetReadOnly(false);
                iMod.GetStatusProperty().ParameterId.Value = IdGenerator.GetNewId(false);
                iMod.GetStatusProperty().ParameterId.SetReadOnly(true);
                OptionManager.Instance.AddToOptionDictionary(iMod.GetStatusProperty());
            }
            if (iMod.GetGlobalProperty() != null)
            {
                iMod.GetGlobalProperty().Identifier.OwnerId = iMod.UId;
                iMod.GetGlobalProperty().ParameterId.SetReadOnly(false);
                iMod.GetGlobalProperty().ParameterId.Value = IdGenerator.GetNewId(false);
                iMod.GetGlobalProperty().ParameterId.SetReadOnly(true);
                OptionManager.Instance.AddToOptionDictionary(iMod.GetGlobalProperty());
            }
            
        }

        //groups first
        hasCambiento |= ConvertTemporaryGroup(iMod);

        foreach (var pair in iMod.SignalList)
        {
            var sig = pair.Value;
            if (sig.UId < 0)
            {
                hasCambiento = true;
                ElementHelper.ReplaceTemporaryId(sig);
                sig.PropName.Identifier.OwnerId = sig.UId;
                sig.PropName.ParameterId.SetReadOnly(false);
                sig.PropName.ParameterId.Value = IdGenerator.GetNewId(false);
                sig.PropName.ParameterId.SetReadOnly(true);
                OptionManager.Instance.AddToOptionDictionary(sig.PropName);
                sig.GetSignalProperty().Identifier.OwnerId = sig.UId;
                sig.GetSignalProperty().ParameterId.SetReadOnly(false);
                sig.GetSignalProperty().ParameterId.Value = IdGenerator.GetNewId(false);
                sig.GetSignalProperty().ParameterId.SetReadOnly(true);
                OptionManager.Instance.AddToOptionDictionary(sig.GetSignalProperty());
                if (sig.GetSignalAdvanceProperty() != null)
                {
                    sig.GetSignalAdvanceProperty().Identifier.OwnerId = sig.UId;
                    sig.GetSignalAdvanceProperty().ParameterId.SetReadOnly(false);
                    sig.GetSignalAdvanceProperty().ParameterId.Value = IdGenerator.GetNewId(false);
                    sig.GetSignalAdvanceProperty().ParameterId.SetReadOnly(true);
                    OptionManager.Instance.AddToOptionDictionary(sig.GetSignalAdvanceProperty());
                }

                Project.Insert(sig);
            }
        }

        // The module is queued for a refresh only when it, a group or a signal was actually
        // converted.
        if (hasCambiento)
        {
            Project.AddToBeRefreshed(iMod.UId);
        }
    }


    /// <summary>
    /// Removes every group under the provider, each group before its own nested groups; the list is
    /// copied first because removal changes GroupList during the loop.
    /// </summary>
    public static void RemoveGroups(ISignalProvider iProv)
    {
        foreach (var pair in iProv.GroupList.ToList())
        {
            var grp = pair.Value;
            RemoveGroupFromModule(grp);
            RemoveGroups(grp);
        }
    }

    /// <summary>
    /// Tears down a module: signals first, then groups recursively, then the module's own property
    /// sets, the project record and the object itself. The status and global sets are passed to
    /// Remove even when they are null.
    /// </summary>
    public static void RemoveModule(IModule iMod)
    {
        if (iMod == null) return;
        foreach (var pair in iMod.SignalList.ToList())
        {
            RemoveSignalFromProvider(pair.Value);
        }
        RemoveGroups(iMod);
        OptionManager.Instance.Remove(iMod.PropName);
        OptionManager.Instance.Remove(iMod.GetStatusProperty());
        OptionManager.Instance.Remove(iMod.GetGlobalProperty());
        Project.Delete(iMod);
        iMod.Dispose();

    }

    /// <summary>
    /// Removes the signal from provider.
    /// </summary>
    /// <param name="iSig">The i sig.</param>
    public static void RemoveSignalFromProvider(ISignal iSig)
    {
        if (iSig == null) return;
        var parentProv = iSig.ParentMod as ISignalProvider;
        if (parentProv == null) return;
        OptionManager.Instance.Remove(iSig.PropName);
        OptionManager.Instance.Remove(iSig.GetSignalProperty());
        OptionManager.Instance.Remove(iSig.GetSignalAdvanceProperty());
        Project.Delete(iSig);
        iSig.Dispose();
        // The map entry is found by UId after Dispose; when no entry matches, FirstOrDefault
        // yields a default pair whose key is null, and nothing is removed.
        var elem = parentProv.SignalList.FirstOrDefault(o => o.Value.UId == iSig.UId).Key;
        if (elem != null) parentProv.SignalList.Remove(elem);
    }

   

    /// <summary>
    /// Removes the group from its module.
    /// </summary>
    /// <param name="iGrp">The i group.</param>
    public static void RemoveGroupFromModule(IGroup iGrp)
    {
        if (iGrp == null) return;
        var parentProv = iGrp.Provider as ISignalProvider;
        if (parentProv == null) return;

        foreach (var pair in iGrp.SignalList.ToList())
        {
            RemoveSignalFromProvider(pair.Value);
        }

        OptionManager.Instance.Remove(iGrp.PropName);
        OptionManager.Instance.Remove(iGrp.GetGroupProperty());
        Project.Delete(iGrp);
        iGrp.Dispose();
        // As with signals, the entry is looked up by UId in the Provider's GroupList, and a group
        // that is not in that list is left there.
        var elem = parentProv.GroupList.FirstOrDefault(o => o.Value.UId == iGrp.UId).Key;
        if (elem != null) parentProv.GroupList.Remove(elem);
    }

    /// <summary>
    /// Determines whether [is widup router] [the specified i mod].
    /// </summary>
    /// <param name="iMod">The i mod.</param>
    /// <returns><c>true</c> if [is widup router] [the specified i mod]; otherwise, <c>false</c>.</returns>
    public static bool IsWidupRouter(IModule iMod)
    {
        // True only for modules in the WiDupline network family whose object type is one of the
        // thirteen listed; any other type, or any other family, gives false.
        if (iMod == null) return false;
        if (iMod.NetFamily != NetworkFamilies.WiDupline) return false;
        switch (iMod.ObjectType)
        {
            case ObjectTypes.ObjEnum.SBP2WREP230:
            case ObjectTypes.ObjEnum.SHJWINS04115:
            case ObjectTypes.ObjEnum.SHJWINS04230:
            case ObjectTypes.ObjEnum.SHJWD200WE115:
            case ObjectTypes.ObjEnum.SHJWD200WE230:
            case ObjectTypes.ObjEnum.SHJWD200WEBLS230:
            case ObjectTypes.ObjEnum.SHJWD200WEWLS230:
            case ObjectTypes.ObjEnum.SHJWEM16A115:
            case ObjectTypes.ObjEnum.SHJWEM16A230:
            case ObjectTypes.ObjEnum.SHJWRE10AE115:
            case ObjectTypes.ObjEnum.SHJWRE10AE230:
            case ObjectTypes.ObjEnum.SHJWRE10AEBLS230:
            case ObjectTypes.ObjEnum.SHJWRE10AEWLS230:
                 return true;
            default:
            {
                return false;
            }
        }
    }

    /// <summary>
    /// Determines whether [is DCT converter] [the specified i mod].
    /// </summary>
    /// <param name="iMod">The i mod.</param>
    /// <returns><c>true</c> if [is DCT converter] [the specified i mod]; otherwise, <c>false</c>.</returns>
    public static bool IsDctConverter(IModule iMod)
    {
        if (iMod == null) return false;
        var objType = iMod.ObjectType;
        // Either of the two TCP converter object types counts as a converter.
        if (objType == ObjectTypes.ObjEnum.DctConverterTcp || objType == ObjectTypes.ObjEnum.DctConverterOverTcp) return true;
        return false;
    }

    /// <summary>
    /// Determines whether [is DCT RTU] [the specified i mod].
    /// </summary>
    /// <param name="iMod">The i mod.</param>
    /// <returns><c>true</c> if [is DCT RTU] [the specified i mod]; otherwise, <c>false</c>.</returns>
    public static bool IsDctRtu(IModule iMod)
    {
        if (iMod == null) return false;
        // Only the DctModuleRtu object type matches.
        if (iMod.ObjectType == ObjectTypes.ObjEnum.DctModuleRtu) return true;
        return false;
    }

    #endregion

    #region simple props

    /// <summary>
    /// Resolves the project singleton on each access, so every Project call in this class goes to
    /// the current instance.
    /// </summary>
    private static Model.Project.Project Project => Model.Project.Project.GetInstance();

    /// <summary>
    /// Resolves the id helper singleton on each access; it supplies new ParameterIds during
    /// conversion.
    /// </summary>
    private static IdHelper IdGenerator => IdHelper.GetInstance();


    #endregion


    #region module helper
    /// <summary>
    /// Gets the status of the address.
    /// </summary>
    /// <param name="iEle">The i ele.</param>
    /// <param name="addStatus">Added status.</param>
    /// <returns>AddressInfo.</returns>
    [SuppressMessage("ReSharper", "ParameterTypeCanBeEnumerable.Global")]
    public static AddressStatusInfo GetAddressStatus(IElement iEle, int addStatus = -1)
    {
        // Fills in default tooltip texts only when the static fields are null or empty.
        _tooltipNotValid = string.IsNullOrEmpty(_tooltipNotValid) ? "Not Valid" : _tooltipNotValid;
        _tooltipDuplicated = string.IsNullOrEmpty(_tooltipDuplicated) ? "Duplicated" : _tooltipDuplicated;
        var addInfo = new AddressStatusInfo();
        // A null element yields an empty status info, with no tooltip and no icon.
        if (iEle == null) return addInfo;
        var status = iEle.AddressStatus;
        // A non-negative addStatus overrides the element's own status and is cast directly to the
        // enum. For example, passing the numeric value of Duplicated shows the duplicated icon
        // whatever the element holds, while the default of -1 keeps the element's status.
        if (addStatus >= 0) status = (AddressStatusEnum)addStatus;

        switch (status)
        {
            case AddressStatusEnum.NotValid:
                addInfo.AddressStatusTooltip = _tooltipNotValid;
                addInfo.AddressStatusIconPath = "ModuleManager/Driver/AddressInvalid.svg";
                break;
            case AddressStatusEnum.Duplicated:
                addInfo.AddressStatusTooltip = _tooltipDuplicated;
                addInfo.AddressStatusIconPath = "ModuleManager/Driver/AddressDouble.svg";
                break;
            // An Ok status, or any value without a case, returns the info with its defaults and no
            // tooltip or icon.
            case AddressStatusEnum.Ok:
                // default
                break;
        }
        return addInfo;
    }



    #endregion
}
