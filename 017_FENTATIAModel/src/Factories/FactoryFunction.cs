/*
 * Turns a part number into function objects. GetFunction fetches the predefined function for the
 * part number from PredefinedFunctionHelper, takes its RawFunction and applies the caller's
 * location and name to it. GetFunctionStateLabelGenerator maps a part number to a new state label
 * generator through an exact string switch, where several part numbers share one generator type.
 * Neither method keeps state, and every non-null generator returned is a fresh instance.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Factories
{
	public static class FactoryFunction
	{
		/// <summary>
		/// A new function of the part number in the given location, named as the user chose (else by
		/// default); null for an unknown part number. The caller inserts it in the installation.
		/// </summary>
		public static IElement GetFunction(IInstanceParameter instParam)
		{
			// The null-conditional makes fun null for an unknown part number, and the two steps
			// below are then skipped. instParam itself must not be null.
			var fun = PredefinedFunctionHelper.GetPredefinedFunction(instParam.PartNumber, null)?.RawFunction;
			// A null location leaves whatever location the raw function already had.
			if (fun != null && instParam.Location != null)
				fun.CurrentLocation = instParam.Location;
			// Only an object that is a Core.Element gets the user's name. An empty or null name
			// keeps the default one.
			if (fun is Core.Element element && !string.IsNullOrEmpty(instParam.UserSelectedName))
				element.Name = instParam.UserSelectedName;
			return fun;
		}

		/// <summary>
		/// The state label generator that the predefined function of this part number is built with
		/// (a sequence action keeps its owner's part number to label its steps); null for an unknown one.
		/// </summary>
		public static FunctionSignalStateLabelGenerator GetFunctionStateLabelGenerator(string partNumber)
		{
			// Matching is exact and case-sensitive, so every underscore and letter of the key must
			// agree.
			switch (partNumber)
			{
				case "FN__AnalogComparator001":
					return new FnAnalogComparator001SignalStateLabelGenerator();
				case "FN__AnalogueOutput001":
					return new FnAnalogueOutput001SignalStateLabelGenerator();
				case "FN__AnaloguePid001":
					return new FnAnaloguePid001SignalStateLabelGenerator();
				case "FN__CarHeating001":
					return new FnCarHeating001SignalStateLabelGenerator();
				case "FN__Counter001":
					return new FnCounter001SignalStateLabelGenerator();
				case "FN__Database001":
					return new FnDatabase001SignalStateLabelGenerator();
				case "FN__DigitalThermostat010":
					return new FnDigitalThermostat010SignalStateLabelGenerator();
				case "FN__DimmerSequence001":
					return new FnDimmerSequence001SignalStateLabelGenerator();
				case "FN__Dpo001":
					return new FnDpo001SignalStateLabelGenerator();
				case "FN__FastDisplay001":
					return new FnFastDisplay001SignalStateLabelGenerator();
				// The single underscore in this key is part of the match, so
				// FN__LightGroupCommand001 with two would return null. FN_Mail001 below has the
				// same single underscore.
				case "FN_LightGroupCommand001":
					return new FnGroupLightCommand001SignalStateLabelGenerator();
				// Hour counting reuses the counter generator, so its states get the same labels as
				// FN__Counter001.
				case "FN__HourCounting001":
					return new FnCounter001SignalStateLabelGenerator();
				case "FN__FnIndicator001":
					return new FnIndicator001SignalStateLabelGenerator();
				case "FN__IntruderSec002":
					return new FnIntruderSec002SignalStateLabelGenerator();
				case "FN__SIREN001":
					return new FnIntruderSiren001SignalStateLabelGenerator();
				case "FN__LGT002":
					return new FnLight002SignalStateLabelGenerator();
				case "FN__LGT004":
					return new FnLight004SignalStateLabelGenerator();
				case "FN__LGT005":
					return new FnLight005SignalStateLabelGenerator();
				// FN__LGT014 is labelled by the same generator type as FN__LGT004, with a new
				// instance each call.
				case "FN__LGT014":
					return new FnLight004SignalStateLabelGenerator();
				case "FN_Mail001":
					return new FnMail001SignalStateLabelGenerator();
				case "FN__MathAnalogue001":
					return new FnMathAnalogue001SignalStateLabelGenerator();
				case "FN__ModbusOutputBridge001":
					return new FnModbusOutputBridge001SignalStateLabelGenerator();
				case "FN__ModbusTcpOutputBridge001":
					return new FnModbusTcpOutputBridge001SignalStateLabelGenerator();
				case "FN__Multigate001":
					return new FnMultigate001SignalStateLabelGenerator();
				// FN__Mzc001 uses the temperature zone generator, as FN__TempZone001 does further
				// down.
				case "FN__Mzc001":
					return new FnTemperatureZone001SignalStateLabelGenerator();
				// A remote Modbus variable gets the analogue math generator, the same as
				// FN__MathAnalogue001.
				case "FN__RemoteModbusVariable001":
					return new FnMathAnalogue001SignalStateLabelGenerator();
				case "FN__Rollerblind001":
					return new FnRollerblind001SignalStateLabelGenerator();
				case "FN__Rollerblind002":
					return new FnRollerblind002SignalStateLabelGenerator();
				// FN__Rollerblind010 shares the Rollerblind002 generator rather than having one of
				// its own.
				case "FN__Rollerblind010":
					return new FnRollerblind002SignalStateLabelGenerator();
				case "FN__Sequence001":
					return new FnSequence001SignalStateLabelGenerator();
				case "FN__SmartLight":
					return new FnSmartLightSignalStateLabelGenerator();
				case "FN__SmokeAlarm001":
					return new FnSmokeAlarm001SignalStateLabelGenerator();
				case "FN__FnSms001":
					return new FnSms001SignalStateLabelGenerator();
				// The system function is labelled like FN__BusDiagnostic, which returns the same
				// generator type near the end of the switch.
				case "FN__SystemFunction001":
					return new FnBusDiagnosticSignalStateLabelGenerator();
				case "FN__TemperatureRegulation010":
					return new FnTemperatureRegulation010SignalStateLabelGenerator();
				case "FN__TempSysCool001":
					return new FnTemperatureSystemCool001SignalStateLabelGenerator();
				case "FN__TempZone001":
					return new FnTemperatureZone001SignalStateLabelGenerator();
				case "FN__Timer001":
					return new FnTimer001SignalStateLabelGenerator();
				case "FN__Timer002":
					return new FnTimer002SignalStateLabelGenerator();
				case "FN__Timer003":
					return new FnTimer003SignalStateLabelGenerator();
				case "FN__TwinAnalogueOutput001":
					return new FnTwinAnalogueOutput001SignalStateLabelGenerator();
				case "FN__TwinAnalogueOutputGroup001":
					return new FnTwinAnalogueOutputGroup001SignalStateLabelGenerator();
				case "FN__TwinDigitalOutput001":
					return new FnTwinDigitalOutput001SignalStateLabelGenerator();
				case "FN__TwinDigitalOutputGroup001":
					return new FnTwinDigitalOutputGroup001SignalStateLabelGenerator();
				case "FN__WaterAlarm001":
					return new FnWaterAlarm001SignalStateLabelGenerator();
				case "FN__WindowControl001":
					return new FnWindowControl001SignalStateLabelGenerator();
				case "FN__WindowControl010":
					return new FnWindowControl010SignalStateLabelGenerator();
				case "FN__IntruderMain001":
					return new FnIntruderMain001SignalStateLabelGenerator();
				case "FN__TempSysHeat002":
					return new FnTemperatureSystemHeat002SignalStateLabelGenerator();
				case "FN__Playback001":
					return new FnPlayback001SignalStateLabelGenerator();
				case "FN__BusDiagnostic":
					return new FnBusDiagnosticSignalStateLabelGenerator();
				case "FN__AstronomicalClock":
					return new FnAstronomicalClockSignalStateLabelGenerator();
				case "FN__Switch":
					return new FnSwitchSignalStateLabelGenerator();
				case "FN__Program":
					return new FnProgramSignalStateLabelGenerator();
			}
			// Any part number not listed, including null, falls through to null, and callers must
			// handle that.
			return null;
		}
	}
}
