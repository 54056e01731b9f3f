/*
 * Defines the counter alarm function block with nine signals. Get describes the block itself.
 * GetSignal maps objType to slot, type flag, modality and localization keys. The state signal
 * takes slot 01, the count value and count delta take slots 02 and 03, time takes slot 04, and
 * slots 05 to 09 are digital signals. Each result is supplied by FnCounterAlarm and gets the
 * FxCounterAlarm variable name after the signal info is attached.
 */
using FENTATIA.Localization;
using FENTATIA.ObjectModel;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnCounterAlarm
{
	public static ObjectTypeInfo Get()
	{
		return new ObjectTypeInfo
		{
			IsFunction = true,
			PartNumber = "FxCounterAlarm",
			DefaultName = Keys.Function.CounterAlarm.DefaultNames.Name,
			Description = Keys.Function.CounterAlarm.DefaultNames.Description
		};
	}

	/// <summary>
	/// The switch has no default branch. An unknown objType leaves the signal with only SigClass 4
	/// and the variable name.
	/// </summary>
	public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
	{
		var objectTypeInfo = new ObjectTypeInfo(objType, ordinal, "");
		objectTypeInfo.IsSignalFunction = true;
		objectTypeInfo.ProviderObj = ObjectTypes.ObjEnum.FnCounterAlarm;
		ObjectSignalInfo item = new ObjectSignalInfo();
		item.sigProp.SigClass = 4;
		switch (objType)
		{
			// Here the state signal occupies slot 01, unlike the other blocks in this folder,
			// where slot 01 is the main signal and the state is in slot 02.
			case ObjectTypes.ObjEnum.FnCounterAlarmState:
				item.sigProp.SignalVarIndex = "01";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
				item.sigProp.ValueMin = 1.0;
				// The state range is 1.0 to 10.0, the widest in these files; CounterAlarmEnum
				// supplies the labels.
				item.sigProp.ValueMax = 10.0;
				item.sigProp.Modality = "FxState";
				item.sigProp.StateLabels = CounterAlarmEnum.GetMapState();
				item.DefaultName = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmState.Name;
				item.Description = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmState.Description;
				break;
			case ObjectTypes.ObjEnum.FnCounterAlarmCountValue:
				item.sigProp.SignalVarIndex = "02";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxMath;
				item.sigProp.Modality = "FxAnalogCounterAlarm";
				item.DefaultName = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmCountValue.Name;
				item.Description = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmCountValue.Description;
				// Both count signals use the math type flag and enable CanChangeSignalTag1 on the
				// returned descriptor. No other case here sets that flag.
				objectTypeInfo.CanChangeSignalTag1 = true;
				break;
			case ObjectTypes.ObjEnum.FnCounterAlarmCountDelta:
				item.sigProp.SignalVarIndex = "03";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxMath;
				item.sigProp.Modality = "FxAnalogCounterAlarm";
				item.DefaultName = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmCountDelta.Name;
				item.Description = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmCountDelta.Description;
				objectTypeInfo.CanChangeSignalTag1 = true;
				break;
			case ObjectTypes.ObjEnum.FnCounterAlarmTime:
				item.sigProp.SignalVarIndex = "04";
				// Time is analog but shares the FxAnalogCounterAlarm modality of the count
				// signals. It has no range set.
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
				item.sigProp.Modality = "FxAnalogCounterAlarm";
				item.DefaultName = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmTime.Name;
				item.Description = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmTime.Description;
				break;
			// Slots 05 to 09 (warning, alarm, alarm input, enable, custom) are identical apart
			// from slot and localization keys: each uses the digital type flag and FxDigital
			// modality.
			case ObjectTypes.ObjEnum.FnCounterAlarmWarning:
				item.sigProp.SignalVarIndex = "05";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmWarning.Name;
				item.Description = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmWarning.Description;
				break;
			case ObjectTypes.ObjEnum.FnCounterAlarmAlarm:
				item.sigProp.SignalVarIndex = "06";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmAlarm.Name;
				item.Description = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmAlarm.Description;
				break;
			case ObjectTypes.ObjEnum.FnCounterAlarmInputAlarm:
				item.sigProp.SignalVarIndex = "07";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmInputAlarm.Name;
				item.Description = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmInputAlarm.Description;
				break;
			case ObjectTypes.ObjEnum.FnCounterAlarmEnable:
				item.sigProp.SignalVarIndex = "08";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmEnable.Name;
				item.Description = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmEnable.Description;
				break;
			case ObjectTypes.ObjEnum.FnCounterAlarmCustom1:
				item.sigProp.SignalVarIndex = "09";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmCustom1.Name;
				item.Description = Keys.Function.CounterAlarm.DefaultNames.FnCounterAlarmCustom1.Description;
				break;
		}

		objectTypeInfo.AddToFunctionSignalObject(item);
		item.sigProp.SignalVarName = "FxCounterAlarm";
		return objectTypeInfo;
	}
}
