/*
 * Builds ObjectTypeInfo records for a recycle-timer function block and its three signals. Get
 * returns the record for the block. GetSignal creates a signal record owned by FnTimerRecycle,
 * fills its ObjectSignalInfo from a switch on the signal type, attaches it, names it
 * FxTimerRecycle and returns the record.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnTimerRecycle;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnTimerRecycle
{
    public static ObjectTypeInfo Get()
    {
        return new ObjectTypeInfo
        {
            IsFunction = true,
            PartNumber = "FxTimerRecycle",
            DefaultName = Localization.Keys.Function.Timer.Recycle.DefaultNames.Name,
            Description = Localization.Keys.Function.Timer.Recycle.DefaultNames.Description,
        };
    }

    public static ObjectTypeInfo GetSignal(
        ObjectTypes.ObjEnum objType,
        int ordinal)
    {
        // ordinal goes unchanged into the constructor, and ProviderObj ties every signal record to
        // the FnTimerRecycle block.
        var objTypeInfo = new ObjectTypeInfo(
                objType,
                ordinal,
                string.Empty)
            {
                IsSignalFunction = true,
                ProviderObj = ObjectTypes.ObjEnum.FnTimerRecycle,
            };

        var objectSignalInfo = new ObjectSignalInfo();

        // Class 4 holds for all signals; an objType with no matching case gets only this value and
        // the shared variable name.
        objectSignalInfo.sigProp.SigClass = 4;

        switch (objType)
        {
            // The main output (01) and the custom output (03) are digital signals with no range,
            // unit or state labels.
            case ObjectTypes.ObjEnum.FnTimerRecycleMain:
                objectSignalInfo.sigProp.SignalVarIndex = "01";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxDigital;
                objectSignalInfo.sigProp.Modality = "FxDigital";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.Timer.Recycle.DefaultNames
                        .FnTimerRecycleMain.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.Timer.Recycle.DefaultNames.
                        FnTimerRecycleMain.Description;
                break;

            case ObjectTypes.ObjEnum.FnTimerRecycleState:
                objectSignalInfo.sigProp.SignalVarIndex = "02";
                objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
                // The state signal spans 1 to 6, as the delay timer's state does, with labels from
                // TimerRecycleEnum.GetMapState and the FxState modality.
                objectSignalInfo.sigProp.ValueMin = 1;
                objectSignalInfo.sigProp.ValueMax = 6;
                objectSignalInfo.sigProp.Modality = "FxState";
                objectSignalInfo.sigProp.StateLabels
                    = TimerRecycleEnum.GetMapState();
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.Timer.Recycle
                        .DefaultNames.FnTimerRecycleState.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.Timer.Recycle
                        .DefaultNames.FnTimerRecycleState.Description;
                break;

            case ObjectTypes.ObjEnum.FnTimerRecycleCustom1:
                objectSignalInfo.sigProp.SignalVarIndex = "03";
                objectSignalInfo.sigProp.TypeFlag
                    = ObjectTypes.DefaultFxDigital;
                objectSignalInfo.sigProp.Modality = "FxDigital";
                objectSignalInfo.DefaultName
                    = Localization.Keys.Function.Timer.Recycle
                        .DefaultNames.FnTimerRecycleCustom1.Name;
                objectSignalInfo.Description
                    = Localization.Keys.Function.Timer.Recycle
                        .DefaultNames.FnTimerRecycleCustom1.Description;
                break;
        }

        objTypeInfo.AddToFunctionSignalObject(objectSignalInfo);

        // All three signals share FxTimerRecycle as their variable name, and the index 01 to 03
        // tells them apart.
        objectSignalInfo.sigProp.SignalVarName = "FxTimerRecycle";

        return objTypeInfo;
    }
}
