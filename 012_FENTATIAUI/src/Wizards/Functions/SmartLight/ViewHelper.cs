/*
 * Copies a SmartLight function's settings between its option model (FnSmartLight) and the wizard's
 * FnViewModel in both directions, and assembles the wizard pages that edit them.
 * UpdateViewModelFromModel fills the view model when the wizard loads, and also builds the signal
 * diagnostics tree and the calendar activity rows. UpdateModelFromViewModel writes the edits back,
 * after first unlinking output signals that the selected work mode does not accept.
 * GetNewViewModelForAdd and GetNewViewModelForEdit create the view model for a new or an existing
 * function. State outside the two objects is reached through the Installation and OptionManager
 * singletons.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker.ConsumedSignal;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.Commands;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;
using FENTATIA.UI.Wizards.Functions.Pages;
using FENTATIA.UI.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.Functions.SmartLight.Pages;
using FENTATIA.UI.Wizards.SharedSteps;

namespace FENTATIA.UI.Wizards.Functions.SmartLight {
	/// <summary>
	/// Holds no state of its own: every member is static and works on the objects passed in, plus
	/// the Installation, OptionManager and UniqueIdentifierHelper instances it fetches.
	/// </summary>
	public static class ViewHelper
	{
		/// <summary>
		/// Loads the wizard fields from the model. Most scalar settings come from a parameter's
		/// Content: Min and Max become the range the editor offers, and CurrentValue (Value for a
		/// few, such as the step 11 to 13 values) becomes the starting value. Action parameters are
		/// copied as their four parts: Level, Option, Colour and Enable. Every list the method
		/// fills, namely diagnostics and calendar rows, is cleared first, so calling it again
		/// replaces rather than appends.
		/// </summary>
		public static void UpdateViewModelFromModel(FnViewModel viewModel, FnSmartLight model)
		{
			// Name and location go over as they are; UpdateModelFromViewModel writes both back
			// near its start.
			viewModel.FunctionName = model.RawFunction.Name;
			viewModel.CurrentFxLocation = model.RawFunction.CurrentLocation;

			// general parameters
			viewModel.Step01Printf = (FnViewModel.PrintfEnum) model.SmartLightPrintf.Content.Value;
			// The work mode loaded here is the one later passed to
			// SetupSignalConsistencyByWorkMode on save.
			viewModel.GlobalSelectedWorkMode = model.WorkMode.Value;

			// The level and colour bounds are fixed constants rather than values read from the
			// model. They are set again on every load, so any change made to them in the view does
			// not outlast the next reload.
			viewModel.GlobalLevelMin = -1;
			viewModel.GlobalLevelMax = 5018;
			viewModel.GlobalColourMin = -1;
			viewModel.GlobalColourMax = 65534;

			// These user colour limits from SmartLightInfo are overwritten further down by the
			// DALI type 8 lowest and highest Tc values. After loading, the view therefore shows
			// the Dali8 Tc parameters here, not TcMin and TcMax.
			viewModel.GlobalColourUserMin = model.SmartLightInfo.TcMin.Value;
			viewModel.GlobalColourUserMax = model.SmartLightInfo.TcMax.Value;

			// The apply-command flag starts false each time the view model is loaded.
			viewModel.GlobalShowApplyCommand = false;

			// Scenes S1 to S5 are five action parameters, each copied one field at a time.
			// UpdateModelFromViewModel writes the same four fields back in the same layout, so a
			// new scene field needs a line in both methods.
			viewModel.Step01Scene1Level = model.S1Action.Level.Value;
			viewModel.Step01Scene1Option = model.S1Action.Option.Value;
			viewModel.Step01Scene1Colour = model.S1Action.Colour.Value;
			viewModel.Step01Scene1Enable = model.S1Action.Enable.Value;
			viewModel.Step01Scene2Level = model.S2Action.Level.Value;
			viewModel.Step01Scene2Option = model.S2Action.Option.Value;
			viewModel.Step01Scene2Colour = model.S2Action.Colour.Value;
			viewModel.Step01Scene2Enable = model.S2Action.Enable.Value;
			viewModel.Step01Scene3Level = model.S3Action.Level.Value;
			viewModel.Step01Scene3Option = model.S3Action.Option.Value;
			viewModel.Step01Scene3Colour = model.S3Action.Colour.Value;
			viewModel.Step01Scene3Enable = model.S3Action.Enable.Value;
			viewModel.Step01Scene4Level = model.S4Action.Level.Value;
			viewModel.Step01Scene4Option = model.S4Action.Option.Value;
			viewModel.Step01Scene4Colour = model.S4Action.Colour.Value;
			viewModel.Step01Scene4Enable = model.S4Action.Enable.Value;
			viewModel.Step01Scene5Level = model.S5Action.Level.Value;
			viewModel.Step01Scene5Option = model.S5Action.Option.Value;
			viewModel.Step01Scene5Colour = model.S5Action.Colour.Value;
			viewModel.Step01Scene5Enable = model.S5Action.Enable.Value;


			// Step 7 settings follow one pattern: Min and Max bound the editor and CurrentValue
			// seeds it. On save only the value goes back, into Content.Value; Min and Max stay as
			// the model defines them.
			viewModel.Step07StartFromPercentageCurrentValue = model.SmartLightStartFromCalLevel.Content.CurrentValue;

			viewModel.Step07UpRegulationTimeMinValue = model.SmartLightUpRegulationTime.Content.Min;
			viewModel.Step07UpRegulationTimeMaxValue = model.SmartLightUpRegulationTime.Content.Max;
			viewModel.Step07UpRegulationTimeCurrentValue = model.SmartLightUpRegulationTime.Content.CurrentValue;

			viewModel.Step07DownRegulationTimeMinValue = model.SmartLightDownRegulationTime.Content.Min;
			viewModel.Step07DownRegulationTimeMaxValue = model.SmartLightDownRegulationTime.Content.Max;
			viewModel.Step07DownRegulationTimeCurrentValue = model.SmartLightDownRegulationTime.Content.CurrentValue;

			viewModel.Step07LuxDiffForceUpdateMinValue = model.SmartLightForceUpdateDelta.Content.Min;
			viewModel.Step07LuxDiffForceUpdateMaxValue = model.SmartLightForceUpdateDelta.Content.Max;
			viewModel.Step07LuxDiffForceUpdateCurrentValue = model.SmartLightForceUpdateDelta.Content.CurrentValue;

			viewModel.Step07ManualModeTimeoutMinValue = model.SmartLightDimmerModeTimeout.Content.Min;
			viewModel.Step07ManualModeTimeoutMaxValue = model.SmartLightDimmerModeTimeout.Content.Max;
			viewModel.Step07ManualModeTimeoutCurrentValue = model.SmartLightDimmerModeTimeout.Content.CurrentValue;

			// On/off settings such as this one carry only a current value, with no range.
			viewModel.Step07DisableManualWhenOffCurrentValue = model.SmartLightDisableDimmerWhenOff.Content.CurrentValue;

			viewModel.Step07VirtualOffLevelThresholdMinValue = model.SmartLightVirtualOffThreshold.Content.Min;
			viewModel.Step07VirtualOffLevelThresholdMaxValue = model.SmartLightVirtualOffThreshold.Content.Max;
			viewModel.Step07VirtualOffLevelThresholdCurrentValue = model.SmartLightVirtualOffThreshold.Content.CurrentValue;

			viewModel.Step07HysteresysMinValue = model.SmartLightVirtualOffHysteresis.Content.Min;
			viewModel.Step07HysteresysMaxValue = model.SmartLightVirtualOffHysteresis.Content.Max;
			viewModel.Step07HysteresysCurrentValue = model.SmartLightVirtualOffHysteresis.Content.CurrentValue;

			viewModel.Step07DelayOnMinValue = model.SmartLightVirtualOffDelayOn.Content.Min;
			viewModel.Step07DelayOnMaxValue = model.SmartLightVirtualOffDelayOn.Content.Max;
			viewModel.Step07DelayOnCurrentValue = model.SmartLightVirtualOffDelayOn.Content.CurrentValue;

			viewModel.Step07FailStateMinValue = model.SmartLightRoomLuxFailState.Content.Min;
			viewModel.Step07FailStateMaxValue = model.SmartLightRoomLuxFailState.Content.Max;
			viewModel.Step07FailStateCurrentValue = model.SmartLightRoomLuxFailState.Content.CurrentValue;

			// The four lux calibration references, the four measures and the four levels are
			// separate parameters with indexes 1 to 4. Each is copied on its own, and no relation
			// between them is checked here.
			viewModel.Step07LuxCalReference1MinValue = model.SmartLightLuxCalReference1.Content.Min;
			viewModel.Step07LuxCalReference1MaxValue = model.SmartLightLuxCalReference1.Content.Max;
			viewModel.Step07LuxCalReference1CurrentValue = model.SmartLightLuxCalReference1.Content.CurrentValue;

			viewModel.Step07LuxCalReference2MinValue = model.SmartLightLuxCalReference2.Content.Min;
			viewModel.Step07LuxCalReference2MaxValue = model.SmartLightLuxCalReference2.Content.Max;
			viewModel.Step07LuxCalReference2CurrentValue = model.SmartLightLuxCalReference2.Content.CurrentValue;

            viewModel.Step07LuxCalReference3MinValue = model.SmartLightLuxCalReference3.Content.Min;
            viewModel.Step07LuxCalReference3MaxValue = model.SmartLightLuxCalReference3.Content.Max;
            viewModel.Step07LuxCalReference3CurrentValue = model.SmartLightLuxCalReference3.Content.CurrentValue;

            viewModel.Step07LuxCalReference4MinValue = model.SmartLightLuxCalReference4.Content.Min;
            viewModel.Step07LuxCalReference4MaxValue = model.SmartLightLuxCalReference4.Content.Max;
            viewModel.Step07LuxCalReference4CurrentValue = model.SmartLightLuxCalReference4.Content.CurrentValue;

            viewModel.Step07LuxCalMeasure1MinValue = model.SmartLightLuxCalMeasure1.Content.Min;

			viewModel.Step07LuxCalMeasure1MaxValue = model.SmartLightLuxCalMeasure1.Content.Max;
			viewModel.Step07LuxCalMeasure1CurrentValue = model.SmartLightLuxCalMeasure1.Content.CurrentValue;

			viewModel.Step07LuxCalMeasure2MinValue = model.SmartLightLuxCalMeasure2.Content.Min;
			viewModel.Step07LuxCalMeasure2MaxValue = model.SmartLightLuxCalMeasure2.Content.Max;
			viewModel.Step07LuxCalMeasure2CurrentValue = model.SmartLightLuxCalMeasure2.Content.CurrentValue;

            viewModel.Step07LuxCalMeasure3MinValue = model.SmartLightLuxCalMeasure3.Content.Min;
            viewModel.Step07LuxCalMeasure3MaxValue = model.SmartLightLuxCalMeasure3.Content.Max;
            viewModel.Step07LuxCalMeasure3CurrentValue = model.SmartLightLuxCalMeasure3.Content.CurrentValue;

            viewModel.Step07LuxCalMeasure4MinValue = model.SmartLightLuxCalMeasure4.Content.Min;
            viewModel.Step07LuxCalMeasure4MaxValue = model.SmartLightLuxCalMeasure4.Content.Max;
            viewModel.Step07LuxCalMeasure4CurrentValue = model.SmartLightLuxCalMeasure4.Content.CurrentValue;

            viewModel.Step07LuxCalLevel1MinValue = model.SmartLightLuxCalLevel1.Content.Min;
			viewModel.Step07LuxCalLevel1MaxValue = model.SmartLightLuxCalLevel1.Content.Max;
			viewModel.Step07LuxCalLevel1CurrentValue = model.SmartLightLuxCalLevel1.Content.CurrentValue;

			viewModel.Step07LuxCalLevel2MinValue = model.SmartLightLuxCalLevel2.Content.Min;
			viewModel.Step07LuxCalLevel2MaxValue = model.SmartLightLuxCalLevel2.Content.Max;
			viewModel.Step07LuxCalLevel2CurrentValue = model.SmartLightLuxCalLevel2.Content.CurrentValue;

            viewModel.Step07LuxCalLevel3MinValue = model.SmartLightLuxCalLevel3.Content.Min;
            viewModel.Step07LuxCalLevel3MaxValue = model.SmartLightLuxCalLevel3.Content.Max;
            viewModel.Step07LuxCalLevel3CurrentValue = model.SmartLightLuxCalLevel3.Content.CurrentValue;

            viewModel.Step07LuxCalLevel4MinValue = model.SmartLightLuxCalLevel4.Content.Min;
            viewModel.Step07LuxCalLevel4MaxValue = model.SmartLightLuxCalLevel4.Content.Max;
            viewModel.Step07LuxCalLevel4CurrentValue = model.SmartLightLuxCalLevel4.Content.CurrentValue;

            viewModel.Step07DayLightKMinValue = model.SmartLightLuxCalDayLightK.Content.Min;
            viewModel.Step07DayLightKMaxValue = model.SmartLightLuxCalDayLightK.Content.Max;
            // Unlike its neighbours, the daylight factor is read from Content.Value rather than
            // CurrentValue. Save writes to the same Value property.
            viewModel.Step07DayLightKCurrentValue = model.SmartLightLuxCalDayLightK.Content.Value;

            // Zone calibration: one high value, then a low value for the master and for each of
            // the two slave zones.
            viewModel.Step07ZoneCalHighMinValue = model.SmartLightZoneCalHigh.Content.Min;
			viewModel.Step07ZoneCalHighMaxValue = model.SmartLightZoneCalHigh.Content.Max;
			viewModel.Step07ZoneCalHighCurrentValue = model.SmartLightZoneCalHigh.Content.CurrentValue;

			viewModel.Step07ZoneCalMasterLowMinValue = model.SmartLightZoneCalMasterLow.Content.Min;
			viewModel.Step07ZoneCalMasterLowMaxValue = model.SmartLightZoneCalMasterLow.Content.Max;
			viewModel.Step07ZoneCalMasterLowCurrentValue = model.SmartLightZoneCalMasterLow.Content.CurrentValue;

			viewModel.Step07ZoneCalSlave1LowMinValue = model.SmartLightZoneCalSlave1Low.Content.Min;
			viewModel.Step07ZoneCalSlave1LowMaxValue = model.SmartLightZoneCalSlave1Low.Content.Max;
			viewModel.Step07ZoneCalSlave1LowCurrentValue = model.SmartLightZoneCalSlave1Low.Content.CurrentValue;

			viewModel.Step07ZoneCalSlave2LowMinValue = model.SmartLightZoneCalSlave2Low.Content.Min;
			viewModel.Step07ZoneCalSlave2LowMaxValue = model.SmartLightZoneCalSlave2Low.Content.Max;
			viewModel.Step07ZoneCalSlave2LowCurrentValue = model.SmartLightZoneCalSlave2Low.Content.CurrentValue;

			// Each load type is its own parameter and is copied independently. This code checks no
			// relation between the load types.
			viewModel.Step07LoadTypeRLCCurrentValue = model.SmartLightLoadTypeRLC.Content.CurrentValue;
			viewModel.Step07LoadTypeLED1CurrentValue = model.SmartLightLoadTypeLED1.Content.CurrentValue;
			viewModel.Step07LoadTypeLED2CurrentValue = model.SmartLightLoadTypeLED2.Content.CurrentValue;
			viewModel.Step07LoadTypeLED3CurrentValue = model.SmartLightLoadTypeLED3.Content.CurrentValue;
			viewModel.Step07LoadTypeLED4CurrentValue = model.SmartLightLoadTypeLED4.Content.CurrentValue;
			viewModel.Step07LoadTypeLED5CurrentValue = model.SmartLightLoadTypeLED5.Content.CurrentValue;
			viewModel.Step07LoadTypeAdvancedCurrentValue = model.SmartLightLoadTypeAdvanced.Content.CurrentValue;

			// The model keeps the dimming curve and angle type as ints, and the view uses the
			// CustomPoints enums. Save converts them back with (int), so the enum member values
			// must match the stored numbers.
			viewModel.Step07SelectedDimmingCurveCurrentValue = (CustomPoints.DimmingCurve)model.SmartLightSelectedDimmingCurve.Content.Value;
			viewModel.Step07SelectedAngleTypeCurrentValue = (CustomPoints.AngleType)model.SmartLightSelectedAngleType.Content.Value;

			// The three fail-state options are separate parameters copied one by one, with no
			// cross-check here.
			viewModel.Step07DimFailStateAlwaysOffCurrentValue = model.SmartLightFailStateAlwaysOff.Content.CurrentValue;
			viewModel.Step07DimFailStateAlwaysOnCurrentValue = model.SmartLightFailStateAlwaysOn.Content.CurrentValue;
			viewModel.Step07DimFailStateWithMemoryCurrentValue = model.SmartLightFailStateWithMemory.Content.CurrentValue;

			// The relative maximum and minimum each carry their own range, taken from the model.
			viewModel.Step07RelativeMaxMinValue = model.SmartLightRelativeMax.Content.Min;
			viewModel.Step07RelativeMaxMaxValue = model.SmartLightRelativeMax.Content.Max;
			viewModel.Step07RelativeMaxCurrentValue = model.SmartLightRelativeMax.Content.CurrentValue;

			viewModel.Step07RelativeMinMinValue = model.SmartLightRelativeMin.Content.Min;
			viewModel.Step07RelativeMinMaxValue = model.SmartLightRelativeMin.Content.Max;
			viewModel.Step07RelativeMinCurrentValue = model.SmartLightRelativeMin.Content.CurrentValue;

			viewModel.Step07DisableHWProtectionCurrentValue = model.SmartLightDisableHWProtection.Content.CurrentValue;

			viewModel.Step07DimPermitsSaveSceneCurrentValue = model.SmartLightDimPermitsSaveScene.Content.CurrentValue;

			viewModel.Step07DimPermitsChangeSceneCurrentValue = model.SmartLightDimPermitsChangeScene.Content.CurrentValue;

			// The power-on level and DALI fail level use the usual Min, Max and CurrentValue
			// triple.
			viewModel.Step07PowerOnLevelMinValue = model.SmartLightPowerOnLevel.Content.Min;
			viewModel.Step07PowerOnLevelMaxValue = model.SmartLightPowerOnLevel.Content.Max;
			viewModel.Step07PowerOnLevelCurrentValue = model.SmartLightPowerOnLevel.Content.CurrentValue;

			viewModel.Step07FailDaliLevelMinValue = model.SmartLightFailDaliLevel.Content.Min;
			viewModel.Step07FailDaliLevelMaxValue = model.SmartLightFailDaliLevel.Content.Max;
			viewModel.Step07FailDaliLevelCurrentValue = model.SmartLightFailDaliLevel.Content.CurrentValue;

			// The DALI type 8 lowest and highest levels get all three values. The two Tc
			// parameters that follow get only their range here, because their current values go
			// into the global colour fields.
			viewModel.Step07Dali8LowestLevelMinValue = model.SmartLightDali8LowestLevel.Content.Min;
			viewModel.Step07Dali8LowestLevelMaxValue = model.SmartLightDali8LowestLevel.Content.Max;
			viewModel.Step07Dali8LowestLevelCurrentValue = model.SmartLightDali8LowestLevel.Content.CurrentValue;

			viewModel.Step07Dali8HighestLevelMinValue = model.SmartLightDali8HighestLevel.Content.Min;
			viewModel.Step07Dali8HighestLevelMaxValue = model.SmartLightDali8HighestLevel.Content.Max;
			viewModel.Step07Dali8HighestLevelCurrentValue = model.SmartLightDali8HighestLevel.Content.CurrentValue;

			viewModel.Step07Dali8LowestTcMinValue = model.SmartLightDali8LowestTc.Content.Min;
			viewModel.Step07Dali8LowestTcMaxValue = model.SmartLightDali8LowestTc.Content.Max;
			// The DALI type 8 lowest Tc goes into GlobalColourUserMin and replaces the
			// SmartLightInfo.TcMin set above. Save writes GlobalColourUserMin into both
			// SmartLightInfo.TcMin and SmartLightDali8LowestTc, so the two match after a save.
			// Example: TcMin 2700 and Dali8LowestTc 3000 load as 3000, and saving stores 3000 in
			// both.
			viewModel.GlobalColourUserMin = model.SmartLightDali8LowestTc.Content.CurrentValue;

			viewModel.Step07Dali8HighestTcMinValue = model.SmartLightDali8HighestTc.Content.Min;
			viewModel.Step07Dali8HighestTcMaxValue = model.SmartLightDali8HighestTc.Content.Max;
			// The same applies to the maximum: the Dali8 highest Tc replaces TcMax in
			// GlobalColourUserMax, and save writes it to both parameters.
			viewModel.GlobalColourUserMax = model.SmartLightDali8HighestTc.Content.CurrentValue;

			viewModel.Step07Dali8FadeRateMinValue = model.SmartLightDali8FadeRate.Content.Min;
			viewModel.Step07Dali8FadeRateMaxValue = model.SmartLightDali8FadeRate.Content.Max;
			viewModel.Step07Dali8FadeRateCurrentValue = model.SmartLightDali8FadeRate.Content.CurrentValue;

			// These five flags select, for each DALI type 8 value, whether it is loaded from a
			// signal. They are copied as plain current values.
			viewModel.Step07Dali8LoadLowestLevelFromSignalCurrentValue = model.SmartLightDali8LoadLowestLevelFromSignal.Content.CurrentValue;
			viewModel.Step07Dali8LoadHighestLevelFromSignalCurrentValue = model.SmartLightDali8LoadHighestLevelFromSignal.Content.CurrentValue;
			viewModel.Step07Dali8LoadLowestTcFromSignalCurrentValue = model.SmartLightDali8LoadLowestTcFromSignal.Content.CurrentValue;
			viewModel.Step07Dali8LoadHighestTcFromSignalCurrentValue = model.SmartLightDali8LoadHighestTcFromSignal.Content.CurrentValue;
			viewModel.Step07Dali8LoadFadeRateFromSignalCurrentValue = model.SmartLightDali8LoadFadeRateFromSignal.Content.CurrentValue;

			viewModel.Step07RampTimeMinValue = model.SmartLightRampTime.Content.Min;
			viewModel.Step07RampTimeMaxValue = model.SmartLightRampTime.Content.Max;
			viewModel.Step07RampTimeCurrentValue = model.SmartLightRampTime.Content.CurrentValue;

			// Soft start and soft stop each have five parameters, indexed 1 to 5 like the scenes,
			// and each brings its own range.
			viewModel.Step07SoftStartS1MinValue = model.SmartLightSoftStartS1.Content.Min;
			viewModel.Step07SoftStartS1MaxValue = model.SmartLightSoftStartS1.Content.Max;
			viewModel.Step07SoftStartS1CurrentValue = model.SmartLightSoftStartS1.Content.CurrentValue;

			viewModel.Step07SoftStartS2MinValue = model.SmartLightSoftStartS2.Content.Min;
			viewModel.Step07SoftStartS2MaxValue = model.SmartLightSoftStartS2.Content.Max;
			viewModel.Step07SoftStartS2CurrentValue = model.SmartLightSoftStartS2.Content.CurrentValue;

			viewModel.Step07SoftStartS3MinValue = model.SmartLightSoftStartS3.Content.Min;
			viewModel.Step07SoftStartS3MaxValue = model.SmartLightSoftStartS3.Content.Max;
			viewModel.Step07SoftStartS3CurrentValue = model.SmartLightSoftStartS3.Content.CurrentValue;

			viewModel.Step07SoftStartS4MinValue = model.SmartLightSoftStartS4.Content.Min;
			viewModel.Step07SoftStartS4MaxValue = model.SmartLightSoftStartS4.Content.Max;
			viewModel.Step07SoftStartS4CurrentValue = model.SmartLightSoftStartS4.Content.CurrentValue;

			viewModel.Step07SoftStartS5MinValue = model.SmartLightSoftStartS5.Content.Min;
			viewModel.Step07SoftStartS5MaxValue = model.SmartLightSoftStartS5.Content.Max;
			viewModel.Step07SoftStartS5CurrentValue = model.SmartLightSoftStartS5.Content.CurrentValue;

			viewModel.Step07SoftStopS1MinValue = model.SmartLightSoftStopS1.Content.Min;
			viewModel.Step07SoftStopS1MaxValue = model.SmartLightSoftStopS1.Content.Max;
			viewModel.Step07SoftStopS1CurrentValue = model.SmartLightSoftStopS1.Content.CurrentValue;

			viewModel.Step07SoftStopS2MinValue = model.SmartLightSoftStopS2.Content.Min;
			viewModel.Step07SoftStopS2MaxValue = model.SmartLightSoftStopS2.Content.Max;
			viewModel.Step07SoftStopS2CurrentValue = model.SmartLightSoftStopS2.Content.CurrentValue;

			viewModel.Step07SoftStopS3MinValue = model.SmartLightSoftStopS3.Content.Min;
			viewModel.Step07SoftStopS3MaxValue = model.SmartLightSoftStopS3.Content.Max;
			viewModel.Step07SoftStopS3CurrentValue = model.SmartLightSoftStopS3.Content.CurrentValue;

			viewModel.Step07SoftStopS4MinValue = model.SmartLightSoftStopS4.Content.Min;
			viewModel.Step07SoftStopS4MaxValue = model.SmartLightSoftStopS4.Content.Max;
			viewModel.Step07SoftStopS4CurrentValue = model.SmartLightSoftStopS4.Content.CurrentValue;

			viewModel.Step07SoftStopS5MinValue = model.SmartLightSoftStopS5.Content.Min;
			viewModel.Step07SoftStopS5MaxValue = model.SmartLightSoftStopS5.Content.Max;
			viewModel.Step07SoftStopS5CurrentValue = model.SmartLightSoftStopS5.Content.CurrentValue;

			// Colour table rows 1 to 8: load copies only Enable and Time for each row. Save also
			// writes Step10TableTc1 to 8 into each row's Tc, a field that load does not set
			// directly.
			viewModel.Step10TableTcEnable1 = model.SmartLightTableTc1.Enable.Value;
			viewModel.Step10TableTcTime1 = model.SmartLightTableTc1.Time.Value;
			viewModel.Step10TableTcEnable2 = model.SmartLightTableTc2.Enable.Value;
			viewModel.Step10TableTcTime2 = model.SmartLightTableTc2.Time.Value;
			viewModel.Step10TableTcEnable3 = model.SmartLightTableTc3.Enable.Value;
			viewModel.Step10TableTcTime3 = model.SmartLightTableTc3.Time.Value;
			viewModel.Step10TableTcEnable4 = model.SmartLightTableTc4.Enable.Value;
			viewModel.Step10TableTcTime4 = model.SmartLightTableTc4.Time.Value;
			viewModel.Step10TableTcEnable5 = model.SmartLightTableTc5.Enable.Value;
			viewModel.Step10TableTcTime5 = model.SmartLightTableTc5.Time.Value;
			viewModel.Step10TableTcEnable6 = model.SmartLightTableTc6.Enable.Value;
			viewModel.Step10TableTcTime6 = model.SmartLightTableTc6.Time.Value;
			viewModel.Step10TableTcEnable7 = model.SmartLightTableTc7.Enable.Value;
			viewModel.Step10TableTcTime7 = model.SmartLightTableTc7.Time.Value;
			viewModel.Step10TableTcEnable8 = model.SmartLightTableTc8.Enable.Value;
			viewModel.Step10TableTcTime8 = model.SmartLightTableTc8.Time.Value;

			viewModel.Step10ManualColorModeTimeoutMinValue = model.SmartLightManualColourTimeout.Content.Min;
			viewModel.Step10ManualColorModeTimeoutMaxValue = model.SmartLightManualColourTimeout.Content.Max;
			viewModel.Step10ManualColorModeTimeoutCurrentValue = model.SmartLightManualColourTimeout.Content.CurrentValue;

			// Runs after the table's enable and time fields are filled, just before the colour
			// step's involvement flag is read.
			viewModel.GetSmartLightTableTc();

			// Each optional wizard step has an IsInvolved flag in UiPreferences. Load reads it
			// here and UpdateModelFromViewModel writes it back.
			viewModel.Step10IsInvolved = model.UiPreferences.IsInvolvedColour.Value;

			//wizard step 11
			viewModel.Step11EnergySaveTimerDelay = model.EnergySaveTimer.Content.Value;
			// The energy-save timer delay is read from Content.Value, and its Max and Min are set
			// after it.
			viewModel.Step11EnergySaveTimerDelayMax = model.EnergySaveTimer.Content.Max;
			viewModel.Step11EnergySaveTimerDelayMin = model.EnergySaveTimer.Content.Min;

			// The energy-save timer has two actions, A and B. Each is copied as Level, Option,
			// Colour and Enable, like the scene actions.
			viewModel.Step11EnergySaveTimerActionALevel = model.EnergySaveTimerActionA.Level.Value;
			viewModel.Step11EnergySaveTimerActionAOption = model.EnergySaveTimerActionA.Option.Value;
			viewModel.Step11EnergySaveTimerActionAColour = model.EnergySaveTimerActionA.Colour.Value;
			viewModel.Step11EnergySaveTimerActionAEnable = model.EnergySaveTimerActionA.Enable.Value;

			viewModel.Step11EnergySaveTimerActionBLevel = model.EnergySaveTimerActionB.Level.Value;
			viewModel.Step11EnergySaveTimerActionBOption = model.EnergySaveTimerActionB.Option.Value;
			viewModel.Step11EnergySaveTimerActionBColour = model.EnergySaveTimerActionB.Colour.Value;
			viewModel.Step11EnergySaveTimerActionBEnable = model.EnergySaveTimerActionB.Enable.Value;

			viewModel.Step11IsInvolved = model.UiPreferences.IsInvolvedEnergySaveTimer.Value;

			// The room presence delay takes its current value from Content.Value. The On and Off
			// actions below use the four-field action layout.
			viewModel.Step12SmartLightRoomPresenceDelayMinValue = model.SmartLightRoomPresenceDelay.Content.Min;
			viewModel.Step12SmartLightRoomPresenceDelayMaxValue = model.SmartLightRoomPresenceDelay.Content.Max;
			viewModel.Step12SmartLightRoomPresenceDelayCurrentValue = model.SmartLightRoomPresenceDelay.Content.Value;

			viewModel.Step12ActionOnLevel = model.SmartLightRoomPresenceOn.Level.Value;
			viewModel.Step12ActionOnOption = model.SmartLightRoomPresenceOn.Option.Value;
			viewModel.Step12ActionOnColour = model.SmartLightRoomPresenceOn.Colour.Value;
			viewModel.Step12ActionOnEnable = model.SmartLightRoomPresenceOn.Enable.Value;

			viewModel.Step12ActionOffLevel = model.SmartLightRoomPresenceOff.Level.Value;
			viewModel.Step12ActionOffOption = model.SmartLightRoomPresenceOff.Option.Value;
			viewModel.Step12ActionOffColour = model.SmartLightRoomPresenceOff.Colour.Value;
			viewModel.Step12ActionOffEnable = model.SmartLightRoomPresenceOff.Enable.Value;

			viewModel.Step12IsInvolved = model.UiPreferences.IsInvolvedRoomPresence.Value;

			//wizard step 13
			viewModel.Step13DayThresholdOnCurrentValue = model.SmartLightDayOnThreshold.Content.Value;
			// Step 13 has four thresholds (day and night, on and off) and four delays, each with a
			// range and a value read from Content.Value. Four actions follow.
			viewModel.Step13DayThresholdOnMinValue = model.SmartLightDayOnThreshold.Content.Min;
			viewModel.Step13DayThresholdOnMaxValue = model.SmartLightDayOnThreshold.Content.Max;

			viewModel.Step13DayThresholdOffCurrentValue = model.SmartLightDayOffThreshold.Content.Value;
			viewModel.Step13DayThresholdOffMinValue = model.SmartLightDayOffThreshold.Content.Min;
			viewModel.Step13DayThresholdOffMaxValue = model.SmartLightDayOffThreshold.Content.Max;

			viewModel.Step13NightThresholdOnCurrentValue = model.SmartLightNightOnThreshold.Content.Value;
			viewModel.Step13NightThresholdOnMinValue = model.SmartLightNightOnThreshold.Content.Min;
			viewModel.Step13NightThresholdOnMaxValue = model.SmartLightNightOnThreshold.Content.Max;

			viewModel.Step13NightThresholdOffCurrentValue = model.SmartLightNightOffThreshold.Content.Value;
			viewModel.Step13NightThresholdOffMinValue = model.SmartLightNightOffThreshold.Content.Min;
			viewModel.Step13NightThresholdOffMaxValue = model.SmartLightNightOffThreshold.Content.Max;

			viewModel.Step13DayOnDelayCurrentValue = model.SmartLightDayOnDelay.Content.Value;
			viewModel.Step13DayOnDelayMinValue = model.SmartLightDayOnDelay.Content.Min;
			viewModel.Step13DayOnDelayMaxValue = model.SmartLightDayOnDelay.Content.Max;

			viewModel.Step13DayOffDelayCurrentValue = model.SmartLightDayOffDelay.Content.Value;
			viewModel.Step13DayOffDelayMinValue = model.SmartLightDayOffDelay.Content.Min;
			viewModel.Step13DayOffDelayMaxValue = model.SmartLightDayOffDelay.Content.Max;

			viewModel.Step13NightOnDelayCurrentValue = model.SmartLightNightOnDelay.Content.Value;
			viewModel.Step13NightOnDelayMinValue = model.SmartLightNightOnDelay.Content.Min;
			viewModel.Step13NightOnDelayMaxValue = model.SmartLightNightOnDelay.Content.Max;

			viewModel.Step13NightOffDelayCurrentValue = model.SmartLightNightOffDelay.Content.Value;
			viewModel.Step13NightOffDelayMinValue = model.SmartLightNightOffDelay.Content.Min;
			viewModel.Step13NightOffDelayMaxValue = model.SmartLightNightOffDelay.Content.Max;

			// The day and night actions are loaded in the order Off then On. Save writes them in
			// the same order, which has no effect on the result because each field is independent.
			viewModel.Step13DayOffLevel = model.SmartLightDayOffAction.Level.Value;
			viewModel.Step13DayOffOption = model.SmartLightDayOffAction.Option.Value;
			viewModel.Step13DayOffColour = model.SmartLightDayOffAction.Colour.Value;
			viewModel.Step13DayOffEnable = model.SmartLightDayOffAction.Enable.Value;

			viewModel.Step13DayOnLevel = model.SmartLightDayOnAction.Level.Value;
			viewModel.Step13DayOnOption = model.SmartLightDayOnAction.Option.Value;
			viewModel.Step13DayOnColour = model.SmartLightDayOnAction.Colour.Value;
			viewModel.Step13DayOnEnable = model.SmartLightDayOnAction.Enable.Value;

			viewModel.Step13NightOffLevel = model.SmartLightNightOffAction.Level.Value;
			viewModel.Step13NightOffOption = model.SmartLightNightOffAction.Option.Value;
			viewModel.Step13NightOffColour = model.SmartLightNightOffAction.Colour.Value;
			viewModel.Step13NightOffEnable = model.SmartLightNightOffAction.Enable.Value;

			viewModel.Step13NightOnLevel = model.SmartLightNightOnAction.Level.Value;
			viewModel.Step13NightOnOption = model.SmartLightNightOnAction.Option.Value;
			viewModel.Step13NightOnColour = model.SmartLightNightOnAction.Colour.Value;
			viewModel.Step13NightOnEnable = model.SmartLightNightOnAction.Enable.Value;

			viewModel.Step13IsInvolved = model.UiPreferences.IsInvolvedLuxDayNight.Value;

			// This is the one field in the method whose text comes from a localized label rather
			// than from the model.
			viewModel.Step22RecoveryRefreshTimeoutDisplayName = UILabels.TimerRefresh.Localize();
			viewModel.Step22RecoveryRefreshTimeoutMinValue = model.SmartLightRefreshTimeout.Content.Min;
			viewModel.Step22RecoveryRefreshTimeoutMaxValue = model.SmartLightRefreshTimeout.Content.Max;
			viewModel.Step22RecoveryRefreshTimeoutCurrentValue = model.SmartLightRefreshTimeout.Content.CurrentValue;

			// The disable-mode exit timer uses the same Min, Max and CurrentValue triple as the
			// refresh timeout.
			viewModel.Step22ExitFromDisableModeTimerMinValue = model.SmartLightDisableTimeout.Content.Min;
			viewModel.Step22ExitFromDisableModeTimerMaxValue = model.SmartLightDisableTimeout.Content.Max;
			viewModel.Step22ExitFromDisableModeTimerCurrentValue = model.SmartLightDisableTimeout.Content.CurrentValue;

			///WizardStep16
			viewModel.Step16Sequence1StepEnable = model.SmartLightSeqA1.StepEnable.Value;
			// Sequence A (Step16) and sequence B (Step19) each have four steps. Each step copies
			// StepEnable, Delay with its own Min and Max, and then Level, Tc (shown as Colour),
			// Option and Enable. Index and ActionType are not loaded, because save sets them to
			// fixed values.
			viewModel.Step16Sequence1DelayCurrentValue = model.SmartLightSeqA1.Delay.Value;
			viewModel.Step16Sequence1DelayMinValue = model.SmartLightSeqA1.Delay.Min;
			viewModel.Step16Sequence1DelayMaxValue = model.SmartLightSeqA1.Delay.Max;

			viewModel.Step16Sequence1Level = model.SmartLightSeqA1.Level.Value;
			viewModel.Step16Sequence1Colour = model.SmartLightSeqA1.Tc.Value;
			viewModel.Step16Sequence1Option = model.SmartLightSeqA1.Option.Value;
			viewModel.Step16Sequence1Enable = model.SmartLightSeqA1.Enable.Value;

			viewModel.Step16Sequence2StepEnable = model.SmartLightSeqA2.StepEnable.Value;
			viewModel.Step16Sequence2DelayCurrentValue = model.SmartLightSeqA2.Delay.Value;
			viewModel.Step16Sequence2DelayMinValue = model.SmartLightSeqA2.Delay.Min;
			viewModel.Step16Sequence2DelayMaxValue = model.SmartLightSeqA2.Delay.Max;

			viewModel.Step16Sequence2Level = model.SmartLightSeqA2.Level.Value;
			viewModel.Step16Sequence2Colour = model.SmartLightSeqA2.Tc.Value;
			viewModel.Step16Sequence2Option = model.SmartLightSeqA2.Option.Value;
			viewModel.Step16Sequence2Enable = model.SmartLightSeqA2.Enable.Value;

			viewModel.Step16Sequence3StepEnable = model.SmartLightSeqA3.StepEnable.Value;
			viewModel.Step16Sequence3DelayCurrentValue = model.SmartLightSeqA3.Delay.Value;
			viewModel.Step16Sequence3DelayMinValue = model.SmartLightSeqA3.Delay.Min;
			viewModel.Step16Sequence3DelayMaxValue = model.SmartLightSeqA3.Delay.Max;

			viewModel.Step16Sequence3Level = model.SmartLightSeqA3.Level.Value;
			viewModel.Step16Sequence3Colour = model.SmartLightSeqA3.Tc.Value;
			viewModel.Step16Sequence3Option = model.SmartLightSeqA3.Option.Value;
			viewModel.Step16Sequence3Enable = model.SmartLightSeqA3.Enable.Value;

			viewModel.Step16Sequence4StepEnable = model.SmartLightSeqA4.StepEnable.Value;
			viewModel.Step16Sequence4DelayCurrentValue = model.SmartLightSeqA4.Delay.Value;
			viewModel.Step16Sequence4DelayMinValue = model.SmartLightSeqA4.Delay.Min;
			viewModel.Step16Sequence4DelayMaxValue = model.SmartLightSeqA4.Delay.Max;

			viewModel.Step16Sequence4Level = model.SmartLightSeqA4.Level.Value;
			viewModel.Step16Sequence4Colour = model.SmartLightSeqA4.Tc.Value;
			viewModel.Step16Sequence4Option = model.SmartLightSeqA4.Option.Value;
			viewModel.Step16Sequence4Enable = model.SmartLightSeqA4.Enable.Value;

			viewModel.Step16IsInvolved = model.UiPreferences.IsInvolvedSequenceA.Value;

			///WizardStep19
			viewModel.Step19Sequence1StepEnable = model.SmartLightSeqB1.StepEnable.Value;
			// Sequence B repeats the sequence A layout for steps SeqB1 to SeqB4.
			viewModel.Step19Sequence1DelayCurrentValue = model.SmartLightSeqB1.Delay.Value;
			viewModel.Step19Sequence1DelayMinValue = model.SmartLightSeqB1.Delay.Min;
			viewModel.Step19Sequence1DelayMaxValue = model.SmartLightSeqB1.Delay.Max;

			viewModel.Step19Sequence1Level = model.SmartLightSeqB1.Level.Value;
			viewModel.Step19Sequence1Colour = model.SmartLightSeqB1.Tc.Value;
			viewModel.Step19Sequence1Option = model.SmartLightSeqB1.Option.Value;
			viewModel.Step19Sequence1Enable = model.SmartLightSeqB1.Enable.Value;

			viewModel.Step19Sequence2StepEnable = model.SmartLightSeqB2.StepEnable.Value;
			viewModel.Step19Sequence2DelayCurrentValue = model.SmartLightSeqB2.Delay.Value;
			viewModel.Step19Sequence2DelayMinValue = model.SmartLightSeqB2.Delay.Min;
			viewModel.Step19Sequence2DelayMaxValue = model.SmartLightSeqB2.Delay.Max;

			viewModel.Step19Sequence2Level = model.SmartLightSeqB2.Level.Value;
			viewModel.Step19Sequence2Colour = model.SmartLightSeqB2.Tc.Value;
			viewModel.Step19Sequence2Option = model.SmartLightSeqB2.Option.Value;
			viewModel.Step19Sequence2Enable = model.SmartLightSeqB2.Enable.Value;

			viewModel.Step19Sequence3StepEnable = model.SmartLightSeqB3.StepEnable.Value;
			viewModel.Step19Sequence3DelayCurrentValue = model.SmartLightSeqB3.Delay.Value;
			viewModel.Step19Sequence3DelayMinValue = model.SmartLightSeqB3.Delay.Min;
			viewModel.Step19Sequence3DelayMaxValue = model.SmartLightSeqB3.Delay.Max;

			viewModel.Step19Sequence3Level = model.SmartLightSeqB3.Level.Value;
			viewModel.Step19Sequence3Colour = model.SmartLightSeqB3.Tc.Value;
			viewModel.Step19Sequence3Option = model.SmartLightSeqB3.Option.Value;
			viewModel.Step19Sequence3Enable = model.SmartLightSeqB3.Enable.Value;

			viewModel.Step19Sequence4StepEnable = model.SmartLightSeqB4.StepEnable.Value;
			viewModel.Step19Sequence4DelayCurrentValue = model.SmartLightSeqB4.Delay.Value;
			viewModel.Step19Sequence4DelayMinValue = model.SmartLightSeqB4.Delay.Min;
			viewModel.Step19Sequence4DelayMaxValue = model.SmartLightSeqB4.Delay.Max;

			viewModel.Step19Sequence4Level = model.SmartLightSeqB4.Level.Value;
			viewModel.Step19Sequence4Colour = model.SmartLightSeqB4.Tc.Value;
			viewModel.Step19Sequence4Option = model.SmartLightSeqB4.Option.Value;
			viewModel.Step19Sequence4Enable = model.SmartLightSeqB4.Enable.Value;

			viewModel.Step19IsInvolved = model.UiPreferences.IsInvolvedSequenceB.Value;

            // Runs before the diagnostic rows are built; those rows look up signal consumers
            // through FunctionSignalUseHelper.
            CurrInstallation.UpdateSignalUsedInFx();

            var startingId = -1;
            // myId is the id of the group header row. It is -1 times the non-negative int that
            // Random.Next returns, so it is never positive, and that keeps it apart from the row
            // ids counted up from 0 below. The seed is the current millisecond, which runs from 0
            // to 999.
            var myId = startingId * new Random((DateTime.Now.Millisecond)).Next();
            // The diagnostics tree is rebuilt from scratch on every load.
            viewModel.Step99ObsDiagnosticSignals.Clear();
            // count is the next row id to hand out. index is the row id of the signal that the
            // following consumer rows belong to.
            int count = 0;
            int index = 0;
            // The header row is a DummyElement named with the localized Functions label, in the
            // State family.
            var processGroup = new DummyElement();
            processGroup.Name = UILabels.Functions.Localize();
            processGroup.Family = ElementFamilies.State;
            // The header has no consumers, so it receives an empty list.
            var nullList = new List<IFunction>();
            // The header row is added only when the function has at least one input. It gets
            // parent -1 and the true flag, which no other row gets.
            if (model.RawFunction.ProvidedSignals[SignalDirections.Input].Count > 0)
                viewModel.Step99ObsDiagnosticSignals.Add(new FunctionStateViewModel(processGroup, nullList, myId, -1, true));
            // Each input becomes a row under the header, followed by one row for each visible
            // consumer, pointing back at it. Example with input A (one visible consumer X and one
            // hidden consumer) and input B: A gets id 0, X gets id 1 with parent 0, the hidden
            // consumer gets no row, and B gets id 2. count then stands at 3.
            foreach (var input in model.RawFunction.ProvidedSignals[SignalDirections.Input])
            {
                // The full consumer list, hidden entries included, is passed to the signal row and
                // to every consumer row.
                var consumers = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(input);
                viewModel.Step99ObsDiagnosticSignals.Add(new FunctionStateViewModel(input, consumers, count, myId, false));
                // index is taken from count before count moves on, so it holds this input's row id
                // for the consumer rows.
                index = count;
                count++;
                foreach (var consumer in consumers)
                {
                    // Only visible consumers get a row, but the ids stay consecutive because count
                    // moves only when a row is added.
                    if (consumer.Visibility == Visibilities.Visible)
                    {
                        viewModel.Step99ObsDiagnosticSignals.Add(new FunctionStateViewModel(consumer, consumers, count, index, false));
                        count++;
                    }
                }
                index++;
            }

            index++;
            // Outputs continue the same id sequence after the inputs and also name myId as their
            // parent. The header row with that id exists only when there is at least one input.
            foreach (var output in model.RawFunction.ProvidedSignals[SignalDirections.Output])
            {
                var consumers = FunctionSignalUseHelper.GetFunctionThatConsumeSignal(output);
                viewModel.Step99ObsDiagnosticSignals.Add(new FunctionStateViewModel(output, consumers, count, myId, false));
                // For outputs, as for inputs, index is set to the row id of the signal just
                // added, so the consumer rows below point at their own signal row.
                index = count;
                count++;
                foreach (var consumer in consumers)
                {
                    // No Visibility check is made on this side: every consumer of an output gets a
                    // row. Example: an output with two consumers, one of them hidden, adds three
                    // rows.
                    viewModel.Step99ObsDiagnosticSignals.Add(new FunctionStateViewModel(consumer, consumers, count, index, false));
                    count++;
                }
            }

			// The calendar step flag is read before the activity rows are rebuilt.
			viewModel.Step23RtcIsInvolved = model.UiPreferences.IsInvolvedRtc.Value;

			// Calendar rows are rebuilt from model.RtcActivities on each load, so edits held only
			// in the view model are replaced.
			viewModel.RtcActivities.Clear();
			foreach (var a in model.RtcActivities)
			{
				// Each activity becomes a new row. ParameterId is stored in ParamertId, and save
				// uses it to find the same activity again.
				RtcActivityViewModel actVm = new RtcActivityViewModel();
				actVm.Index = a.Index.Value;
				actVm.ParamertId = a.ParameterId.Value;
				actVm.Description = a.Description.Value;
				actVm.IsEnabled = a.Enable.Value;
				actVm.Time = a.DayTime.Value;
				actVm.MonthDaysArray = a.MonthDays.Value;
				actVm.MonthsArray = a.Months.Value;
				actVm.WeekDaysArray = a.WeekDays.Value;
				actVm.ApplyLevel = a.Output.Value;

				// Only the first command is shown, and only when it is a SmartLightActionCommand.
				// Otherwise the ApplySmartAction fields keep the values a new RtcActivityViewModel
				// starts with.
				var commands = a.Commands.GetCommands();

				if (commands.Any())
				{
					var cmd = commands.FirstOrDefault() as SmartLightActionCommand;
					if (cmd != null)
					{
						actVm.ApplySmartActionLevel = cmd.Level.Value;
						actVm.ApplySmartActionColour = cmd.Colour.Value;
						// The model stores option and enable as ints, and the view uses flag
						// enums. Save converts them back with (int).
						actVm.ApplySmartActionOption = (SmartLightOptionSet)cmd.Option.Value;
						actVm.ApplySmartActionEnable = (SmartLightEnableAutomationSet)cmd.Enable.Value;
						actVm.ApplySmartActionActionType = cmd.ActionType.Value;
					}
				}

				viewModel.RtcActivities.Add(actVm);
			}

			//wizard step 15
			viewModel.Step15CorridorLightIsInvolved = model.UiPreferences.IsInvolvedCorridorLight.Value;
			// The remaining step flags map one to one onto UiPreferences, and save writes the same
			// flags back.
			viewModel.Step20MasterGlassSwitchInterfaceIsInvolved = model.UiPreferences.IsInvolvedMasterGlassSwitchInterface.Value;
			viewModel.Step21FunctionsIsInvolved = model.UiPreferences.IsInvolvedFunctions.Value;
			viewModel.Step22RecoverySignalIsInvolved = model.UiPreferences.IsInvolvedRecoverySignal.Value;
			viewModel.Step26GroupAdjustmentIsInvolved = model.UiPreferences.IsInvolvedGroupAdjustment.Value;

			//wizard step 90
			viewModel.Step90IsInvolved = model.UiPreferences.IsInvolvedSignalStatus.Value;

			//wizard step 91
			viewModel.Step91IsInvolved = model.UiPreferences.IsInvolvedCurrentLocation.Value;
		}

		/// <summary>
		/// Combines the flags in the list with OR into one value. An empty list gives 0. Example:
		/// members with underlying values 1 and 4 give 5, and listing the same flag twice counts it
		/// once.
		/// </summary>
		private static SmartLightOptionSet GetAsBitFlags(List<SmartLightOptionSet> list)
		{
			SmartLightOptionSet sum = 0;
			foreach (var item in list)
			{
				sum |= item;
			}
			return sum;
		}

		/// <summary>
		/// The same fold for the enable set. C# picks the overload from the list's element type.
		/// </summary>
		private static SmartLightEnableAutomationSet GetAsBitFlags(List<SmartLightEnableAutomationSet> list)
		{
			SmartLightEnableAutomationSet sum = 0;
			foreach (var item in list)
			{
				sum |= item;
			}
			return sum;
		}

		/// <summary>
		/// Writes the wizard's edits back into the model. Linked output signals are first pruned
		/// against the newly selected work mode, before anything else is written. Only current
		/// values go back; ranges stay as the model defines them. Calendar activities are matched
		/// to model parameters by parameter id, created when missing, and given a fresh command
		/// list.
		/// </summary>
		public static void UpdateModelFromViewModel(FnSmartLight model, FnViewModel viewModel)
		{
            // Takes the work mode from the view model, because model.WorkMode still holds the
            // previous mode at this point.
            SetupSignalConsistencyByWorkMode(model, viewModel.GlobalSelectedWorkMode);

			model.RawFunction.Name = viewModel.FunctionName;
			model.RawFunction.CurrentLocation = viewModel.CurrentFxLocation;
			// The work mode is stored twice, on the function and in SmartLightInfo, and both get
			// the same value.
			model.WorkMode.Value = viewModel.GlobalSelectedWorkMode;
			model.SmartLightInfo.WorkMode.Value = viewModel.GlobalSelectedWorkMode;

			// TcMin and TcMax receive the same values that go into the Dali8 lowest and highest Tc
			// further down, which matches the way load reads them.
			model.SmartLightInfo.TcMin.Value = viewModel.GlobalColourUserMin;
			model.SmartLightInfo.TcMax.Value = viewModel.GlobalColourUserMax;
			// The enum is stored back as its int value, the reverse of the cast used on load.
			model.SmartLightPrintf.Content.Value = (int)viewModel.Step01Printf;

			// Scene actions S1 to S5 are written field by field, in the same layout as on load.
			model.S1Action.Level.Value = viewModel.Step01Scene1Level;
			model.S1Action.Option.Value = viewModel.Step01Scene1Option;
			model.S1Action.Colour.Value = viewModel.Step01Scene1Colour;
			model.S1Action.Enable.Value = viewModel.Step01Scene1Enable;

			model.S2Action.Level.Value = viewModel.Step01Scene2Level;
			model.S2Action.Option.Value = viewModel.Step01Scene2Option;
			model.S2Action.Colour.Value = viewModel.Step01Scene2Colour;
			model.S2Action.Enable.Value = viewModel.Step01Scene2Enable;

			model.S3Action.Level.Value = viewModel.Step01Scene3Level;
			model.S3Action.Option.Value = viewModel.Step01Scene3Option;
			model.S3Action.Colour.Value = viewModel.Step01Scene3Colour;
			model.S3Action.Enable.Value = viewModel.Step01Scene3Enable;

			model.S4Action.Level.Value = viewModel.Step01Scene4Level;
			model.S4Action.Option.Value = viewModel.Step01Scene4Option;
			model.S4Action.Colour.Value = viewModel.Step01Scene4Colour;
			model.S4Action.Enable.Value = viewModel.Step01Scene4Enable;

			model.S5Action.Level.Value = viewModel.Step01Scene5Level;
			model.S5Action.Option.Value = viewModel.Step01Scene5Option;
			model.S5Action.Colour.Value = viewModel.Step01Scene5Colour;
			model.S5Action.Enable.Value = viewModel.Step01Scene5Enable;

            //wizard step 7
            model.SmartLightStartFromCalLevel.Content.Value = viewModel.Step07StartFromPercentageCurrentValue;

			// Each Step07 field goes into its parameter's Content.Value. Load read CurrentValue
			// for most of them, so a round trip reads CurrentValue and writes Value.
			model.SmartLightUpRegulationTime.Content.Value = viewModel.Step07UpRegulationTimeCurrentValue;

			model.SmartLightDownRegulationTime.Content.Value = viewModel.Step07DownRegulationTimeCurrentValue;


			model.SmartLightForceUpdateDelta.Content.Value = viewModel.Step07LuxDiffForceUpdateCurrentValue;

			model.SmartLightVirtualOffThreshold.Content.Value = viewModel.Step07VirtualOffLevelThresholdCurrentValue;

			model.SmartLightVirtualOffHysteresis.Content.Value = viewModel.Step07HysteresysCurrentValue;

			model.SmartLightVirtualOffDelayOn.Content.Value = viewModel.Step07DelayOnCurrentValue;

			model.SmartLightRoomLuxFailState.Content.Value = viewModel.Step07FailStateCurrentValue;

			model.SmartLightDimmerModeTimeout.Content.Value = viewModel.Step07ManualModeTimeoutCurrentValue;

            model.SmartLightDisableDimmerWhenOff.Content.Value = viewModel.Step07DisableManualWhenOffCurrentValue;

			model.SmartLightLuxCalReference1.Content.Value = viewModel.Step07LuxCalReference1CurrentValue;

			model.SmartLightLuxCalReference2.Content.Value = viewModel.Step07LuxCalReference2CurrentValue;

            model.SmartLightLuxCalReference3.Content.Value = viewModel.Step07LuxCalReference3CurrentValue;

            model.SmartLightLuxCalReference4.Content.Value = viewModel.Step07LuxCalReference4CurrentValue;

            model.SmartLightLuxCalMeasure1.Content.Value = viewModel.Step07LuxCalMeasure1CurrentValue;

			model.SmartLightLuxCalMeasure2.Content.Value = viewModel.Step07LuxCalMeasure2CurrentValue;

            model.SmartLightLuxCalMeasure3.Content.Value = viewModel.Step07LuxCalMeasure3CurrentValue;

            model.SmartLightLuxCalMeasure4.Content.Value = viewModel.Step07LuxCalMeasure4CurrentValue;

            model.SmartLightLuxCalLevel1.Content.Value = viewModel.Step07LuxCalLevel1CurrentValue;

			model.SmartLightLuxCalLevel2.Content.Value = viewModel.Step07LuxCalLevel2CurrentValue;

            model.SmartLightLuxCalLevel3.Content.Value = viewModel.Step07LuxCalLevel3CurrentValue;

            model.SmartLightLuxCalLevel4.Content.Value = viewModel.Step07LuxCalLevel4CurrentValue;

            model.SmartLightLuxCalDayLightK.Content.Value = viewModel.Step07DayLightKCurrentValue;

            model.SmartLightZoneCalHigh.Content.Value = viewModel.Step07ZoneCalHighCurrentValue;

			model.SmartLightZoneCalMasterLow.Content.Value = viewModel.Step07ZoneCalMasterLowCurrentValue;

			model.SmartLightZoneCalSlave1Low.Content.Value = viewModel.Step07ZoneCalSlave1LowCurrentValue;

			model.SmartLightZoneCalSlave2Low.Content.Value = viewModel.Step07ZoneCalSlave2LowCurrentValue;

			model.SmartLightRampTime.Content.Value = viewModel.Step07RampTimeCurrentValue;

			// Load types are written independently, exactly as the view holds them.
			model.SmartLightLoadTypeRLC.Content.Value = viewModel.Step07LoadTypeRLCCurrentValue;
			model.SmartLightLoadTypeLED1.Content.Value = viewModel.Step07LoadTypeLED1CurrentValue;
			model.SmartLightLoadTypeLED2.Content.Value = viewModel.Step07LoadTypeLED2CurrentValue;
			model.SmartLightLoadTypeLED3.Content.Value = viewModel.Step07LoadTypeLED3CurrentValue;
			model.SmartLightLoadTypeLED4.Content.Value = viewModel.Step07LoadTypeLED4CurrentValue;
			model.SmartLightLoadTypeLED5.Content.Value = viewModel.Step07LoadTypeLED5CurrentValue;
			model.SmartLightLoadTypeAdvanced.Content.Value = viewModel.Step07LoadTypeAdvancedCurrentValue;

			// The enum is cast back to the int the parameter stores; these are the same casts load
			// makes, in reverse.
			model.SmartLightSelectedDimmingCurve.Content.Value = (int)viewModel.Step07SelectedDimmingCurveCurrentValue;
			model.SmartLightSelectedAngleType.Content.Value = (int)viewModel.Step07SelectedAngleTypeCurrentValue;

			// The three fail-state options are written independently, with no check between them.
			model.SmartLightFailStateAlwaysOff.Content.Value = viewModel.Step07DimFailStateAlwaysOffCurrentValue;
			model.SmartLightFailStateAlwaysOn.Content.Value = viewModel.Step07DimFailStateAlwaysOnCurrentValue;
			model.SmartLightFailStateWithMemory.Content.Value = viewModel.Step07DimFailStateWithMemoryCurrentValue;

			model.SmartLightDisableHWProtection.Content.Value = viewModel.Step07DisableHWProtectionCurrentValue;

			model.SmartLightDimPermitsSaveScene.Content.Value = viewModel.Step07DimPermitsSaveSceneCurrentValue;

			model.SmartLightDimPermitsChangeScene.Content.Value = viewModel.Step07DimPermitsChangeSceneCurrentValue;

			// Soft start and soft stop values are written for indexes 1 to 5.
			model.SmartLightSoftStartS1.Content.Value = viewModel.Step07SoftStartS1CurrentValue;
			model.SmartLightSoftStartS2.Content.Value = viewModel.Step07SoftStartS2CurrentValue;
			model.SmartLightSoftStartS3.Content.Value = viewModel.Step07SoftStartS3CurrentValue;
			model.SmartLightSoftStartS4.Content.Value = viewModel.Step07SoftStartS4CurrentValue;
			model.SmartLightSoftStartS5.Content.Value = viewModel.Step07SoftStartS5CurrentValue;

			model.SmartLightSoftStopS1.Content.Value = viewModel.Step07SoftStopS1CurrentValue;
			model.SmartLightSoftStopS2.Content.Value = viewModel.Step07SoftStopS2CurrentValue;
			model.SmartLightSoftStopS3.Content.Value = viewModel.Step07SoftStopS3CurrentValue;
			model.SmartLightSoftStopS4.Content.Value = viewModel.Step07SoftStopS4CurrentValue;
			model.SmartLightSoftStopS5.Content.Value = viewModel.Step07SoftStopS5CurrentValue;

			model.SmartLightRelativeMax.Content.Value = viewModel.Step07RelativeMaxCurrentValue;

			model.SmartLightRelativeMin.Content.Value = viewModel.Step07RelativeMinCurrentValue;

			model.SmartLightPowerOnLevel.Content.Value = viewModel.Step07PowerOnLevelCurrentValue;

			model.SmartLightFailDaliLevel.Content.Value = viewModel.Step07FailDaliLevelCurrentValue;

			model.SmartLightDali8LowestLevel.Content.Value = viewModel.Step07Dali8LowestLevelCurrentValue;

			model.SmartLightDali8HighestLevel.Content.Value = viewModel.Step07Dali8HighestLevelCurrentValue;

			// The Dali8 Tc bounds come from the global colour fields, not from a Step07 field; see
			// the matching reads on load.
			model.SmartLightDali8LowestTc.Content.Value = viewModel.GlobalColourUserMin;

			model.SmartLightDali8HighestTc.Content.Value = viewModel.GlobalColourUserMax;

			model.SmartLightDali8FadeRate.Content.Value = viewModel.Step07Dali8FadeRateCurrentValue;

			// The five load-from-signal flags are written as plain values.
			model.SmartLightDali8LoadLowestLevelFromSignal.Content.Value = viewModel.Step07Dali8LoadLowestLevelFromSignalCurrentValue;
			model.SmartLightDali8LoadHighestLevelFromSignal.Content.Value = viewModel.Step07Dali8LoadHighestLevelFromSignalCurrentValue;
			model.SmartLightDali8LoadLowestTcFromSignal.Content.Value = viewModel.Step07Dali8LoadLowestTcFromSignalCurrentValue;
			model.SmartLightDali8LoadHighestTcFromSignal.Content.Value = viewModel.Step07Dali8LoadHighestTcFromSignalCurrentValue;
			model.SmartLightDali8LoadFadeRateFromSignal.Content.Value = viewModel.Step07Dali8LoadFadeRateFromSignalCurrentValue;

            // Unlike on load, Tc is written for each of the eight table rows along with Enable and
            // Time.
            model.SmartLightTableTc1.Enable.Value = viewModel.Step10TableTcEnable1;
			model.SmartLightTableTc1.Time.Value = viewModel.Step10TableTcTime1;
			model.SmartLightTableTc1.Tc.Value = viewModel.Step10TableTc1;
			model.SmartLightTableTc2.Enable.Value = viewModel.Step10TableTcEnable2;
			model.SmartLightTableTc2.Time.Value = viewModel.Step10TableTcTime2;
			model.SmartLightTableTc2.Tc.Value = viewModel.Step10TableTc2;
			model.SmartLightTableTc3.Enable.Value = viewModel.Step10TableTcEnable3;
			model.SmartLightTableTc3.Time.Value = viewModel.Step10TableTcTime3;
			model.SmartLightTableTc3.Tc.Value = viewModel.Step10TableTc3;
			model.SmartLightTableTc4.Enable.Value = viewModel.Step10TableTcEnable4;
			model.SmartLightTableTc4.Time.Value = viewModel.Step10TableTcTime4;
			model.SmartLightTableTc4.Tc.Value = viewModel.Step10TableTc4;
			model.SmartLightTableTc5.Enable.Value = viewModel.Step10TableTcEnable5;
			model.SmartLightTableTc5.Time.Value = viewModel.Step10TableTcTime5;
			model.SmartLightTableTc5.Tc.Value = viewModel.Step10TableTc5;
			model.SmartLightTableTc6.Enable.Value = viewModel.Step10TableTcEnable6;
			model.SmartLightTableTc6.Time.Value = viewModel.Step10TableTcTime6;
			model.SmartLightTableTc6.Tc.Value = viewModel.Step10TableTc6;
			model.SmartLightTableTc7.Enable.Value = viewModel.Step10TableTcEnable7;
			model.SmartLightTableTc7.Time.Value = viewModel.Step10TableTcTime7;
			model.SmartLightTableTc7.Tc.Value = viewModel.Step10TableTc7;
			model.SmartLightTableTc8.Enable.Value = viewModel.Step10TableTcEnable8;
			model.SmartLightTableTc8.Time.Value = viewModel.Step10TableTcTime8;
			model.SmartLightTableTc8.Tc.Value = viewModel.Step10TableTc8;

			// The manual colour timeout and the colour step flag complete step 10.
			model.SmartLightManualColourTimeout.Content.Value = viewModel.Step10ManualColorModeTimeoutCurrentValue;

			model.UiPreferences.IsInvolvedColour.Value = viewModel.Step10IsInvolved;

			//wizard step 12
			model.SmartLightRoomPresenceDelay.Content.Value = viewModel.Step12SmartLightRoomPresenceDelayCurrentValue;

			// The presence On and Off actions are written as four fields each.
			model.SmartLightRoomPresenceOn.Level.Value = viewModel.Step12ActionOnLevel;
			model.SmartLightRoomPresenceOn.Option.Value = viewModel.Step12ActionOnOption;
			model.SmartLightRoomPresenceOn.Colour.Value = viewModel.Step12ActionOnColour;
			model.SmartLightRoomPresenceOn.Enable.Value = viewModel.Step12ActionOnEnable;

			model.SmartLightRoomPresenceOff.Level.Value = viewModel.Step12ActionOffLevel;
			model.SmartLightRoomPresenceOff.Option.Value = viewModel.Step12ActionOffOption;
			model.SmartLightRoomPresenceOff.Colour.Value = viewModel.Step12ActionOffColour;
			model.SmartLightRoomPresenceOff.Enable.Value = viewModel.Step12ActionOffEnable;

			model.UiPreferences.IsInvolvedRoomPresence.Value = viewModel.Step12IsInvolved;

            //wizard step 13
            model.SmartLightDayOnThreshold.Content.Value = viewModel.Step13DayThresholdOnCurrentValue;

			// The thresholds and delays write only values; their ranges stay in the model.
			model.SmartLightDayOffThreshold.Content.Value = viewModel.Step13DayThresholdOffCurrentValue;

			model.SmartLightNightOnThreshold.Content.Value = viewModel.Step13NightThresholdOnCurrentValue;

			model.SmartLightNightOffThreshold.Content.Value = viewModel.Step13NightThresholdOffCurrentValue;

			model.SmartLightDayOnDelay.Content.Value = viewModel.Step13DayOnDelayCurrentValue;

			model.SmartLightDayOffDelay.Content.Value = viewModel.Step13DayOffDelayCurrentValue;

			model.SmartLightNightOnDelay.Content.Value = viewModel.Step13NightOnDelayCurrentValue;

			model.SmartLightNightOffDelay.Content.Value = viewModel.Step13NightOffDelayCurrentValue;

			// The day and night actions are written as four fields each.
			model.SmartLightDayOffAction.Level.Value = viewModel.Step13DayOffLevel;
			model.SmartLightDayOffAction.Option.Value = viewModel.Step13DayOffOption;
			model.SmartLightDayOffAction.Colour.Value = viewModel.Step13DayOffColour;
			model.SmartLightDayOffAction.Enable.Value = viewModel.Step13DayOffEnable;

			model.SmartLightDayOnAction.Level.Value = viewModel.Step13DayOnLevel;
			model.SmartLightDayOnAction.Option.Value = viewModel.Step13DayOnOption;
			model.SmartLightDayOnAction.Colour.Value = viewModel.Step13DayOnColour;
			model.SmartLightDayOnAction.Enable.Value = viewModel.Step13DayOnEnable;

			model.SmartLightNightOffAction.Level.Value = viewModel.Step13NightOffLevel;
			model.SmartLightNightOffAction.Option.Value = viewModel.Step13NightOffOption;
			model.SmartLightNightOffAction.Colour.Value = viewModel.Step13NightOffColour;
			model.SmartLightNightOffAction.Enable.Value = viewModel.Step13NightOffEnable;

			model.SmartLightNightOnAction.Level.Value = viewModel.Step13NightOnLevel;
			model.SmartLightNightOnAction.Option.Value = viewModel.Step13NightOnOption;
			model.SmartLightNightOnAction.Colour.Value = viewModel.Step13NightOnColour;
			model.SmartLightNightOnAction.Enable.Value = viewModel.Step13NightOnEnable;

			model.UiPreferences.IsInvolvedLuxDayNight.Value = viewModel.Step13IsInvolved;

			//wizard step 11
			model.EnergySaveTimer.Content.Value = viewModel.Step11EnergySaveTimerDelay;

			// The energy-save actions A and B mirror the load in the same field order.
			model.EnergySaveTimerActionA.Level.Value = viewModel.Step11EnergySaveTimerActionALevel;
			model.EnergySaveTimerActionA.Option.Value = viewModel.Step11EnergySaveTimerActionAOption;
			model.EnergySaveTimerActionA.Colour.Value = viewModel.Step11EnergySaveTimerActionAColour;
			model.EnergySaveTimerActionA.Enable.Value = viewModel.Step11EnergySaveTimerActionAEnable;
			model.EnergySaveTimerActionB.Level.Value = viewModel.Step11EnergySaveTimerActionBLevel;
			model.EnergySaveTimerActionB.Option.Value = viewModel.Step11EnergySaveTimerActionBOption;
			model.EnergySaveTimerActionB.Colour.Value = viewModel.Step11EnergySaveTimerActionBColour;
			model.EnergySaveTimerActionB.Enable.Value = viewModel.Step11EnergySaveTimerActionBEnable;

			model.UiPreferences.IsInvolvedEnergySaveTimer.Value = viewModel.Step11IsInvolved;

			// Step 22 writes its two timers; their ranges are not written back.
			model.SmartLightRefreshTimeout.Content.Value = viewModel.Step22RecoveryRefreshTimeoutCurrentValue;

			model.SmartLightDisableTimeout.Content.Value = viewModel.Step22ExitFromDisableModeTimerCurrentValue;


			///WizardStep16 SequenceA
			model.SmartLightSeqA1.Index.Value = 0;
			// Sequence A steps get fixed Index values 0 to 3 in step order. ActionType is set to
			// the SmartLightActionTypes member whose value is 3, whatever the view holds. Only the
			// remaining fields come from the view model.
			model.SmartLightSeqA1.StepEnable.Value = viewModel.Step16Sequence1StepEnable;
			model.SmartLightSeqA1.Delay.Value = viewModel.Step16Sequence1DelayCurrentValue;

			model.SmartLightSeqA1.Level.Value = viewModel.Step16Sequence1Level;
			model.SmartLightSeqA1.Tc.Value = viewModel.Step16Sequence1Colour;
			model.SmartLightSeqA1.Option.Value = viewModel.Step16Sequence1Option;
			model.SmartLightSeqA1.Enable.Value = viewModel.Step16Sequence1Enable;

			model.SmartLightSeqA1.ActionType.Value = (SmartLightActionTypes)(3);

			model.SmartLightSeqA2.Index.Value = 1;
			model.SmartLightSeqA2.StepEnable.Value = viewModel.Step16Sequence2StepEnable;
			model.SmartLightSeqA2.Delay.Value = viewModel.Step16Sequence2DelayCurrentValue;

			model.SmartLightSeqA2.Level.Value = viewModel.Step16Sequence2Level;
			model.SmartLightSeqA2.Tc.Value = viewModel.Step16Sequence2Colour;
			model.SmartLightSeqA2.Option.Value = viewModel.Step16Sequence2Option;
			model.SmartLightSeqA2.Enable.Value = viewModel.Step16Sequence2Enable;

			model.SmartLightSeqA2.ActionType.Value = (SmartLightActionTypes)(3);

			model.SmartLightSeqA3.Index.Value = 2;
			model.SmartLightSeqA3.StepEnable.Value = viewModel.Step16Sequence3StepEnable;
			model.SmartLightSeqA3.Delay.Value = viewModel.Step16Sequence3DelayCurrentValue;

			model.SmartLightSeqA3.Level.Value = viewModel.Step16Sequence3Level;
			model.SmartLightSeqA3.Tc.Value = viewModel.Step16Sequence3Colour;
			model.SmartLightSeqA3.Option.Value = viewModel.Step16Sequence3Option;
			model.SmartLightSeqA3.Enable.Value = viewModel.Step16Sequence3Enable;

			model.SmartLightSeqA3.ActionType.Value = (SmartLightActionTypes)(3);


			model.SmartLightSeqA4.Index.Value = 3;
			model.SmartLightSeqA4.StepEnable.Value = viewModel.Step16Sequence4StepEnable;
			model.SmartLightSeqA4.Delay.Value = viewModel.Step16Sequence4DelayCurrentValue;

			model.SmartLightSeqA4.Level.Value = viewModel.Step16Sequence4Level;
			model.SmartLightSeqA4.Tc.Value = viewModel.Step16Sequence4Colour;
			model.SmartLightSeqA4.Option.Value = viewModel.Step16Sequence4Option;
			model.SmartLightSeqA4.Enable.Value = viewModel.Step16Sequence4Enable;

			model.SmartLightSeqA4.ActionType.Value = (SmartLightActionTypes)(3);

			model.UiPreferences.IsInvolvedSequenceA.Value = viewModel.Step16IsInvolved;

			///WizardStep19 SequenceB
			model.SmartLightSeqB1.Index.Value = 0;
			// Sequence B follows the same scheme, and its indexes start again at 0.
			model.SmartLightSeqB1.StepEnable.Value = viewModel.Step19Sequence1StepEnable;
			model.SmartLightSeqB1.Delay.Value = viewModel.Step19Sequence1DelayCurrentValue;

			model.SmartLightSeqB1.Level.Value = viewModel.Step19Sequence1Level;
			model.SmartLightSeqB1.Tc.Value = viewModel.Step19Sequence1Colour;
			model.SmartLightSeqB1.Option.Value = viewModel.Step19Sequence1Option;
			model.SmartLightSeqB1.Enable.Value = viewModel.Step19Sequence1Enable;

			model.SmartLightSeqB1.ActionType.Value = (SmartLightActionTypes)(3);

			model.SmartLightSeqB2.Index.Value = 1;
			model.SmartLightSeqB2.StepEnable.Value = viewModel.Step19Sequence2StepEnable;
			model.SmartLightSeqB2.Delay.Value = viewModel.Step19Sequence2DelayCurrentValue;

			model.SmartLightSeqB2.Level.Value = viewModel.Step19Sequence2Level;
			model.SmartLightSeqB2.Tc.Value = viewModel.Step19Sequence2Colour;
			model.SmartLightSeqB2.Option.Value = viewModel.Step19Sequence2Option;
			model.SmartLightSeqB2.Enable.Value = viewModel.Step19Sequence2Enable;

			model.SmartLightSeqB2.ActionType.Value = (SmartLightActionTypes)(3);

			model.SmartLightSeqB3.Index.Value = 2;
			model.SmartLightSeqB3.StepEnable.Value = viewModel.Step19Sequence3StepEnable;
			model.SmartLightSeqB3.Delay.Value = viewModel.Step19Sequence3DelayCurrentValue;

			model.SmartLightSeqB3.Level.Value = viewModel.Step19Sequence3Level;
			model.SmartLightSeqB3.Tc.Value = viewModel.Step19Sequence3Colour;
			model.SmartLightSeqB3.Option.Value = viewModel.Step19Sequence3Option;
			model.SmartLightSeqB3.Enable.Value = viewModel.Step19Sequence3Enable;

			model.SmartLightSeqB3.ActionType.Value = (SmartLightActionTypes)(3);

			model.SmartLightSeqB4.Index.Value = 3;
			model.SmartLightSeqB4.StepEnable.Value = viewModel.Step19Sequence4StepEnable;
			model.SmartLightSeqB4.Delay.Value = viewModel.Step19Sequence4DelayCurrentValue;

			model.SmartLightSeqB4.Level.Value = viewModel.Step19Sequence4Level;
			model.SmartLightSeqB4.Tc.Value = viewModel.Step19Sequence4Colour;
			model.SmartLightSeqB4.Option.Value = viewModel.Step19Sequence4Option;
			model.SmartLightSeqB4.Enable.Value = viewModel.Step19Sequence4Enable;

			model.SmartLightSeqB4.ActionType.Value = (SmartLightActionTypes)(3);

			model.UiPreferences.IsInvolvedSequenceB.Value = viewModel.Step19IsInvolved;

			model.UiPreferences.IsInvolvedRtc.Value = viewModel.Step23RtcIsInvolved;
			// When the calendar step is turned off, the view model's activity rows are not
			// written; RemoveAllRctActivities runs instead.
			if (viewModel.Step23RtcIsInvolved == false)
			{
				RemoveAllRctActivities(model);
			}
			else
			{
				// The next free index is one above the highest existing index, or 0 when there are
				// no activities. Example: existing indexes 0 and 2 give 3, so two new rows get 3
				// and 4.
				int currentId = 0;
				if (model.RtcActivities.Any())
				{
					currentId = model.RtcActivities.Max(a => a.Index.Value) + 1;
				}

				// The loop walks a ToList snapshot. It changes Index and ParamertId on the row
				// objects themselves, so the view model's rows hold the new values afterwards.
				foreach (var actVm in viewModel.RtcActivities.ToList())
				{
					// Returns null when no model activity has this id, which is the case for a row
					// that has never been saved. SingleOrDefault throws InvalidOperationException
					// if two model activities share the id.
					var dbActivity = model.RtcActivities.SingleOrDefault(a => a.ParameterId.Value == actVm.ParamertId);

					//activity not have parameter
					if (dbActivity == null)
					{
						// The row gets the next free index and a new id from
						// UniqueIdentifierHelper. The owner is the function UId taken from
						// viewModel.FxModel, and the context is the index as a string, for example
						// "3".
						var index = currentId++;
						var parameterId = UniqueIdentifierHelper.GetInstance().GetNewId();
						dbActivity = new FunctionOptionRtcActivity(parameterId, viewModel.FxModel.RawFunction.UId, "rtcActivity", index, actVm.Description);
						dbActivity.Identifier.Context = index.ToString();
						// The new activity is registered with OptionManager, and the row takes its
						// index and id, so a later save updates this activity instead of creating
						// another.
						OptionManager.Instance.Add(dbActivity);
						actVm.Index = index;
						actVm.ParamertId = parameterId;
					}

					// All fields are overwritten from the row, whether the activity is new or
					// already existed.
					dbActivity.Index.Value = actVm.Index;
					dbActivity.Description.Value = actVm.Description;
					dbActivity.Enable.Value = actVm.IsEnabled;
					dbActivity.DayTime.Value = actVm.Time;
					dbActivity.MonthDays.Value = actVm.MonthDaysArray;
					dbActivity.Months.Value = actVm.MonthsArray;
					dbActivity.WeekDays.Value = actVm.WeekDaysArray;
					dbActivity.Output.Value = actVm.ApplyLevel;
					// The command list is cleared and refilled with exactly one
					// SmartLightActionCommand, built on S1Action's parameter id. Load then shows
					// that first command.
					dbActivity.Commands.ClearCommands();
					var cmd = new SmartLightActionCommand(model.S1Action.ParameterId.Value);
					cmd.ActionType.Value = actVm.ApplySmartActionActionType;
					cmd.Colour.Value = actVm.ApplySmartActionColour;
					cmd.Level.Value = actVm.ApplySmartActionLevel;
					// The flag enums go back to the ints the command stores.
					cmd.Option.Value = (int)actVm.ApplySmartActionOption;
					cmd.Enable.Value = (int)actVm.ApplySmartActionEnable;
					dbActivity.Commands.AddCommand(cmd);
				}
			}
			//wizard step 15
			model.UiPreferences.IsInvolvedCorridorLight.Value = viewModel.Step15CorridorLightIsInvolved;
			// These step flags are written as they stand in the view.
			model.UiPreferences.IsInvolvedMasterGlassSwitchInterface.Value = viewModel.Step20MasterGlassSwitchInterfaceIsInvolved;
			model.UiPreferences.IsInvolvedFunctions.Value = viewModel.Step21FunctionsIsInvolved;
			model.UiPreferences.IsInvolvedRecoverySignal.Value = viewModel.Step22RecoverySignalIsInvolved;
			model.UiPreferences.IsInvolvedGroupAdjustment.Value = viewModel.Step26GroupAdjustmentIsInvolved;

			//wizard step 90
			model.UiPreferences.IsInvolvedSignalStatus.Value = viewModel.Step90IsInvolved;

			//wizard step 91
			model.UiPreferences.IsInvolvedCurrentLocation.Value = viewModel.Step91IsInvolved;
        }

        /// <summary>
        /// Unlinks signals from the three output links (ControllerOutput, OutputZone1 and
        /// OutputZone2) whose modality the work mode does not accept. Each loop walks a ToList
        /// copy, because RemoveConsumedSignal changes the same link inside the loop. Signals the
        /// installation cannot resolve to an ISignal are skipped and stay linked. GroupAdjustment
        /// and the other links are not checked.
        /// </summary>
        public static void SetupSignalConsistencyByWorkMode(FnSmartLight model, SmartLightWorkModes globalSelectedWorkMode)
        {
            foreach (var consumedSignalObject in model.ControllerOutput.ConsumedSignals().ToList())
            {
                // The signal is looked up by id through the installation. The as-cast gives null
                // for a missing entry or one that is not an ISignal, and such entries are skipped.
                var signal = CurrInstallation[consumedSignalObject.SignalId] as ISignal;
                if (signal == null)
                    continue;

                // isZoneFi is false for all three links, so in this method OnOff_Relay always
                // reaches its modality check.
                var isAllowed = IsAllowedConsumedSignalByWorkMode(signal.CurrentWorkMode, globalSelectedWorkMode, false);
                if (!isAllowed)
                    model.ControllerOutput.RemoveConsumedSignal(signal);
            }

            // Slave zone 1 is checked with the same rule as the controller output.
            foreach (var consumedSignalObject in model.OutputZone1.ConsumedSignals().ToList())
            {
                var signal = CurrInstallation[consumedSignalObject.SignalId] as ISignal;
                if (signal == null)
                    continue;

                var isAllowed = IsAllowedConsumedSignalByWorkMode(signal.CurrentWorkMode, globalSelectedWorkMode, false);
                if (!isAllowed)
                    model.OutputZone1.RemoveConsumedSignal(signal);
            }

            // Slave zone 2 is checked with the same rule as well.
            foreach (var consumedSignalObject in model.OutputZone2.ConsumedSignals().ToList())
            {
                var signal = CurrInstallation[consumedSignalObject.SignalId] as ISignal;
                if (signal == null)
                    continue;

                var isAllowed = IsAllowedConsumedSignalByWorkMode(signal.CurrentWorkMode, globalSelectedWorkMode, false);
                if (!isAllowed)
                    model.OutputZone2.RemoveConsumedSignal(signal);
            }
        }

        /// <summary>
        /// Decides whether a signal whose modality is currentWorkMode may stay linked under the
        /// selected work mode: the modalities are those the model's output filter offers for the
        /// mode (FnSmartLight.UpdateFunctionByWorkMode). Any work mode not listed falls to default
        /// and returns false, so every resolvable linked signal is then removed.
        /// </summary>
        private static bool IsAllowedConsumedSignalByWorkMode(SignalModalities currentWorkMode, SmartLightWorkModes globalSelectedWorkMode, bool isZoneFi)
        {
            // Example: with Constant_Dali, a linked Out_Real_DimmerDali signal is kept and an
            // Out_Real_Dimmer_0_10 signal is removed. With Dimmer_SmartDupline, both
            // Out_Real_DimmerDali and Out_Real_Dimmer are kept.
            switch (globalSelectedWorkMode)
            {
                // Both 1-10 V modes accept the 0-10 V dimmer outputs.
                case SmartLightWorkModes.Dimmer_10V :
                case SmartLightWorkModes.Constant_10V :
                    return currentWorkMode == SignalModalities.Out_Real_Dimmer_0_10;

                // The plain DALI modes accept only the DALI dimmer output.
                case SmartLightWorkModes.Dimmer_Dali :
                case SmartLightWorkModes.Constant_Dali :
                    return currentWorkMode == SignalModalities.Out_Real_DimmerDali;

                // The DALI type 8 modes, with or without colour, accept the single ballast, the
                // group and the broadcast outputs.
                case SmartLightWorkModes.Dimmer_Dali8 :
                case SmartLightWorkModes.Constant_Dali8 :
                case SmartLightWorkModes.DimmerWithColour_Dali8 :
                case SmartLightWorkModes.ConstantWithColour_Dali8 :
                    return currentWorkMode == SignalModalities.Out_Real_DimmerDaliType8
                        || currentWorkMode == SignalModalities.Out_Real_DimmerDaliGroup
                        || currentWorkMode == SignalModalities.Out_Real_DimmerDaliMaster;

                // The smart Dupline modes accept either a DALI dimmer or a generic dimmer output.
                case SmartLightWorkModes.Dimmer_SmartDupline :
                case SmartLightWorkModes.Constant_SmartDupline :
                    return currentWorkMode == SignalModalities.Out_Real_DimmerDali
                        || currentWorkMode == SignalModalities.Out_Real_Dimmer;

                // The Widup modes accept only the wireless dimmer output.
                case SmartLightWorkModes.Dimmer_Widup :
                case SmartLightWorkModes.Constant_Widup :
                    return currentWorkMode == SignalModalities.Out_Real_Dimmer_Wireless;

                // The Dupline dimmer: its status input and its dim channels.
                case SmartLightWorkModes.BasicDimmer_Dupline :
                    return currentWorkMode == SignalModalities.In_Real_Dimmer_Dupline_St
                        || currentWorkMode == SignalModalities.Out_Real_Dimmer_Dupline_Dim
                        || currentWorkMode == SignalModalities.Out_Real_Dimmer_Dupline_DimC1
                        || currentWorkMode == SignalModalities.Out_Real_Dimmer_Dupline_DimC2;

                // With isZoneFi true this mode rejects everything. Otherwise it accepts the plain
                // digital outputs.
                case SmartLightWorkModes.OnOff_Relay :
                    if (isZoneFi)
                        return false;

                    return currentWorkMode == SignalModalities.Out_Real_Digital_Rele
                        || currentWorkMode == SignalModalities.Out_Real_Digital_Led
                        || currentWorkMode == SignalModalities.Out_Real_Digital_Led_White
                        || currentWorkMode == SignalModalities.Out_Real_Digital_Led_Blue;

                default :
                    return false;
            }
        }

        public static void ResetPageViewModelColorTable(FnViewModel viewModel)
		{
			var model = viewModel.FxModel;
		}


		/// <summary>
		/// Creates the view model for a new function and switches on the involvement flags of the
		/// optional steps in the model. The flags are set after the view model is constructed, and
		/// UpdateViewModelFromModel copies them across when it runs. IsInvolvedRtc and
		/// IsInvolvedGroupAdjustment are not set here, and IsInvolvedDisableAutomation is set here
		/// but not mapped by either update method.
		/// </summary>
		public static FnViewModel GetNewViewModelForAdd(FnSmartLight model)
		{
			var vModel = new FnViewModel(model);

			model.UiPreferences.IsInvolvedColour.Value = true;
			model.UiPreferences.IsInvolvedEnergySaveTimer.Value = true;
			model.UiPreferences.IsInvolvedRoomPresence.Value = true;
			model.UiPreferences.IsInvolvedLuxDayNight.Value = true;
			model.UiPreferences.IsInvolvedCorridorLight.Value = true;
			model.UiPreferences.IsInvolvedSequenceA.Value = true;
			model.UiPreferences.IsInvolvedSequenceB.Value = true;
			model.UiPreferences.IsInvolvedMasterGlassSwitchInterface.Value = true;
			model.UiPreferences.IsInvolvedFunctions.Value = true;
			model.UiPreferences.IsInvolvedRecoverySignal.Value = true;
			model.UiPreferences.IsInvolvedDisableAutomation.Value = true;
			model.UiPreferences.IsInvolvedSignalStatus.Value = true;
			model.UiPreferences.IsInvolvedCurrentLocation.Value = true;

			return vModel;
		}

		/// <summary>
		/// For an existing function, the stored involvement flags are left as they are.
		/// </summary>
		public static FnViewModel GetNewViewModelForEdit(FnSmartLight model)
		{
			var vModel = new FnViewModel(model);
			return vModel;
		}

		/// <summary>
		/// Builds the wizard pages in display order. Child pages are attached to the controller
		/// output page (both slave zones and group adjustment) and to the disable automation page
		/// (force fully on and force fully off). The SystemName strings identify pages, and the
		/// step numbers in them do not always match the page class names.
		/// </summary>
		public static IList<WizardStepPage> GetWizardPages(FnSmartLight model)
		{
			var pages = new List<WizardStepPage>();
			pages.Add(new Step01FnOptionsView(UILabels.FunctionOptions.ToLocalizationKey()) { SystemName = "Step01FnOptionsView" });
			pages.Add(new SharedSignalLink(model.SignalCommands, UILabels.SignalCommands.ToLocalizationKey()) { SystemName = "Step02SignalCommands" });
			// Slave zones 1 and 2 and group adjustment appear as children of this page, not as
			// top-level pages.
			var page = new Step02SignalLink(model.ControllerOutput, Localization.Keys.Wizards.CommonEntries.ControlledOutput) { SystemName = "Step03ControllerOutput" };
			page.AddChildStepPage(new Step02SignalLink(model.OutputZone1, UILabels.SlaveZone1.ToLocalizationKey()) { SystemName = "Step04ControllerOutputSlaveZone1" });
			page.AddChildStepPage(new Step02SignalLink(model.OutputZone2, UILabels.SlaveZone2.ToLocalizationKey()) { SystemName = "Step05ControllerOutputSlaveZone2" });
			page.AddChildStepPage(new Step02SignalLink(model.GroupAdjustment, Localization.Keys.Wizards.CommonEntries.GroupAdjustment) { SystemName = "Step26GroupAdjustment" });
			pages.Add(page);
			pages.Add(new Step06RoomLuxSensor(model.RoomLuxSensor, UILabels.RooomLuxSensor.ToLocalizationKey()) { SystemName = "Step06RooomLuxSensor" });
			pages.Add(new Step07FnSettingsView(UILabels.Settings.ToLocalizationKey()) { SystemName = "Step07Settings" });
			pages.Add(new SharedSignalLink(model.FeedbackSignals, Localization.Keys.Wizards.CommonEntries.FeedbackSignals) { SystemName = "Step08FeedbackSignals" });
			pages.Add(new SharedSignalLink(model.RelePowerSupply, UILabels.RelePowerSupply.ToLocalizationKey(), true) { SystemName = "Step09RelePowerSupply" });
			pages.Add(new Step10FnColorTableView(Localization.Keys.Wizards.CommonEntries.ColorTable, true) { SystemName = "Step10ColorTable" });
			pages.Add(new Step11FnEnergySaveTimerView(UILabels.EnergySaveTimer.ToLocalizationKey(), true) { SystemName = "Step11EnergySaveTimer" });
			pages.Add(new Step12FnRoomPresenceView(UILabels.RoomPresence.ToLocalizationKey(), true) { SystemName = "Step12RoomPresence" });
			pages.Add(new Step13FnLuxSensorView(Localization.Keys.Function.Light.SmartLight.Wizard.DayNightTime.StepName, true) { SystemName = "Step13LuxSensor" });
			pages.Add(new SharedSignalLink(model.CorridorLight, UILabels.CorridorLight.ToLocalizationKey(), true) { SystemName = "Step15CorridorLight" });
			pages.Add(new Step16FnSequenceAView(Localization.Keys.Function.Light.SmartLight.Wizard.Sequence.StepNameA, true) { SystemName = "Step16SequenceAStartStop" });
			pages.Add(new Step19FnSequenceBView(Localization.Keys.Function.Light.SmartLight.Wizard.Sequence.StepNameB, true) { SystemName = "Step19SequenceBStartStop" });
			// The glass switch interface page is added only in debug mode. Its involvement flag is
			// still copied by both update methods.
			if (CurrInstallation.IsDebugMode)
				pages.Add(new SharedSignalLink(model.MasterGlassSwitchInterface, UILabels.GlassSwitchInterface.ToLocalizationKey(), true) { SystemName = "Step20MasterGlassSwitchInterface" });
			pages.Add(new SharedSignalLink(model.Functions, UILabels.Functions.ToLocalizationKey(), true) { SystemName = "Step21Functions" });
			pages.Add(new Step23RtcView(Localization.Keys.Wizards.CommonEntries.Calendars, true) { SystemName = "Step23Rtc" });
			pages.Add(new Step21FnRecoverySignals(model.RecoverySignal, UILabels.RecoverySignal.ToLocalizationKey(), true) { SystemName = "Step22RecoverySignal" });
			// The disable automation page is registered as Step23DisableAutomation, and its two
			// child pages link the force fully on and force fully off signals.
			var step22 = new Step22FnDisableAutomation(model.DisableAutomation, UILabels.DisableAutomation.ToLocalizationKey(), true) { SystemName = "Step23DisableAutomation" };
			step22.AddChildStepPage(new SignalLink(model.ForceOutputFullyOn, UILabels.ForceOutputFullyOn.ToLocalizationKey()) { SystemName = "Step24DisableAutomationForceOutputFullyOn" });
			step22.AddChildStepPage(new SignalLink(model.ForceOutputFullyOff, UILabels.ForceOutputFullyOff.ToLocalizationKey()) { SystemName = "Step25DisableAutomationForceOutputFullyOff" });
			pages.Add(step22);
			pages.Add(new Step90FunctionSignalStatus() { SystemName = "Step90SignalStatus" });
			// This SystemName comes from a FnViewModel constant, unlike the literal strings used
			// for the other pages.
			pages.Add(new SharedCurrentLocation(UILabels.LocationSelection.ToLocalizationKey()) { SystemName = FnViewModel.StepsName.Step91CurrentLocation });
			return pages;
		}
        /// <summary>
        /// Calls Installation.GetInstance() on every access instead of caching the instance.
        /// </summary>
        private static Installation CurrInstallation => Installation.GetInstance();

        /// <summary>
        /// Walks the model's calendar activities and removes from OptionManager only the parameters
        /// whose FullAssetsState includes the Missing flag. Ids for which OptionManager returns
        /// null are skipped.
        /// </summary>
        private static void RemoveAllRctActivities(FnSmartLight model)
		{
			foreach (var actMod in model.RtcActivities)
			{
				var param = OptionManager.Instance.Get(actMod.ParameterId.Value);
				// HasFlag checks a single bit, so a state with Missing combined with other flags
				// still qualifies for removal.
				if (param != null && param.FullAssetsState.HasFlag(FENTATIA.Assets.Asset.AssetState.Missing))
				{
					OptionManager.Instance.Remove(param);
				}
			}
		}
	}
}
