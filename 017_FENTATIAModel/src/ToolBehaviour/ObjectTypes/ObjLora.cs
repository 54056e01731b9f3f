
/*
 * Builds ObjectTypeInfo descriptions for a Lora adapter module and for the signals it exposes.
 * GetModuleLora describes the module itself with a part number, icon, default name and
 * description, and adds no signals. Every other method follows one path: it looks up a template
 * ObjectSignalInfo by the variable name, stamps SigClass 13 and the caller's name onto its
 * sigProp, and passes it to ObjectTypes.RemoveLog. It then attaches that signal to a new
 * ObjectTypeInfo built for the provider object and ide, with -1 as the second argument. The eleven
 * methods from GetV to GetHour have identical bodies, and GetInVar stores an index instead of a
 * type.
 */
namespace FENTATIA.Model.ToolBehaviour.ObjectTypes;

public static class ObjLora
{
    /// <summary>
    /// Only the object initializer sets values, so every field not named here keeps
    /// ObjectTypeInfo's default; unlike ObjModule.Get, it does not set IsModule.
    /// </summary>
    public static ObjectTypeInfo GetModuleLora()
    {
        return new ObjectTypeInfo()
        {
            PartNumber = "UWPA",
            IconPath = "Signals/Pushbutton/Pushbutton1.svg",
            DefaultName = "Lora adapter module",
            Description = "Lora adapter module",
        };
    }

    /// <summary>
    /// varName both selects the template and is written back as SignalVarName, so the stored name
    /// always matches the lookup key; varType is stored as given, and an empty string is kept as
    /// is.
    /// </summary>
    public static ObjectTypeInfo GetV(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        // The next three assignments change the returned object before it is attached to the
        // result.
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        // SigClass is forced to 13 for every Lora signal, whatever the template carried.
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        // RemoveLog runs after the sigProp fields are set and before the signal is attached, so it
        // receives the final name, type and class.
        ObjectTypes.RemoveLog(objectSignalInfo);
        // -1 takes the place that the analog builders fill with a caller-supplied ordinal, so
        // every Lora signal gets the same value there.
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        // Attaching is the last step, after every property of the signal info has been set.
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    /// <summary>
    /// Same steps as GetV, with only the method name differing; a change made to one of these
    /// builders has to be repeated in the others to keep them consistent.
    /// </summary>
    public static ObjectTypeInfo GetA(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        ObjectTypes.RemoveLog(objectSignalInfo);
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    public static ObjectTypeInfo GetKw(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        ObjectTypes.RemoveLog(objectSignalInfo);
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    public static ObjectTypeInfo GetKva(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        ObjectTypes.RemoveLog(objectSignalInfo);
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    public static ObjectTypeInfo GetKvar(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        ObjectTypes.RemoveLog(objectSignalInfo);
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    public static ObjectTypeInfo GetPf(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        ObjectTypes.RemoveLog(objectSignalInfo);
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    public static ObjectTypeInfo GetSeq(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        ObjectTypes.RemoveLog(objectSignalInfo);
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    public static ObjectTypeInfo GetHz(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        ObjectTypes.RemoveLog(objectSignalInfo);
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    public static ObjectTypeInfo GetThd(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        ObjectTypes.RemoveLog(objectSignalInfo);
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    public static ObjectTypeInfo GetCounter(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        ObjectTypes.RemoveLog(objectSignalInfo);
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    /// <summary>
    /// Last of the identical builders; GetInVar below is the only Lora signal builder whose body
    /// differs.
    /// </summary>
    public static ObjectTypeInfo GetHour(ObjectTypes.ObjEnum providerObj, string varName, string varType, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarType = varType;
        ObjectTypes.RemoveLog(objectSignalInfo);
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    /// <summary>
    /// Same path as GetV, but the fourth argument is an index: it goes to SignalVarIndex, and
    /// SignalVarType stays as the template had it.
    /// </summary>
    public static ObjectTypeInfo GetInVar(ObjectTypes.ObjEnum providerObj, string varName, string varIndex, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName(varName);
        objectSignalInfo.sigProp.SigClass = 13;
        objectSignalInfo.sigProp.SignalVarName = varName;
        objectSignalInfo.sigProp.SignalVarIndex = varIndex;
        ObjectTypes.RemoveLog(objectSignalInfo);
        // Of the Lora builders, only this one sets CanChangeSignalTag1, as the analog input
        // builders in ObjSigAnalog that also take a varIndex do.
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, -1, ide) { CanChangeSignalTag1 = true };
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }
}
