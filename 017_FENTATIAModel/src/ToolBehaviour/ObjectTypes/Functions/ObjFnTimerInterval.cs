/*
 * Builds ObjectTypeInfo records for an interval-timer function block and its three signals. Get
 * returns the record for the block. GetSignal creates a signal record owned by FnTimerInterval,
 * fills its ObjectSignalInfo from a switch on the requested type, attaches it, sets the shared
 * variable name FxTimerInterval and returns the record.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerInterval;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnTimerInterval
{
    public static ObjectTypeInfo Get()
    {
        return new ObjectTypeInfo
        {
            IsFunction = true,
            PartNumber = "FxTimerInterval",
            DefaultName = Localization.Keys.Function.Timer.Interval.DefaultNames.Name,
            Description = Localization.Keys.Function.Timer.Interval.DefaultNames.Description,
        };
    }

    public static ObjectTypeInfo GetSignal(
        ObjectTypes.ObjEnum objType,
        int ordinal)
    {
        // ordinal goes unchanged into the constructor, and ProviderObj links the signal to the
        // FnTimerInterval block for every objType.
        var objTypeInfo = new ObjectTypeInfo(
                objType,
                ordinal,
                string.Empty)
            {
                IsSignalFunction = true,
                ProviderObj = ObjectTypes.ObjEnum.FnTimerInterval,
            };

        var objectSignalInfo = new ObjectSignalInfo();

        // Class 4 is set before the switch, so a type with no matching case still gets it but
        // nothing else.
        objectSignalInfo.sigProp.SigClass = 4;

        switch (objType)
        {
            // The main output (01) and the custom output (03) are digital signals that set only
            // the index, kind, modality and names.
            case ObjectTypes.ObjEnum.FnTimerIntervalMain:
                objectSignalInfo.sigProp.SignalVarIndex = "01";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxDigital;
                objectSignalInfo.sigProp.Modality = "FxDigital";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.Timer.Interval.DefaultNames
                        .FnTimerIntervalMain.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.Timer.Interval.DefaultNames
                        .FnTimerIntervalMain.Description;
                break;

            case ObjectTypes.ObjEnum.FnTimerIntervalState:
                objectSignalInfo.sigProp.SignalVarIndex = "02";
                objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                // Unlike the delay and recycle timers, whose states span 1 to 6, this state signal
                // spans 1 to 4, with labels from TimerIntervalEnum.GetMapState and the FxState
                // modality.
                objectSignalInfo.sigProp.ValueMin = 1;
                objectSignalInfo.sigProp.ValueMax = 4;
                objectSignalInfo.sigProp.Modality = "FxState";
                objectSignalInfo.sigProp.StateLabels
                    = TimerIntervalEnum.GetMapState();
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.Timer.Interval
                        .DefaultNames.FnTimerIntervalState.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.Timer.Interval
                        .DefaultNames.FnTimerIntervalState.Description;
                break;

            case ObjectTypes.ObjEnum.FnTimerIntervalCustom1:
                objectSignalInfo.sigProp.SignalVarIndex = "03";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxDigital;
                objectSignalInfo.sigProp.Modality = "FxDigital";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.Timer.Interval
                        .DefaultNames.FnTimerIntervalCustom1.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.Timer.Interval
                        .DefaultNames.FnTimerIntervalCustom1.Description;
                break;
        }

        objTypeInfo.AddToFunctionSignalObject(objectSignalInfo);

        // FxTimerInterval is shared by all three signals; SignalVarIndex 01, 02 or 03 tells them
        // apart.
        objectSignalInfo.sigProp.SignalVarName = "FxTimerInterval";

        return objTypeInfo;
    }
}
