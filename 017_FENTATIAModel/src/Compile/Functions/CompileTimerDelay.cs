/*
 * Compiles every project function whose part number is "FxTimerDelay". Compile selects them and
 * CompileFx compiles the command, output and feedback link groups of each. Unlike the other timer
 * compilers, no timer value is checked here. Each group that CompileLinks reports false for adds
 * one info entry.
 */
using System.Linq;
using FENTATIA.Model.Project;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions.LocalGroup;

namespace FENTATIA.Model.Compile.Functions
{
	public static class CompileTimerDelay
	{
		public static void Compile()
		{
			//Foreach v2
			foreach (Core.Functions.IFunction fun in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxTimerDelay").ToList())
			{
				CompileFx(fun);
			}
		}

		private static void CompileFx(Core.Functions.IFunction iFun)
		{
			// Functions that do not resolve to an FnTimerDelay are ignored without logging.
			if (Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) is not Core.Functions.v2.FnTimerDelay vFun)
			{
				return;
			}

			// The three groups are compiled independently, so a missing command group does not
			// stop the outputs or feedbacks from being compiled.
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
