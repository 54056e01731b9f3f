/*
 * Validates and compiles every project function whose part number is "FxSwitch". Compile selects
 * those functions and hands each one to CompileFx. CompileFx warns about empty on and off titles,
 * then compiles the command, output and feedback link groups in turn and finally the local RTC
 * list. Every problem becomes a log entry tied to the raw function; nothing is thrown and the
 * compile carries on.
 */
using System.Linq;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Project;

namespace FENTATIA.Model.Compile.Functions
{
	public static class CompileSwitch
	{
		public static void Compile()
		{
			//Foreach v2
			foreach (Core.Functions.IFunction fun in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxSwitch").ToList())
			{
				CompileFx(fun);
			}
		}

		private static void CompileFx(Core.Functions.IFunction iFun)
		{
			// A function that does not resolve to an FnSwitch is skipped silently, with no log
			// entry.
			if (Core.Functions.FunHelper.GetAsPredefinedFunction(iFun) is not Core.Functions.v2.FnSwitch vFun)
			{
				return;
			}

			// Each empty title only raises a warning, so the link groups below are still compiled.
			if (string.IsNullOrEmpty(vFun.TitleOn.Content.Value))
			{
				LogHelper.LogWarning(FunctionsWarnings.EmptyOnWebString, vFun.RawFunction);
			}
			if (string.IsNullOrEmpty(vFun.TitleOff.Content.Value))
			{
				LogHelper.LogWarning(FunctionsWarnings.EmptyOffWebString, vFun.RawFunction);
			}

			// A false result from CompileLinks is logged at info level only. Each of the three
			// groups is compiled whatever the previous one returned.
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

			// Runs last and without a result check, after all three link groups.
			CompileHelper.CompileRtcLocal(vFun, vFun.RtcLocal.Acts.RtcList);
		}

		//***********************************PRIVATE HELPERS**************************************
		private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();
	}
}
