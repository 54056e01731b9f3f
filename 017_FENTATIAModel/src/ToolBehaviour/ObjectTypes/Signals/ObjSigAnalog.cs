/*
 * Builds ObjectTypeInfo entries for a module's analog signals. Each builder fetches a template
 * ObjectSignalInfo by its variable name, writes that name back along with the fields specific to
 * its kind, and attaches the signal to a new ObjectTypeInfo for the provider object, ordinal and
 * ide. The sensor builders OR the Online, Custom1 and CustomLua flags into the template's TypeFlag
 * instead of replacing it. GetInputX, GetInput10V, GetInput20mA and GetPotentiometer leave
 * TypeFlag alone and set CanChangeSignalTag1.
 */
using FENTATIA.Common;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Signals;

public static class ObjSigAnalog
{
    /// <summary>
    /// varIndex is stored in SignalVarIndex as given; ordinal goes to the ObjectTypeInfo
    /// constructor, not to the signal properties.
    /// </summary>
    public static ObjectTypeInfo GetInputX(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("AnaIn");
        objectSignalInfo.sigProp.SignalVarName = "AnaIn";
        objectSignalInfo.sigProp.SignalVarIndex = varIndex;
        // Priority 1 is the value most builders here use; GetTempCP uses 2, and GetTemp skips the
        // assignment for one provider.
        objectSignalInfo.sigProp.Priority = 1;
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, ordinal, ide) { CanChangeSignalTag1 = true };
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    public static ObjectTypeInfo GetHumidity(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Hum");
        objectSignalInfo.sigProp.SignalVarName = "Hum";
        // Using |= keeps any flags the Hum template already had and adds these three; a plain
        // assignment would drop the template's flags.
        objectSignalInfo.sigProp.TypeFlag |= SignalProperty.SignalTypeEnum.Online | SignalProperty.SignalTypeEnum.Custom1 | SignalProperty.SignalTypeEnum.CustomLua;
        objectSignalInfo.sigProp.Priority = 1;
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, ordinal, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    /// <summary>
    /// t and i default to empty strings and are always written over the template's type and index,
    /// so a call that omits them clears any type or index the template carried.
    /// </summary>
    public static ObjectTypeInfo GetTemp(ObjectTypes.ObjEnum providerObj, int ordinal, double min, double max, string ide, string t="", string i="")
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Tem");
        objectSignalInfo.sigProp.SignalVarName = "Tem";
        objectSignalInfo.sigProp.SignalVarType = t;
        objectSignalInfo.sigProp.SignalVarIndex = i;
        objectSignalInfo.sigProp.TypeFlag |= SignalProperty.SignalTypeEnum.Online | SignalProperty.SignalTypeEnum.Custom1 | SignalProperty.SignalTypeEnum.CustomLua;
        // min and max are written exactly as given, and their order is not checked.
        objectSignalInfo.sigProp.ValueMin = min;
        objectSignalInfo.sigProp.ValueMax = max;
        // Dp2 resolution is set only for temperatures built here. GetTempCP keeps the template's
        // resolution.
        objectSignalInfo.sigProp.Resolution = Resolution.ResolutionEnum.Dp2;
        // For SHE5XWLS4WFT, Priority stays as the template set it; every other provider gets 1.
        if (providerObj != ObjectTypes.ObjEnum.SHE5XWLS4WFT
         && providerObj != ObjectTypes.ObjEnum.SHE5XWLS4WFT)
        {
            objectSignalInfo.sigProp.Priority = 1;
        }

        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, ordinal, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    /// <summary>
    /// The fixed range of -40 to 80 and Priority 2 set this builder apart from GetTemp; type and
    /// index are not touched, so they stay as the Tem template has them.
    /// </summary>
    public static ObjectTypeInfo GetTempCP(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Tem");
        objectSignalInfo.sigProp.SignalVarName = "Tem";
        objectSignalInfo.sigProp.TypeFlag |= SignalProperty.SignalTypeEnum.Online | SignalProperty.SignalTypeEnum.Custom1 | SignalProperty.SignalTypeEnum.CustomLua;
        objectSignalInfo.sigProp.ValueMin = -40;
        objectSignalInfo.sigProp.ValueMax = 80;
        objectSignalInfo.sigProp.Priority = 2;
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, ordinal, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    /// <summary>
    /// As in GetTemp, the range comes from the caller, while GetHumidity and GetWindSpeed keep the
    /// template's range.
    /// </summary>
    public static ObjectTypeInfo GetLux(ObjectTypes.ObjEnum providerObj , int ordinal, double min, double max, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Lux");
        objectSignalInfo.sigProp.SignalVarName = "Lux";
        objectSignalInfo.sigProp.TypeFlag |= SignalProperty.SignalTypeEnum.Online | SignalProperty.SignalTypeEnum.Custom1 | SignalProperty.SignalTypeEnum.CustomLua;
        objectSignalInfo.sigProp.ValueMin = min;
        objectSignalInfo.sigProp.ValueMax = max;
        objectSignalInfo.sigProp.Priority = 1;
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, ordinal, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    public static ObjectTypeInfo GetWindSpeed(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("Wind");
        objectSignalInfo.sigProp.SignalVarName = "Wind";
        objectSignalInfo.sigProp.TypeFlag |= SignalProperty.SignalTypeEnum.Online | SignalProperty.SignalTypeEnum.Custom1 | SignalProperty.SignalTypeEnum.CustomLua;
        objectSignalInfo.sigProp.Priority = 1;
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, ordinal, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    /// <summary>
    /// This is the only builder in this class that sets SigClass, here to 3.
    /// </summary>
    public static ObjectTypeInfo GetCO2(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("CO2");
        objectSignalInfo.sigProp.TypeFlag |= SignalProperty.SignalTypeEnum.Online | SignalProperty.SignalTypeEnum.Custom1 | SignalProperty.SignalTypeEnum.CustomLua;
        objectSignalInfo.sigProp.SigClass = 3;
        objectSignalInfo.sigProp.SignalVarName = "CO2";
        objectSignalInfo.sigProp.Priority = 1;
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, ordinal, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        return result;
    }

    /// <summary>
    /// CanChangeSignalTag1 is set after AddToModuleSignalObject instead of in the initializer as
    /// GetInputX does; either way the value ends up on result.
    /// </summary>
    public static ObjectTypeInfo GetInput10V(ObjectTypes.ObjEnum providerObj , int ordinal, string varIndex, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("AnaInV10");
        objectSignalInfo.sigProp.SignalVarName = "AnaInV10";
        objectSignalInfo.sigProp.SignalVarIndex = varIndex;
        objectSignalInfo.sigProp.Priority = 1;
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, ordinal, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        result.CanChangeSignalTag1 = true;
        return result;
    }

    public static ObjectTypeInfo GetInput20mA(ObjectTypes.ObjEnum providerObj, int ordinal, string varIndex, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("AnaInA20");
        objectSignalInfo.sigProp.SignalVarName = "AnaInA20";
        objectSignalInfo.sigProp.SignalVarIndex = varIndex;
        objectSignalInfo.sigProp.Priority = 1;
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, ordinal, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        result.CanChangeSignalTag1 = true;
        return result;
    }

    /// <summary>
    /// This builder takes no varIndex, so SignalVarIndex keeps the template's value, while the icon
    /// path replaces the template's icon with the potentiometer SVG.
    /// </summary>
    public static ObjectTypeInfo GetPotentiometer(ObjectTypes.ObjEnum providerObj, int ordinal, string ide)
    {
        ObjectSignalInfo objectSignalInfo = ObjectTypeManager.Instance.GetObjectSignalInfoFromVarName("AnaInPot");
        objectSignalInfo.sigProp.SignalVarName = "AnaInPot";
        objectSignalInfo.sigProp.Icon = @"Signals/Input/Potentiometer.svg";
        objectSignalInfo.sigProp.Priority = 1;
        ObjectTypeInfo result = new ObjectTypeInfo(providerObj, ordinal, ide);
        result.AddToModuleSignalObject(objectSignalInfo);
        result.CanChangeSignalTag1 = true;
        return result;
    }
}
