/*
 * Validates and compiles every project function whose part number is "FxTemperatureSystem". The
 * Config value is read as a set of flags that decides which output rules apply, whether the
 * temperature group is compiled, and whether the season dates are checked. The outputs,
 * temperature and zone groups each get LoadLinks before their LinksList is read or compiled.
 * Problems are logged as warnings or errors against the raw function, and compiling continues.
 */
using System;
using System.Linq;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.Model.Compile.Functions.TemperatureSystem
{
	public static class CompileTemperatureSystem
	{
		public static void Compile()
		{
			foreach (Core.Functions.IFunction fun in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxTemperatureSystem").ToList())
			{
				CompileFx(fun);
			}
		}

		/// <summary>
		/// Public, unlike the other compilers' CompileFx, so it can be called for a single function
		/// outside Compile.
		/// </summary>
		public static void CompileFx(Core.Functions.IFunction iFun)
		{
			if (Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) is not Core.Functions.v2.FnTemperatureSystem vFun)
			{
				return;
			}

			// The flags are read once, so every branch below uses the same configuration snapshot.
			TemperatureSystemEnum.ConfigFlag currentFlags = (TemperatureSystemEnum.ConfigFlag)vFun.Config.Content.Value;
			// The output links must be loaded before the branches below read or rewrite LinksList.
			vFun.LocalOutputs.LoadLinks();

			/* If only Cooling */
			if (currentFlags.HasFlag(TemperatureSystemEnum.ConfigFlag.ByBit2) && currentFlags.HasFlag(TemperatureSystemEnum.ConfigFlag.ByBit3) == false)
			{
				// In this branch each LinkOutputTemperatureSystem has its Heat and Cool values
				// overwritten, so whatever the link held before is replaced. Links of other types
				// are left as they are.
				foreach (var link in vFun.LocalOutputs.LinksList)
				{
					if (link is LinkOutputTemperatureSystem lnk)
					{
						lnk.Heat = true;
						lnk.Cool = false;
					}
				}

				// The outputs are compiled only after their flags have been rewritten, so the
				// compiled links carry the forced values.
				if (CompileHelper.CompileLinks(vFun, vFun.LocalOutputs, LocalGroupHelper.GetFilterOutputs()) == false)
				{
					LogHelper.LogWarning(FunctionsWarnings.NoPump, vFun.RawFunction);
				}
			}

			/* If only Heating */
			if (!currentFlags.HasFlag(TemperatureSystemEnum.ConfigFlag.ByBit2) && currentFlags.HasFlag(TemperatureSystemEnum.ConfigFlag.ByBit3))
			{
				// This is the mirror of the branch above, taken when only ByBit3 is set, with the
				// two values swapped.
				foreach (var link in vFun.LocalOutputs.LinksList)
				{
					if (link is LinkOutputTemperatureSystem lnk)
					{
						lnk.Heat = false;
						lnk.Cool = true;
					}
				}

				if (CompileHelper.CompileLinks(vFun, vFun.LocalOutputs, LocalGroupHelper.GetFilterOutputs()) == false)
				{
					LogHelper.LogWarning(FunctionsWarnings.NoPump, vFun.RawFunction);
				}
			}

			/* If Heating and Cooling */
			if (currentFlags.HasFlag(TemperatureSystemEnum.ConfigFlag.ByBit2) && currentFlags.HasFlag(TemperatureSystemEnum.ConfigFlag.ByBit3))
			{
				// When both bits are set, the links are not rewritten. Their existing Heat and
				// Cool values are ORed across all links, so a single link with Heat true is enough
				// to satisfy hasHeatLink. When neither bit is set, none of the three branches
				// runs.
				bool hasHeatLink = false;
				bool hasCoolLink = false;
				foreach (var link in vFun.LocalOutputs.LinksList)
				{
					if (link is LinkOutputTemperatureSystem outLink)
					{
						hasHeatLink |= outLink.Heat;
						hasCoolLink |= outLink.Cool;
					}
				}

				if (!hasHeatLink)
				{
					LogHelper.LogWarning(FunctionsWarnings.NoHeatingPump, vFun.RawFunction);
				}
				if (!hasCoolLink)
				{
					LogHelper.LogWarning(FunctionsWarnings.NoCoolingPump, vFun.RawFunction);
				}
			}

			// Temperature
			vFun.LocalTemperature.LoadLinks();
			// The temperature signals are compiled only when ByBit1 is set. They are still loaded
			// above either way.
			if (currentFlags.HasFlag(TemperatureSystemEnum.ConfigFlag.ByBit1))
			{
				if (CompileHelper.CompileLinks(vFun, vFun.LocalTemperature, LocalGroupHelper.GetFilterTemperatureSignals()) == false)
				{
					LogHelper.LogError(FunctionsWarnings.NoTemperatureSignals, vFun.RawFunction);
				}
			}

			// Temperature Zone
			vFun.LocalTemperatureZone.LoadLinks();
			// The temperature zones are compiled regardless of the flags, and an empty result is
			// logged as an error.
			if (CompileHelper.CompileLinks(vFun, vFun.LocalTemperatureZone, LocalGroupHelper.GetFilterTemperatureZone()) == false)
			{
				LogHelper.LogError(FunctionsWarnings.NoTemperatureZones, vFun.RawFunction);
			}

			if (currentFlags.HasFlag(TemperatureSystemEnum.ConfigFlag.ByBit0))
			{
				// Check Winter and Summer overlaps
				int summerStartDay = vFun.SeasonRtc.SummerStartDay.CurrentValue;
				int summerStartMonth = vFun.SeasonRtc.SummerStartMonth.CurrentValue;
				int summerEndDay = vFun.SeasonRtc.SummerEndDay.CurrentValue;
				int summerEndMonth = vFun.SeasonRtc.SummerEndMonth.CurrentValue;
				int winterStartDay = vFun.SeasonRtc.WinterStartDay.CurrentValue;
				int winterStartMonth = vFun.SeasonRtc.WinterStartMonth.CurrentValue;
				int winterEndDay = vFun.SeasonRtc.WinterEndDay.CurrentValue;
				int winterEndMonth = vFun.SeasonRtc.WinterEndMonth.CurrentValue;

				// All four dates are built in the same fixed year, so only the month and day
				// matter when comparing them.
				DateTime summerStart = DateTime.Parse("2021-" + summerStartMonth.ToString() + "-" + summerStartDay.ToString());
				DateTime summerEnd = DateTime.Parse("2021-" + summerEndMonth.ToString() + "-" + summerEndDay.ToString());
				DateTime winterStart = DateTime.Parse("2021-" + winterStartMonth.ToString() + "-" + winterStartDay.ToString());
				DateTime winterEnd = DateTime.Parse("2021-" + winterEndMonth.ToString() + "-" + winterEndDay.ToString());

				// The dates must follow the order winterEnd ≤ summerStart ≤ summerEnd ≤
				// winterStart within one year. For example, winter ending on 3-20 with summer
				// running from 3-21 to 9-22 and winter starting on 9-23 gives gaps of 1, 185 and 1
				// days, all ≥ 0, so nothing is logged. Ending winter on 4-01 instead makes
				// summerStart − winterEnd equal to −11, which logs the error.
				if (!((summerStart - winterEnd).Days >= 0 && (summerEnd - summerStart).Days >= 0 && (winterStart - summerEnd).Days >= 0))
				{
					LogHelper.LogError(FunctionsWarnings.WinterSummerOverlapped, vFun.RawFunction);
				}
			}
		}

		//***********************************PRIVATE HELPERS**************************************
		private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
	}
}
