/*
 * Chooses the text of the counter reset request a signal offers, or an empty string when none
 * applies. GetAvailableRequests tests the module's part number and the signal in a fixed order:
 * listed wireless part numbers first, then any signal in counter work mode, then part-number
 * families under the old DCT RTU driver, then those under the DCT driver. In the family branches,
 * the signal's analog variable name or measure unit picks a start address and word count, which
 * fill the Modbus format string. Every case that matches nothing ends at the empty string.
 */
using System;
using FENTATIA.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Helpers
{
	public static class SignalAvailableRequestHelper
	{
		#region Private members

		private const string DuplineReset = "DuplineResetCounterRawPacketsRequest";
		private const string WiDupReset = "WiDupResetCounterRawPacketRequest";
		private const string WiDupSmartReset = "WiDupResetCounterSmartRawPacketRequest";
		private const string ModbusReset = "ModbusResetCounterFrameRequest";
		/// <summary>
		/// string.Format fills in a start address and a word count, so "3000h" and "1" give
		/// ModbusResetCounterFrameRequest(StartAddress=3000h, ModbusWords=1).
		/// </summary>
		private const string ModbusResetFormat = "ModbusResetCounterFrameRequest(StartAddress={0}, ModbusWords={1})";
		/// <summary>
		/// Has no placeholders and is returned unchanged for counter-mode signals.
		/// </summary>
		private const string DuplineResetFormat = "DuplineResetCounterRawPacketsRequest()";

		#endregion


		#region Public methods

		/// <summary>
		/// Returns the reset request text for the signal, or string.Empty when the signal is not a
		/// ModuleSignal, has no part number, or matches no branch below.
		/// </summary>
		public static string GetAvailableRequests(ISignal iSignal)
		{
			ModuleSignal signal = iSignal as ModuleSignal;
			// A signal of any other ISignal type yields no request.
			if (signal == null)
			{
				return string.Empty;
			}
			// Null or empty part numbers yield no request; every test below calls string methods
			// on PartNumber, so it must be set.
			if (string.IsNullOrEmpty(signal.Provider.PartNumber))
			{
				return string.Empty;
			}

			IModule module = signal.Provider as IModule;
			// This is an exact, case-insensitive match, unlike the prefix matches that follow.
			if (module.PartNumber.Equals("SHDWRE16AE230", StringComparison.InvariantCultureIgnoreCase))
			{
				return WiDupReset;
			}
			// A part number starting with any of these prefixes gets the smart wireless reset.
			// This check runs before the counter test, so it applies even to counter-mode signals.
			if (module.PartNumber.StartsWith("SHJWD200WE115", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWD200WE230", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWD200WEBLS230", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWD200WEBLS230", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWD200WEWLS230", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWEM16A115", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWEM16A230", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWRE10AE115", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWRE10AE230", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWRE10AEBLS230", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWRE10AEWLS230", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWINS04230", StringComparison.InvariantCultureIgnoreCase)
				|| module.PartNumber.StartsWith("SHJWINS04115", StringComparison.InvariantCultureIgnoreCase))
			{
				return WiDupSmartReset;
			}
			// This runs before the driver branches, so on every module not matched above a
			// counter-mode signal gets the argument-free Dupline reset, whatever its part number.
			if (iSignal.CurrentWorkMode.IsCounter())
			{
				return DuplineResetFormat;
			}
			// The old-driver test is an if/else with IsDriverDct, so a part number passing both is
			// handled only here, and an inner chain that matches nothing skips the DCT branch and
			// reaches the final empty return.
			if (module.PartNumber.IsOldDriverDctRtu())
			{
				// A part number ending in PFA or PFB yields no request unless it starts with EM11.
				// Those EM11 part numbers continue to the EM11 branches further down.
				if (!module.PartNumber.StartsWith("EM11", StringComparison.InvariantCultureIgnoreCase) && (module.PartNumber.EndsWith("PFA", StringComparison.InvariantCultureIgnoreCase) || module.PartNumber.EndsWith("PFB", StringComparison.InvariantCultureIgnoreCase)))
				{
					return string.Empty;
				}
				else
				{
					if (module.PartNumber.StartsWith("EM21", StringComparison.InvariantCultureIgnoreCase))
					{
						// Only the time and number measure units get a request. Other units leave
						// the chain and reach the final empty return.
						if (signal.MeasureUnit == MeasureUnits.Time || signal.MeasureUnit == MeasureUnits.Number)
						{
							return string.Format(ModbusResetFormat, "3000h", "1");
						}
					}
					else if (module.PartNumber.StartsWith("EM24", StringComparison.InvariantCultureIgnoreCase))
					{
						string retVal = string.Empty;
						// Without analog info there is no variable name to map, so no request is
						// given.
						if (signal.AnalogInfo == null)
						{
							return retVal;
						}
						string name = signal.AnalogInfo.VarName;
						// Order matters here. The case-sensitive "counter" test comes first, so
						// counter1 maps to 3004h, and a name like kWhPar matches the Par suffix
						// (3002h) before the kwh prefix (3001h) is tried.
						if (name.Contains("counter"))
						{
							retVal = string.Format(ModbusResetFormat, "3004h", "1");
						}
						else if (name.StartsWith("DMD", StringComparison.InvariantCultureIgnoreCase) && name.EndsWith("Max", StringComparison.InvariantCultureIgnoreCase))
						{
							// This catches names starting with DMD and ending with Max, in any
							// letter case.
							retVal = string.Format(ModbusResetFormat, "3005h", "1");
						}
						else if (string.Equals(name, "hour", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3003h", "1");
						}
						else if (name.EndsWith("Par", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3002h", "1");
						}
						else if (name.StartsWith("kvarh", StringComparison.InvariantCultureIgnoreCase) || name.StartsWith("kwh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3001h", "1");
						}
						else
						{
							// Any other variable name falls back to start address 3000h, so this
							// family always returns a request once AnalogInfo is present.
							retVal = string.Format(ModbusResetFormat, "3000h", "1");
						}

						return retVal;
					}
					else if (module.PartNumber.StartsWith("EM26", StringComparison.InvariantCultureIgnoreCase))
					{
						string retVal = string.Empty;
						if (signal.AnalogInfo == null)
						{
							return retVal;
						}
						string name = signal.AnalogInfo.VarName;
						if (name.Contains("counter"))
						{
							// Same name-to-address mapping as the branch above, including the
							// case-sensitive "counter" test and the 3000h default.
							retVal = string.Format(ModbusResetFormat, "3004h", "1");
						}
						else if (name.StartsWith("DMD", StringComparison.InvariantCultureIgnoreCase) && name.EndsWith("Max", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3005h", "1");
						}
						else if (string.Equals(name, "hour", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3003h", "1");
						}
						else if (name.EndsWith("Par", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3002h", "1");
						}
						else if (name.StartsWith("kvarh", StringComparison.InvariantCultureIgnoreCase) || name.StartsWith("kwh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3001h", "1");
						}
						else
						{
							retVal = string.Format(ModbusResetFormat, "3000h", "1");
						}

						return retVal;
					}
					else if (module.PartNumber.StartsWith("VMUE", StringComparison.InvariantCultureIgnoreCase))
					{
						string retVal = string.Empty;
						if (signal.AnalogInfo == null)
						{
							return retVal;
						}
						string name = signal.AnalogInfo.VarName;
						// Only names starting with kwh, or ending in max or min, get a request.
						// The max/min names ask for two words at 3000h instead of one, and all
						// other names return empty.
						if (name.StartsWith("kwh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3000h", "1");
						}
						else if (name.EndsWith("max", StringComparison.InvariantCultureIgnoreCase) ||
							name.EndsWith("min", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3000h", "2");
						}
						return retVal;
					}
					else if (module.PartNumber.StartsWith("WM30", StringComparison.InvariantCultureIgnoreCase) ||
						module.PartNumber.StartsWith("WM40", StringComparison.InvariantCultureIgnoreCase))
					{
						string retVal = string.Empty;
						if (signal.AnalogInfo == null)
						{
							return retVal;
						}
						string name = signal.AnalogInfo.VarName;
						// Names must match exactly, ignoring case. Each listed name has its own
						// address, and unlisted names return empty.
						if (string.Equals(name, "kvarh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3501h", "1");
						}
						else if (string.Equals(name, "kvarhn", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3503h", "1");
						}
						else if (string.Equals(name, "kWh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3500h", "1");
						}
						else if (string.Equals(name, "kWhacn", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3502h", "1");
						}
						else if (string.Equals(name, "counter1", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3521h", "1");
						}
						else if (string.Equals(name, "counter2", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3522h", "1");
						}
						else if (string.Equals(name, "counter3", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "3523h", "1");
						}
						return retVal;
					}
					else if (module.PartNumber.StartsWith("EM270xA", StringComparison.InvariantCultureIgnoreCase))
					{
						string retVal = string.Empty;
						if (signal.AnalogInfo == null)
						{
							return retVal;
						}
						string name = signal.AnalogInfo.VarName;
						// All four listed names map to 4000h with one word; any other name returns
						// empty.
						if (string.Equals(name, "kWh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "kvarh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "Wdmd", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "VAdmd", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						return retVal;
					}
					else if (module.PartNumber.StartsWith("EM270xB", StringComparison.InvariantCultureIgnoreCase))
					{
						string retVal = string.Empty;
						if (signal.AnalogInfo == null)
						{
							return retVal;
						}
						string name = signal.AnalogInfo.VarName;
						// Same mapping as the branch above: the four names share 4000h, and others
						// return empty.
						if (string.Equals(name, "kWh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "kvarh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "Wdmd", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "VAdmd", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						return retVal;
					}
					else if (module.PartNumber.StartsWith("EM270xS", StringComparison.InvariantCultureIgnoreCase))
					{
						string retVal = string.Empty;
						if (signal.AnalogInfo == null)
						{
							return retVal;
						}
						string name = signal.AnalogInfo.VarName;
						if (string.Equals(name, "kWh", StringComparison.InvariantCultureIgnoreCase))
						{
							// Unlike the two branches above, kWh and kvarh use 4001h here, while
							// Wdmd and VAdmd keep 4000h.
							retVal = string.Format(ModbusResetFormat, "4001h", "1");
						}
						else if (string.Equals(name, "kvarh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4001h", "1");
						}
						else if (string.Equals(name, "Wdmd", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "VAdmd", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						return retVal;
					}
					else if (module.PartNumber.StartsWith("EM11", StringComparison.InvariantCultureIgnoreCase) && module.PartNumber.Contains("PF") ||
						module.PartNumber.StartsWith("EM11", StringComparison.InvariantCultureIgnoreCase) && module.PartNumber.Contains("PF"))
					{
						// The PF test uses case-sensitive Contains, so only an uppercase PF
						// selects this branch. Wdmd and the two Par names map to 4000h.
						string retVal = string.Empty;
						if (signal.AnalogInfo == null)
						{
							return retVal;
						}
						string name = signal.AnalogInfo.VarName;
						if (string.Equals(name, "Wdmd", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "kWhPar", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "kvarhPar", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						return retVal;
					}
					else if (module.PartNumber.StartsWith("EM11", StringComparison.InvariantCultureIgnoreCase) && (!module.PartNumber.Contains("PF")) ||
						module.PartNumber.StartsWith("EM11", StringComparison.InvariantCultureIgnoreCase) && (!module.PartNumber.Contains("PF")))
					{
						// EM11 part numbers without an uppercase PF also map kWh, kvarh, kWhacn
						// and kvarhn to 4001h, on top of the 4000h names shared with the branch
						// above.
						string retVal = string.Empty;
						if (signal.AnalogInfo == null)
						{
							return retVal;
						}
						string name = signal.AnalogInfo.VarName;
						if (string.Equals(name, "Wdmd", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "kWhPar", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "kvarhPar", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4000h", "1");
						}
						else if (string.Equals(name, "kWh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4001h", "1");
						}
						else if (string.Equals(name, "kvarh", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4001h", "1");
						}
						else if (string.Equals(name, "kWhacn", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4001h", "1");
						}
						else if (string.Equals(name, "kvarhn", StringComparison.InvariantCultureIgnoreCase))
						{
							retVal = string.Format(ModbusResetFormat, "4001h", "1");
						}
						return retVal;
					}
				}
			}
			else if (module.IsDriverDct())
			{
				if (module.PartNumber.StartsWith("EM21", StringComparison.InvariantCultureIgnoreCase))
				{
					if (signal.MeasureUnit == MeasureUnits.Time || signal.MeasureUnit == MeasureUnits.Number)
					{
						// As in the old-driver branch, only time and number units get a request;
						// other units reach the final empty return.
						return string.Format(ModbusResetFormat, "3000h", "1");
					}
				}
				else if (module.PartNumber.StartsWith("EM24", StringComparison.InvariantCultureIgnoreCase))
				{
					string retVal = string.Empty;
					if (signal.AnalogInfo == null)
					{
						return retVal;
					}
					string name = signal.AnalogInfo.VarName;
					if (name.Contains("counter"))
					{
						// Unlike the old-driver EM24 mapping, there is no DMD...Max case here, so
						// such names fall through to the 3000h default.
						retVal = string.Format(ModbusResetFormat, "3004h", "1");
					}
					else if (string.Equals(name, "hour", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3003h", "1");
					}
					else if (name.EndsWith("Par", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3002h", "1");
					}
					else if (name.StartsWith("kvarh", StringComparison.InvariantCultureIgnoreCase) || name.StartsWith("kwh", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3001h", "1");
					}
					else
					{
						retVal = string.Format(ModbusResetFormat, "3000h", "1");
					}

					return retVal;
				}
				else if (module.PartNumber.StartsWith("EM26", StringComparison.InvariantCultureIgnoreCase))
				{
					string retVal = string.Empty;
					if (signal.AnalogInfo == null)
					{
						return retVal;
					}
					string name = signal.AnalogInfo.VarName;
					if (name.Contains("counter"))
					{
						// Same order and addresses as the EM24 branch just above, with 3000h as
						// the default.
						retVal = string.Format(ModbusResetFormat, "3004h", "1");
					}
					else if (string.Equals(name, "hour", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3003h", "1");
					}
					else if (name.EndsWith("Par", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3002h", "1");
					}
					else if (name.StartsWith("kvarh", StringComparison.InvariantCultureIgnoreCase) || name.StartsWith("kwh", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3001h", "1");
					}
					else
					{
						retVal = string.Format(ModbusResetFormat, "3000h", "1");
					}

					return retVal;
				}
				else if (module.PartNumber.StartsWith("VMUE", StringComparison.InvariantCultureIgnoreCase))
				{
					string retVal = string.Empty;
					if (signal.AnalogInfo == null)
					{
						return retVal;
					}

					// Only kwh-prefixed names get a request here. Names ending in max or min
					// return empty, unlike in the old-driver branch.
					if (signal.AnalogInfo.VarName.StartsWith("kwh", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3000h", "1");
					}

					return retVal;
				}
				else if (module.PartNumber.StartsWith("WM30", StringComparison.InvariantCultureIgnoreCase) ||
					module.PartNumber.StartsWith("WM40", StringComparison.InvariantCultureIgnoreCase))
				{
					string retVal = string.Empty;
					if (signal.AnalogInfo == null)
					{
						return retVal;
					}
					string name = signal.AnalogInfo.VarName;
					// Exact, case-insensitive matches with the same addresses as the old-driver
					// WM30/WM40 branch; unlisted names return empty.
					if (string.Equals(name, "kvarh", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3501h", "1");
					}
					else if (string.Equals(name, "kvarhn", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3503h", "1");
					}
					else if (string.Equals(name, "kWh", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3500h", "1");
					}
					else if (string.Equals(name, "kWhacn", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3502h", "1");
					}
					else if (string.Equals(name, "counter1", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3521h", "1");
					}
					else if (string.Equals(name, "counter2", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3522h", "1");
					}
					else if (string.Equals(name, "counter3", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "3523h", "1");
					}
					return retVal;
				}
				else if (module.PartNumber.StartsWith("EM270_W", StringComparison.InvariantCultureIgnoreCase) ||
					module.PartNumber.StartsWith("EM270", StringComparison.InvariantCultureIgnoreCase) ||
					module.PartNumber.StartsWith("EM280", StringComparison.InvariantCultureIgnoreCase))
				{
					string retVal = string.Empty;
					if (signal.AnalogInfo == null)
					{
						return retVal;
					}
					string name = signal.AnalogInfo.VarName;
					if (string.Equals(name, "kWh", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "4001h", "1");
					}
					else if (string.Equals(name, "kvarh", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "4001h", "1");
					}
					else if (string.Equals(name, "Wdmd", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "4000h", "1");
					}
					else if (string.Equals(name, "VAdmd", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "4000h", "1");
					}
					return retVal;
				}
				else if (module.PartNumber.StartsWith("EM11", StringComparison.InvariantCultureIgnoreCase))
				{
					string retVal = string.Empty;
					if (signal.AnalogInfo == null)
					{
						return retVal;
					}
					string name = signal.AnalogInfo.VarName;
					// Only kWhPar and kvarhPar get a request in this branch, both at 4000h with
					// one word.
					if (string.Equals(name, "kWhPar", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "4000h", "1");
					}
					else if (string.Equals(name, "kvarhPar", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "4000h", "1");
					}
					return retVal;
				}
				else if (module.PartNumber.StartsWith("ET11", StringComparison.InvariantCultureIgnoreCase))
				{
					string retVal = string.Empty;
					if (signal.AnalogInfo == null)
					{
						return retVal;
					}
					string name = signal.AnalogInfo.VarName;

					// These four names all map to 4001h; any other name returns empty.
					if (string.Equals(name, "kWh", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "4001h", "1");
					}
					else if (string.Equals(name, "kvarh", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "4001h", "1");
					}
					else if (string.Equals(name, "kWhacn", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "4001h", "1");
					}
					else if (string.Equals(name, "kvarhn", StringComparison.InvariantCultureIgnoreCase))
					{
						retVal = string.Format(ModbusResetFormat, "4001h", "1");
					}
					return retVal;
				}
			}

			// This is reached by part numbers in no known family, by EM21 signals with other
			// measure units, and by old-driver part numbers that match no inner prefix.
			return string.Empty;
		}

		#endregion
	}
}
