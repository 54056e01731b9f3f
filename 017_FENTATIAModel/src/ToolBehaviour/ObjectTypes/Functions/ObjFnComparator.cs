/*
 * Defines the comparator function block with seven signals in slots 01 to 07. Get describes the
 * block itself. GetSignal builds the descriptor for one signal. Slots 01 and 03 are digital, slot
 * 02 is the state signal, and slots 04 to 07 are analog: the analog output, the input, and the
 * high and low references. Each descriptor is marked as supplied by FnComparator, receives the
 * filled signal info, and has its variable named FxComp.
 */
using FENTATIA.Localization;
using FENTATIA.ObjectModel;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnComparator
{
	public static ObjectTypeInfo Get()
	{
		return new ObjectTypeInfo
		{
			IsFunction = true,
			PartNumber = "FxComparator",
			DefaultName = Keys.Function.Comparator.DefaultNames.Name,
			Description = Keys.Function.Comparator.DefaultNames.Description
		};
	}

	/// <summary>
	/// Every signal begins with SigClass 4. The switch has no default branch, so an unknown objType
	/// gets a signal with just that class and the variable name.
	/// </summary>
	public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
	{
		var objectTypeInfo = new ObjectTypeInfo(objType, ordinal, "");
		objectTypeInfo.IsSignalFunction = true;
		objectTypeInfo.ProviderObj = ObjectTypes.ObjEnum.FnComparator;
		ObjectSignalInfo item = new ObjectSignalInfo();
		item.sigProp.SigClass = 4;
		switch (objType)
		{
			case ObjectTypes.ObjEnum.FnComparatorMain:
				item.sigProp.SignalVarIndex = "01";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.Comparator.DefaultNames.FnComparatorMain.Name;
				item.Description = Keys.Function.Comparator.DefaultNames.FnComparatorMain.Description;
				break;
			case ObjectTypes.ObjEnum.FnComparatorState:
				item.sigProp.SignalVarIndex = "02";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
				item.sigProp.ValueMin = 1.0;
				item.sigProp.ValueMax = 6.0;
				// The state signal keeps the shared state type flag and the 1.0 to 6.0 range. Its
				// modality, however, is FxAnalogStateComparator rather than the plain FxState used
				// by the other blocks.
				item.sigProp.Modality = "FxAnalogStateComparator";
				item.sigProp.StateLabels = ComparatorEnum.GetMapState();
				item.DefaultName = Keys.Function.Comparator.DefaultNames.FnComparatorState.Name;
				item.Description = Keys.Function.Comparator.DefaultNames.FnComparatorState.Description;
				break;
			case ObjectTypes.ObjEnum.FnComparatorCustom1:
				item.sigProp.SignalVarIndex = "03";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.Comparator.DefaultNames.FnComparatorCustom1.Name;
				item.Description = Keys.Function.Comparator.DefaultNames.FnComparatorCustom1.Description;
				break;
			// Cases 04 to 07 share the analog type flag and FxAnalog modality and set no value
			// range. They differ only in slot and localization keys.
			case ObjectTypes.ObjEnum.FnComparatorAnalogOut:
				item.sigProp.SignalVarIndex = "04";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
				item.sigProp.Modality = "FxAnalog";
				item.DefaultName = Keys.Function.Comparator.DefaultNames.FnComparatorAnalogOut.Name;
				item.Description = Keys.Function.Comparator.DefaultNames.FnComparatorAnalogOut.Description;
				break;
			case ObjectTypes.ObjEnum.FnComparatorInput:
				item.sigProp.SignalVarIndex = "05";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
				item.sigProp.Modality = "FxAnalog";
				item.DefaultName = Keys.Function.Comparator.DefaultNames.FnComparatorInput.Name;
				item.Description = Keys.Function.Comparator.DefaultNames.FnComparatorInput.Description;
				break;
			case ObjectTypes.ObjEnum.FnComparatorRefHigh:
				item.sigProp.SignalVarIndex = "06";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
				item.sigProp.Modality = "FxAnalog";
				item.DefaultName = Keys.Function.Comparator.DefaultNames.FnComparatorRefHigh.Name;
				item.Description = Keys.Function.Comparator.DefaultNames.FnComparatorRefHigh.Description;
				break;
			case ObjectTypes.ObjEnum.FnComparatorRefLow:
				item.sigProp.SignalVarIndex = "07";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
				item.sigProp.Modality = "FxAnalog";
				item.DefaultName = Keys.Function.Comparator.DefaultNames.FnComparatorRefLow.Name;
				item.Description = Keys.Function.Comparator.DefaultNames.FnComparatorRefLow.Description;
				break;
		}

		objectTypeInfo.AddToFunctionSignalObject(item);
		item.sigProp.SignalVarName = "FxComp";
		return objectTypeInfo;
	}
}
