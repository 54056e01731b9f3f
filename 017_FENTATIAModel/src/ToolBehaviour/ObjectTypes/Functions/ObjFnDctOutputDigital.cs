/*
 * Defines the DCT digital output function block. Get returns the descriptor of the block, and
 * GetSignal builds the descriptor for one of its five signals chosen by objType: value, state, two
 * error signals and a custom signal. Each branch sets slot, type flag, modality and localization
 * keys on a fresh ObjectSignalInfo. The info is then attached to the descriptor, and the signal
 * variable name is assigned.
 */
using FENTATIA.Localization;
using FENTATIA.ObjectModel;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputAnalog;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnDctOutputDigital
{
	/// <summary>
	/// Block-level descriptor: function flag, part number FxDctOutputDigital and the localization
	/// keys for its name and description.
	/// </summary>
	public static ObjectTypeInfo Get()
	{
		return new ObjectTypeInfo
		{
			IsFunction = true,
			PartNumber = "FxDctOutputDigital",
			DefaultName = Keys.Function.DctOutputDigital.DefaultNames.Name,
			Description = Keys.Function.DctOutputDigital.DefaultNames.Description
		};
	}

	/// <summary>
	/// The switch has no default branch. An objType not listed below still returns a descriptor,
	/// and its signal holds only SigClass 4 and the variable name.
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
			case ObjectTypes.ObjEnum.FnDctOutputDigitalState:
				// Slots are set per case rather than by case order: state is slot 02, value is
				// slot 01 and custom is slot 03.
				objectSignalInfo.sigProp.SignalVarIndex = "02";
				objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
				// The state range is 1.0 to 3.0, and labels come from
				// DctOutputAnalogEnum.GetMapState.
				objectSignalInfo.sigProp.ValueMin = 1.0;
				objectSignalInfo.sigProp.ValueMax = 3.0;
				objectSignalInfo.sigProp.Modality = "FxState";
				objectSignalInfo.sigProp.StateLabels = DctOutputAnalogEnum.GetMapState();
				objectSignalInfo.DefaultName = Keys.Function.DctOutputDigital.DefaultNames.FnDctOutputDigitalState.Name;
				objectSignalInfo.Description =
					Keys.Function.DctOutputDigital.DefaultNames.FnDctOutputDigitalState.Description;
				break;
			case ObjectTypes.ObjEnum.FnDctOutputDigitalValue:
				objectSignalInfo.sigProp.SignalVarIndex = "01";
				// The value signal is given the analog type flag and FxAnalog modality, with no
				// range set.
				objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxAnalog;
				objectSignalInfo.sigProp.Modality = "FxAnalog";
				objectSignalInfo.DefaultName = Keys.Function.DctOutputDigital.DefaultNames.FnDctOutputDigitalValue.Name;
				objectSignalInfo.Description =
					Keys.Function.DctOutputDigital.DefaultNames.FnDctOutputDigitalValue.Description;
				break;
			case ObjectTypes.ObjEnum.FnDctOutputDigitalErrorWrite:
				objectSignalInfo.sigProp.SignalVarIndex = "11";
				objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				objectSignalInfo.sigProp.Modality = "FxDigital";
				objectSignalInfo.DefaultName =
					Keys.Function.DctOutputDigital.DefaultNames.FnDctOutputDigitalErrorWrite.Name;
				objectSignalInfo.Description =
					Keys.Function.DctOutputDigital.DefaultNames.FnDctOutputDigitalErrorWrite.Description;
				break;
			case ObjectTypes.ObjEnum.FnDctOutputDigitalErrorInput:
				objectSignalInfo.sigProp.SignalVarIndex = "11";
				objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				objectSignalInfo.sigProp.Modality = "FxDigital";
				objectSignalInfo.DefaultName =
					Keys.Function.DctOutputDigital.DefaultNames.FnDctOutputDigitalErrorInput.Name;
				objectSignalInfo.Description =
					Keys.Function.DctOutputDigital.DefaultNames.FnDctOutputDigitalErrorInput.Description;
				break;
			// The custom signal takes slot 03 as a digital signal with FxDigital modality.
			case ObjectTypes.ObjEnum.FnDctOutputDigitalCustom1:
				objectSignalInfo.sigProp.SignalVarIndex = "03";
				objectSignalInfo.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				objectSignalInfo.sigProp.Modality = "FxDigital";
				objectSignalInfo.DefaultName =
					Keys.Function.DctOutputDigital.DefaultNames.FnDctOutputDigitalCustom1.Name;
				objectSignalInfo.Description =
					Keys.Function.DctOutputDigital.DefaultNames.FnDctOutputDigitalCustom1.Description;
				break;
		}

		objectTypeInfo.AddToFunctionSignalObject(objectSignalInfo);
		objectSignalInfo.sigProp.SignalVarName = "FxAnaOutDct";
		return objectTypeInfo;
	}
}
