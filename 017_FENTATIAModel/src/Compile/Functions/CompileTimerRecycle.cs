/*
 * Compiles every project function whose part number is "FxTimerRecycle". CompileFx checks the on
 * and off times separately, logging an error for each one that is zero, then compiles the command,
 * output and feedback link groups. If both times are zero, two errors are logged. Missing link
 * groups are reported at info level only.
 */
using System.Linq;
using FENTATIA.Model.Project;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions.LocalGroup;

namespace FENTATIA.Model.Compile.Functions
{
	public static class CompileTimerRecycle
	{
		public static void Compile()
		{
			//Foreach v2
			foreach (Core.Functions.IFunction fun in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxTimerRecycle").ToList())
			{
				CompileFx(fun);
			}
		}

		private static void CompileFx(Core.Functions.IFunction iFun)
		{
			// Functions that do not resolve to an FnTimerRecycle are ignored without a log entry.
			if (Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) is not Core.Functions.v2.FnTimerRecycle vFun)
			{
				return;
			}

			// The on and off checks are independent, and neither one stops the link compile below.
			if (vFun.TimerRecycleOn.Content.Value == 0)
			{
				LogHelper.LogError(FunctionsWarnings.TimerRecycleOn0, vFun.RawFunction);
			}
			if (vFun.TimerRecycleOff.Content.Value == 0)
			{
				LogHelper.LogError(FunctionsWarnings.TimerRecycleOff0, vFun.RawFunction);
			}

			// As in the other timer compilers, command signals use the filter built with false.
			if (CompileHelper.CompileLinks(vFun, vFun.LocalCommands, LocalGroupHelper.GetFilterCommandSignals(false)) == false)
			{
				LogHelper.LogInfo(FunctionsWarnings.NoCommandSignals, vFun.RawFunction);
			}

			if (CompileHelper.CompileLinks(vFun, vFun.LocalOutputs, LocalGroupHelper.GetFilterOutputs()) == false)
			{
				LogHelper.LogInfo(FunctionsWarnings.NoOutputSignals, vFun.RawFunction);
			}

			if (CompileHelper.CompileLinks(vFun, vFun.LocalFeedbacks, LocalGroupHelper.GetFilterFeedbackSignals()) == false)
			{
				LogHelper.LogInfo(FunctionsWarnings.NoFeedbackSignals, vFun.RawFunction);
			}
		}

		//***********************************PRIVATE HELPERS**************************************
		private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
	}
}
