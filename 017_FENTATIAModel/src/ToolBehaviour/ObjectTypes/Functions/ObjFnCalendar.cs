/*
 * Defines the calendar function block. Get describes the block itself, and GetSignal builds the
 * descriptor for its main, state or custom signal, chosen by objType. Every signal starts with
 * SigClass 4 and then gets its own slot, type flag, modality and localization keys. The filled
 * signal info is attached to a descriptor marked as supplied by FnCalendar, and the signal
 * variable is named FxCalendar.
 */
using FENTATIA.Localization;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCalendar;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes.Functions;

public static class ObjFnCalendar
{
	public static ObjectTypeInfo Get()
	{
		return new ObjectTypeInfo
		{
			IsFunction = true,
			PartNumber = "FxCalendar",
			DefaultName = Keys.Function.Calendar.DefaultNames.Name,
			Description = Keys.Function.Calendar.DefaultNames.Description
		};
	}

	/// <summary>
	/// The ordinal goes straight into the descriptor's constructor. An objType that matches no case
	/// still returns a descriptor whose signal has only SigClass and the variable name set.
	/// </summary>
	public static ObjectTypeInfo GetSignal(ObjectTypes.ObjEnum objType, int ordinal)
	{
		var objectTypeInfo = new ObjectTypeInfo(objType, ordinal, "");
		objectTypeInfo.IsSignalFunction = true;
		objectTypeInfo.ProviderObj = ObjectTypes.ObjEnum.FnCalendar;
		ObjectSignalInfo item = new ObjectSignalInfo();
		item.sigProp.SigClass = 4;
		switch (objType)
		{
			case ObjectTypes.ObjEnum.FnCalendarMain:
				item.sigProp.SignalVarIndex = "01";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.Calendar.DefaultNames.FnCalendarMain.Name;
				item.Description = Keys.Function.Calendar.DefaultNames.FnCalendarMain.Description;
				break;
			case ObjectTypes.ObjEnum.FnCalendarState:
				item.sigProp.SignalVarIndex = "02";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxState;
				// The state range runs from 1.0 to 6.0; CalendarEnum supplies the matching state
				// labels.
				item.sigProp.ValueMin = 1.0;
				item.sigProp.ValueMax = 6.0;
				item.sigProp.Modality = "FxState";
				item.sigProp.StateLabels = CalendarEnum.GetMapState();
				item.DefaultName = Keys.Function.Calendar.DefaultNames.FnCalendarState.Name;
				item.Description = Keys.Function.Calendar.DefaultNames.FnCalendarState.Description;
				break;
			case ObjectTypes.ObjEnum.FnCalendarCustom1:
				item.sigProp.SignalVarIndex = "03";
				item.sigProp.TypeFlag = ObjectTypes.DefaultFxDigital;
				item.sigProp.Modality = "FxDigital";
				item.DefaultName = Keys.Function.Calendar.DefaultNames.FnCalendarCustom1.Name;
				item.Description = Keys.Function.Calendar.DefaultNames.FnCalendarCustom1.Description;
				break;
		}

		objectTypeInfo.AddToFunctionSignalObject(item);
		item.sigProp.SignalVarName = "FxCalendar";
		return objectTypeInfo;
	}
}
