/*
 * Defines the DCT analog output function block. Get returns the block-level descriptor. GetSignal
 * builds the descriptor for one of its five signals: the analog value, the state, a custom digital
 * signal and two error signals. It picks the slot, type flag, modality and localization keys from
 * objType, attaches the signal info to a descriptor supplied by FnDctOutputAnalog and names the
 * variable FxAnaOutDct.
 */
using FENTATIA.Localization;
using FENTATIA.ObjectModel;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnDctOutputAnalog
{
	public static ObjectTypeInfo Get()
	{
		return new ObjectTypeInfo
		{
			IsFunction = true,
			PartNumber = "FxDctOutputAnalog",
			DefaultName = Keys.Function.DctOutputAnalog.DefaultNames.Name,
			Description = Keys.Function.DctOutputAnalog.DefaultNames.Description
		};
	}

	/// <summary>
	/// Every signal starts with SigClass 4. An objType outside the five cases gets no slot, type
	/// flag or names, only that class and the variable name.
	/// </summary>
	public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
	{
		var objectTypeInfo = new ObjectTypeInfo(objType, ordinal, "");
		objectTypeInfo.IsSignalFunction = true;
		objectTypeInfo.ProviderObj = ObjectTypes.ObjEnum.FnDctOutputAnalog;
		var objectSignalInfo = new ObjectSignalInfo();
		objectSignalInfo.sigProp.SigClass = 4;
		switch (objType)
		{
			case ObjectTypes.ObjEnum.FnDctOutputAnalogState:
				// The cases are not in slot order. The slot comes from SignalVarIndex, so here the
				// state is slot 02 and the value further down is slot 01.
				objectSignalInfo.sigProp.SignalVarIndex = "02";
				objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
				objectSignalInfo.sigProp.ValueMin = 1.0;
				// The state signal spans 1.0 to 3.0, with labels from DctOutputAnalogEnum.
				objectSignalInfo.sigProp.ValueMax = 3.0;
				objectSignalInfo.sigProp.Modality = "FxState";
				objectSignalInfo.sigProp.StateLabels = DctOutputAnalogEnum.GetMapState();
				objectSignalInfo.DefaultName = Keys.Function.DctOutputAnalog.DefaultNames.FnDctOutputAnalogState.Name;
				objectSignalInfo.Description = Keys.Function.DctOutputAnalog.DefaultNames.FnDctOutputAnalogState.Description;
				break;
			// The value signal is analog and sets no ValueMin or ValueMax, unlike the state
			// signal.
			case ObjectTypes.ObjEnum.FnDctOutputAnalogValue:
				objectSignalInfo.sigProp.SignalVarIndex = "01";
				objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
				objectSignalInfo.sigProp.Modality = "FxAnalog";
				objectSignalInfo.DefaultName = Keys.Function.DctOutputAnalog.DefaultNames.FnDctOutputAnalogValue.Name;
				objectSignalInfo.Description =
					Keys.Function.DctOutputAnalog.DefaultNames.FnDctOutputAnalogValue.Description;
				break;
			case ObjectTypes.ObjEnum.FnDctOutputAnalogErrorWrite:
				objectSignalInfo.sigProp.SignalVarIndex = "11";
				objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				objectSignalInfo.sigProp.Modality = "FxDigital";
				objectSignalInfo.DefaultName =
					Keys.Function.DctOutputAnalog.DefaultNames.FnDctOutputAnalogErrorWrite.Name;
				objectSignalInfo.Description =
					Keys.Function.DctOutputAnalog.DefaultNames.FnDctOutputAnalogErrorWrite.Description;
				break;
			case ObjectTypes.ObjEnum.FnDctOutputAnalogErrorInput:
				objectSignalInfo.sigProp.SignalVarIndex = "11";
				objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				objectSignalInfo.sigProp.Modality = "FxDigital";
				objectSignalInfo.DefaultName =
					Keys.Function.DctOutputAnalog.DefaultNames.FnDctOutputAnalogErrorInput.Name;
				objectSignalInfo.Description =
					Keys.Function.DctOutputAnalog.DefaultNames.FnDctOutputAnalogErrorInput.Description;
				break;
			// The custom signal takes slot 03 with the digital type flag and FxDigital modality,
			// like the custom signals of the other blocks.
			case ObjectTypes.ObjEnum.FnDctOutputAnalogCustom1:
				objectSignalInfo.sigProp.SignalVarIndex = "03";
				objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				objectSignalInfo.sigProp.Modality = "FxDigital";
				objectSignalInfo.DefaultName = Keys.Function.DctOutputAnalog.DefaultNames.FnDctOutputAnalogCustom1.Name;
				objectSignalInfo.Description =
					Keys.Function.DctOutputAnalog.DefaultNames.FnDctOutputAnalogCustom1.Description;
				break;
		}

		objectTypeInfo.AddToFunctionSignalObject(objectSignalInfo);
		objectSignalInfo.sigProp.SignalVarName = "FxAnaOutDct";
		return objectTypeInfo;
	}
}
