/*
 * Defines the counter function block with six signals. Get returns the block-level descriptor.
 * GetSignal fills one ObjectSignalInfo according to objType, attaches it to a descriptor supplied
 * by FnCounter and names the signal variable FxCounter. Some signals also change the returned
 * descriptor itself: the main signal enables CanChangeSignalTag1 on it.
 */
using FENTATIA.Localization;
using FENTATIA.ObjectModel;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnCounter
{
	public static ObjectTypeInfo Get()
	{
		return new ObjectTypeInfo
		{
			IsFunction = true,
			PartNumber = "FxCounter",
			DefaultName = Keys.Function.Counter.DefaultNames.Name,
			Description = Keys.Function.Counter.DefaultNames.Description
		};
	}

	/// <summary>
	/// An objType outside the six cases still returns a descriptor, with a signal that carries only
	/// SigClass 4 and the variable name.
	/// </summary>
	public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
	{
		var objectTypeInfo = new ObjectTypeInfo(objType, ordinal, "");
		objectTypeInfo.IsSignalFunction = true;
		objectTypeInfo.ProviderObj = ObjectTypes.ObjEnum.FnCounter;
		ObjectSignalInfo item = new ObjectSignalInfo();
		item.sigProp.SigClass = 4;
		switch (objType)
		{
			case ObjectTypes.ObjEnum.FnCounterMain:
				item.sigProp.SignalVarIndex = "01";
				// The main signal uses the math type flag rather than the digital flag used as
				// main by the simpler blocks, with the FxAnalogCounter modality.
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxMath;
				item.sigProp.Modality = "FxAnalogCounter";
				item.DefaultName = Keys.Function.Counter.DefaultNames.FnCounterMain.Name;
				item.Description = Keys.Function.Counter.DefaultNames.FnCounterMain.Description;
				// This flag is set on the descriptor, not on the signal info, and only for the
				// main signal in this file.
				objectTypeInfo.CanChangeSignalTag1 = true;
				break;
			case ObjectTypes.ObjEnum.FnCounterState:
				item.sigProp.SignalVarIndex = "02";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
				// The state signal allows just 1.0 to 2.0, with labels from CounterEnum.
				item.sigProp.ValueMin = 1.0;
				item.sigProp.ValueMax = 2.0;
				item.sigProp.Modality = "FxState";
				item.sigProp.StateLabels = CounterEnum.GetMapState();
				item.DefaultName = Keys.Function.Counter.DefaultNames.FnCounterState.Name;
				item.Description = Keys.Function.Counter.DefaultNames.FnCounterState.Description;
				break;
			case ObjectTypes.ObjEnum.FnCounterCustom:
				item.sigProp.SignalVarIndex = "03";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.Counter.DefaultNames.FnCounterCustom.Name;
				item.Description = Keys.Function.Counter.DefaultNames.FnCounterCustom.Description;
				break;
			case ObjectTypes.ObjEnum.FnCounterInputAdjustable:
				item.sigProp.SignalVarIndex = "04";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
				// Both adjustable and counter inputs are analog and share the FxAnalogCounter
				// modality with the main signal. They set no range.
				item.sigProp.Modality = "FxAnalogCounter";
				item.DefaultName = Keys.Function.Counter.DefaultNames.FnCounterInputAdjustable.Name;
				item.Description = Keys.Function.Counter.DefaultNames.FnCounterInputAdjustable.Description;
				break;
			case ObjectTypes.ObjEnum.FnCounterInputCounter:
				item.sigProp.SignalVarIndex = "05";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
				item.sigProp.Modality = "FxAnalogCounter";
				item.DefaultName = Keys.Function.Counter.DefaultNames.FnCounterInputCounter.Name;
				item.Description = Keys.Function.Counter.DefaultNames.FnCounterInputCounter.Description;
				break;
			case ObjectTypes.ObjEnum.FnCounterInputAdjustableRollover:
				item.sigProp.SignalVarIndex = "06";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
				item.sigProp.Modality = "FxAnalog";
				item.sigProp.ValueMin = 0.0;
				// The rollover input is limited to 0 to 2000000000. That upper bound is below
				// Int32.MaxValue (2147483647). It uses the plain FxAnalog modality.
				item.sigProp.ValueMax = 2000000000.0;
				item.DefaultName = Keys.Function.Counter.DefaultNames.FnCounterInputAdjustableRollover.Name;
				item.Description = Keys.Function.Counter.DefaultNames.FnCounterInputAdjustableRollover.Description;
				break;
		}

		objectTypeInfo.AddToFunctionSignalObject(item);
		item.sigProp.SignalVarName = "FxCounter";
		return objectTypeInfo;
	}
}
