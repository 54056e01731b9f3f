/*
 * Defines the astronomical clock function block for the tool. Get returns the descriptor of the
 * block itself. GetSignal builds the descriptor of one of its three signals: it chooses the slot,
 * type flag, modality, range and localized name keys from the requested enum value. It then marks
 * the result as a signal function supplied by FnAstronomicalClock, attaches the signal info and
 * names the signal variable FxAstroClock.
 */
using FENTATIA.Localization;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnAstronomicalClock
{
	/// <summary>
	/// Sets only the function flag, part number and localization keys through the object
	/// initializer; no object type or ordinal is passed here, unlike GetSignal.
	/// </summary>
	public static ObjectTypeInfo Get()
	{
		return new ObjectTypeInfo
		{
			IsFunction = true,
			PartNumber = "FxAstronomicalClock",
			DefaultName = Keys.Function.AstronomicalClock.DefaultNames.Name,
			Description = Keys.Function.AstronomicalClock.DefaultNames.Description
		};
	}

	/// <summary>
	/// The switch has no default branch. Any objType other than the three listed cases still yields
	/// a descriptor, but its signal carries only SigClass 4 and the variable name.
	/// </summary>
	public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
	{
		var objectTypeInfo = new ObjectTypeInfo(objType, ordinal, "");
		objectTypeInfo.IsSignalFunction = true;
		objectTypeInfo.ProviderObj = ObjectTypes.ObjEnum.FnAstronomicalClock;
		ObjectSignalInfo item = new ObjectSignalInfo();
		item.sigProp.SigClass = 4;
		switch (objType)
		{
			case ObjectTypes.ObjEnum.FnAstronomicalClockMain:
				item.sigProp.SignalVarIndex = "01";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.AstronomicalClock.DefaultNames.FnAstronomicalClockMain.Name;
				item.Description = Keys.Function.AstronomicalClock.DefaultNames.FnAstronomicalClockMain.Description;
				break;
			case ObjectTypes.ObjEnum.FnAstronomicalClockState:
				item.sigProp.SignalVarIndex = "02";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
				// The state signal spans 1.0 to 7.0, and the label for each state comes from
				// AstronomicalClockEnum.
				item.sigProp.ValueMin = 1.0;
				item.sigProp.ValueMax = 7.0;
				item.sigProp.Modality = "FxState";
				item.sigProp.StateLabels = AstronomicalClockEnum.GetMapState();
				item.DefaultName = Keys.Function.AstronomicalClock.DefaultNames.FnAstronomicalClockState.Name;
				item.Description = Keys.Function.AstronomicalClock.DefaultNames.FnAstronomicalClockState.Description;
				break;
			case ObjectTypes.ObjEnum.FnAstronomicalClockCustom1:
				item.sigProp.SignalVarIndex = "03";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.AstronomicalClock.DefaultNames.FnAstronomicalClockCustom1.Name;
				item.Description = Keys.Function.AstronomicalClock.DefaultNames.FnAstronomicalClockCustom1.Description;
				break;
		}

		objectTypeInfo.AddToFunctionSignalObject(item);
		item.sigProp.SignalVarName = "FxAstroClock";
		return objectTypeInfo;
	}
}
