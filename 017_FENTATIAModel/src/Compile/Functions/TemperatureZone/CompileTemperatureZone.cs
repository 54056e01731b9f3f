/*
 * Validates a temperature zone function and compiles its signal groups. CompileFx reads the
 * ConfigFlags value once, and those flags decide whether a display, CO2 or humidity link is
 * required. It also uses the flags to decide whether heating and cooling outputs must exist.
 * Linked TEMDIS modules are configured from the same flags. Probe and output links are also
 * checked one by one, and each link whose role values are all false gets its own error. Commands,
 * feedbacks and the local RTC list are compiled last.
 */
using System;
using System.Linq;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup.Links;

namespace FENTATIA.Model.Compile.Functions.TemperatureZone
{
	public static class CompileTemperatureZone
	{
		public static void Compile()
		{
			foreach (Core.Functions.IFunction fun in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxTemperatureZone").ToList())
			{
				CompileFx(fun);
			}
		}

		/// <summary>
		/// Public, so a single zone can be compiled outside the Compile loop.
		/// </summary>
		public static void CompileFx(Core.Functions.IFunction iFun)
		{
			if (Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) is not Core.Functions.v2.FnTemperatureZone vFun)
			{
				return;
			}

			string message = String.Format(FENTATIA.Localization.Keys.Logger.Errors.lgrErrTempZone, iFun.UId, iFun.Path, iFun.Name);

			// Checking configuration
			TemperatureZoneEnum.ConfigFlagsBit currentFlags = (TemperatureZoneEnum.ConfigFlagsBit)vFun.ConfigFlags.Content.Value;

			// External Display
			if (currentFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.ByBit17) == true && vFun.LocalDisplay.LinksList.Any() == false)
			{
				LogHelper.LogError(FunctionsWarnings.NoDisplayInterface, vFun.RawFunction);
			}
			foreach (BaseLink link in vFun.LocalDisplay.LinksList)
			{
				if (link is LinkTemdis temdisLink)
				{
					// A link whose Id does not resolve to an IModule is skipped with no log. A
					// resolved module has its global properties configured from the zone's raw
					// flag value and the link's Mode.
					var module = Project.GetModule(temdisLink.Id) as Core.Modules.IModule;
					if (module == null)
					{
						continue;
					}

					TemperatureZoneEnum.ConfigureTemdisModule(vFun.ConfigFlags.Content.Value, module.GetGlobalProperty(), temdisLink.Mode);
				}
			}

			// CO2
			if (currentFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.ByBit19) == true && CompileHelper.CompileLinks(vFun, vFun.LocalCo2, LocalGroupHelper.GetFilterCo2Signals()) == false)
			{
				LogHelper.LogError(FunctionsWarnings.NoCo2Signals, vFun.RawFunction);
			}

			// Umidity
			if (currentFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.ByBit18) == true && CompileHelper.CompileLinks(vFun, vFun.LocalUmidity, LocalGroupHelper.GetFilterUmiditySignals()) == false)
			{
				LogHelper.LogError(FunctionsWarnings.NoHumiditySignals, vFun.RawFunction);
			}

			// CheckProbes
			if (CompileHelper.CompileLinks(vFun, vFun.LocalProbes, LocalGroupHelper.GetFilterTemperatureSignals()) == false)
			{
				LogHelper.LogError(FunctionsWarnings.NoTemperatureSignals, vFun.RawFunction);
			}
			else
			{
				foreach (BaseLink link in vFun.LocalProbes.LinksList)
				{
					// A LinkProbes with all six role values false logs one ProbeNotUsed error, so
					// two unused probes produce two errors.
					if (link is LinkProbes probeLink && probeLink.ProbeHeat == false && probeLink.ProbeCool == false && probeLink.ProbeHeatAux == false && probeLink.ProbeCoolAux == false && probeLink.ProbeOutdoor == false && probeLink.ProbeRoom == false)
					{
						LogHelper.LogError(FunctionsWarnings.ProbeNotUsed, vFun.RawFunction);
					}
				}
			}

			// CheckOutputs
			if (CompileHelper.CompileLinks(vFun, vFun.LocalOutputs, LocalGroupHelper.GetFilterOutputs()) == false)
			{
				LogHelper.LogInfo(FunctionsWarnings.NoOutputSignals, vFun.RawFunction);
			}
			else
			{
				bool hasHeatLink = false;
				bool hasCoolLink = false;
				// This pass does two things: it flags each LinkOutputTemperatureZone that has none
				// of its eight role values set, and it ORs the Heat and Cool values across all
				// links.
				foreach (var link in vFun.LocalOutputs.LinksList)
				{
					if (link is LinkOutputTemperatureZone outLink)
					{
						if (outLink.Heat == false && outLink.Cool == false && outLink.SpeedHeat1 == false && outLink.SpeedHeat2 == false && outLink.SpeedHeat3 == false && outLink.SpeedCool1 == false && outLink.SpeedCool2 == false && outLink.SpeedCool3 == false)
						{
							LogHelper.LogError(FunctionsWarnings.OutputNotUsed, vFun.RawFunction);
						}

						hasHeatLink |= outLink.Heat;
						hasCoolLink |= outLink.Cool;
					}
				}

				// Heating is required when ByBit0 or ByBit2 is set, and cooling when ByBit1 or
				// ByBit2 is set. For example, with only ByBit1 set and every output marked Heat,
				// hasCoolLink stays false and NoCoolingOutput is logged.
				if (hasHeatLink == false && (currentFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.ByBit0) || currentFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.ByBit2)))
				{
					LogHelper.LogError(FunctionsWarnings.NoHeatingOutput, vFun.RawFunction);
				}

				if (hasCoolLink == false && (currentFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.ByBit1) || currentFlags.HasFlag(TemperatureZoneEnum.ConfigFlagsBit.ByBit2)))
				{
					LogHelper.LogError(FunctionsWarnings.NoCoolingOutput, vFun.RawFunction);
				}
			}

			// CheckCommands
			if (CompileHelper.CompileLinks(vFun, vFun.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(true)) == false)
			{
				LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, vFun.RawFunction);
			}

			// CheckFeedbacks
			if (CompileHelper.CompileLinks(vFun, vFun.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()) == false)
			{
				LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, vFun.RawFunction);
			}

			// Runs last and unconditionally, after the command and feedback groups.
			CompileHelper.CompileRtcLocal(vFun, vFun.RtcLocal.Acts.RtcList);
		}

		//***********************************PRIVATE HELPERS**************************************
		private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
	}
}
