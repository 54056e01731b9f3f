/*
 * Builds ObjectTypeInfo records for a delay-timer function block and its three signals, using the
 * same steps as the temperature-zone builder. Get returns the record for the block. GetSignal
 * creates a signal record owned by FnTimerDelay, fills its ObjectSignalInfo from a switch on the
 * signal type, attaches it, sets the shared variable name FxTimerDelay and returns the record.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerDelay;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnTimerDelay
{
    public static ObjectTypeInfo Get()
    {
        return new ObjectTypeInfo
        {
            IsFunction = true,
            PartNumber = "FxTimerDelay",
            DefaultName = Localization.Keys.Function.Timer.Delay.DefaultNames.Name,
            Description = Localization.Keys.Function.Timer.Delay.DefaultNames.Description,
        };
    }

    public static ObjectTypeInfo GetSignal(
        ObjectTypes.ObjEnum objType,
        int ordinal)
    {
        // ordinal goes unchanged into the constructor, and ProviderObj ties the signal to the
        // FnTimerDelay block whatever objType is passed.
        var objTypeInfo = new ObjectTypeInfo(
                objType,
                ordinal,
                string.Empty)
            {
                IsSignalFunction = true,
                ProviderObj = ObjectTypes.ObjEnum.FnTimerDelay,
            };

        var objectSignalInfo = new ObjectSignalInfo();

        // Class 4 applies to every signal, including a type the switch does not list; such a
        // signal gets no index, kind or names.
        objectSignalInfo.sigProp.SigClass = 4;

        switch (objType)
        {
            // The main output (01) and the custom output (03) are digital signals with no range,
            // unit or labels. The state signal (02) sits between them.
            case ObjectTypes.ObjEnum.FnTimerDelayMain:
                objectSignalInfo.sigProp.SignalVarIndex = "01";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxDigital;
                objectSignalInfo.sigProp.Modality = "FxDigital";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.Timer.Delay.DefaultNames
                        .FnTimerDelayMain.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.Timer.Delay.DefaultNames
                        .FnTimerDelayMain.Description;
                break;

            case ObjectTypes.ObjEnum.FnTimerDelayState:
                objectSignalInfo.sigProp.SignalVarIndex = "02";
                objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                // The state signal spans 1 to 6 with labels from TimerDelayEnum.GetMapState, and
                // it uses the plain FxState modality rather than a modality string of its own.
                objectSignalInfo.sigProp.ValueMin = 1;
                objectSignalInfo.sigProp.ValueMax = 6;
                objectSignalInfo.sigProp.Modality = "FxState";
                objectSignalInfo.sigProp.StateLabels
                    = TimerDelayEnum.GetMapState();
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.Timer.Delay.DefaultNames
                        .FnTimerDelayState.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.Timer.Delay.DefaultNames
                        .FnTimerDelayState.Description;
                break;

            case ObjectTypes.ObjEnum.FnTimerDelayCustom1:
                objectSignalInfo.sigProp.SignalVarIndex = "03";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxDigital;
                objectSignalInfo.sigProp.Modality = "FxDigital";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.Timer.Delay.DefaultNames
                        .FnTimerDelayCustom1.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.Timer.Delay.DefaultNames
                        .FnTimerDelayCustom1.Description;
                break;
        }

        objTypeInfo.AddToFunctionSignalObject(objectSignalInfo);

        // All three signals share FxTimerDelay as their variable name, and the index 01 to 03
        // tells them apart.
        objectSignalInfo.sigProp.SignalVarName = "FxTimerDelay";

        return objTypeInfo;
    }
}
