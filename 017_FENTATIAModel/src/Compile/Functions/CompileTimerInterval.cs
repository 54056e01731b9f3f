/*
 * Compiles every project function whose part number is "FxTimerInterval". CompileFx first rejects
 * a zero interval with an error, then compiles the command, output and feedback link groups. The
 * error does not abort the method, so a zero interval still has its links compiled. A missing
 * group is only logged at info level.
 */
using System.Linq;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions
{
	public static class CompileTimerInterval
	{
		public static void Compile()
		{
			//Foreach v2
			foreach (Core.Functions.IFunction fun in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxTimerInterval").ToList())
			{
				CompileFx(fun);
			}
		}

		private static void CompileFx(Core.Functions.IFunction iFun)
		{
			// Functions that do not resolve to an FnTimerInterval are skipped silently.
			if (Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) is not Core.Functions.v2.FnTimerInterval vFun)
			{
				return;
			}

			// Only exactly 0 is rejected here; any other value passes this check.
			if (vFun.TimerInterval.Content.Value == 0)
			{
				LogHelper.LogError(FunctionsWarnings.Delay0, vFun.RawFunction);
			}

			// Each false result from CompileLinks is reported at info level and compiling
			// continues with the next group.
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
