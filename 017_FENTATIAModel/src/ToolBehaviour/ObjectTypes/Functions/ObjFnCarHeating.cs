/*
 * Defines the car heating function block with three signals. Get returns the block-level
 * descriptor. GetSignal takes an objType and an ordinal and fills one ObjectSignalInfo: slot 01 is
 * the digital main signal, slot 02 is the state signal and slot 03 is the digital custom signal.
 * That info is attached to a descriptor whose provider is FnCarHeating, and its variable name is
 * set to FxCarHeating.
 */
using FENTATIA.Localization;
using FENTATIA.ObjectModel;
using Keys = FENTATIA.Localization.Keys;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnCarHeating
{
	public static ObjectTypeInfo Get()
	{
		return new ObjectTypeInfo
		{
			IsFunction = true,
			PartNumber = "FxCarHeating",
			DefaultName = Keys.Function.CarHeating.DefaultNames.Name,
			Description = Keys.Function.CarHeating.DefaultNames.Description
		};
	}

	/// <summary>
	/// An unmatched objType skips every case, so the attached signal keeps only SigClass 4 and the
	/// FxCarHeating variable name.
	/// </summary>
	public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
	{
		var objectTypeInfo = new ObjectTypeInfo(objType, ordinal, "");
		objectTypeInfo.IsSignalFunction = true;
		objectTypeInfo.ProviderObj = ObjectTypes.ObjEnum.FnCarHeating;
		ObjectSignalInfo item = new ObjectSignalInfo();
		item.sigProp.SigClass = 4;
		switch (objType)
		{
			case ObjectTypes.ObjEnum.FnCarHeatingMain:
				item.sigProp.SignalVarIndex = "01";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.CarHeating.DefaultNames.FnCarHeatingMain.Name;
				item.Description = Keys.Function.CarHeating.DefaultNames.FnCarHeatingMain.Description;
				break;
			case ObjectTypes.ObjEnum.FnCarHeatingState:
				item.sigProp.SignalVarIndex = "02";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
				item.sigProp.ValueMin = 1.0;
				// This state signal has the widest range of these three-signal blocks, 1.0 to 9.0,
				// with labels from CarHeatingEnum.
				item.sigProp.ValueMax = 9.0;
				item.sigProp.Modality = "FxState";
				item.sigProp.StateLabels = CarHeatingEnum.GetMapState();
				item.DefaultName = Keys.Function.CarHeating.DefaultNames.FnCarHeatingState.Name;
				item.Description = Keys.Function.CarHeating.DefaultNames.FnCarHeatingState.Description;
				break;
			case ObjectTypes.ObjEnum.FnCarHeatingCustom1:
				item.sigProp.SignalVarIndex = "03";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.CarHeating.DefaultNames.FnCarHeatingCustom1.Name;
				item.Description = Keys.Function.CarHeating.DefaultNames.FnCarHeatingCustom1.Description;
				break;
		}

		objectTypeInfo.AddToFunctionSignalObject(item);
		item.sigProp.SignalVarName = "FxCarHeating";
		return objectTypeInfo;
	}
}
