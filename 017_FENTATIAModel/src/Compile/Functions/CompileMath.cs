/*
 * Validates each FxMath function and refreshes the calculation step tables of its formulas. A
 * dictionary with S1 to Sn for the loaded input links plus O1 to O4, each set to 1, is built first
 * and passed to every formula evaluation of that function. Formula1 is checked unconditionally,
 * and Formula2 to Formula4 only when their bit is set in Flags. Each non-empty formula is parsed
 * and evaluated to rebuild its step table, then tested with IsNotValid.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Common.ExpressionParserEngine;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;
using static FENTATIA.ObjectModel.OptionModels.Functions.FnMath.MathEnum;

namespace FENTATIA.Model.Compile.Functions
{
    public static class CompileMath
    {
        private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        /// <summary>
        /// Compila la funzione
        /// </summary>
        public static void Compile()
        {
            //Seleziona la lista di funzioni
            foreach (var item in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxMath").ToList())
                CompileFx(item);
        }

        private static void CompileFx(IFunction iFun)
        {
            if (FunHelper.GetAsPredefinedFunction(iFun) is not FnMath fx)
                return;

            //Crea la tabella dei parametri segnaleo e popola la tabella eventuali parametri valorizzati
            var signalList = FillInputSignalList(fx);

            //Controlla i collegamenti
            if (!CompileHelper.CompileLinks(fx, fx.LocalInputs, LocalGroupHelper.GetFilterAnalogInputs()))
                LogHelper.LogError(FunctionsWarnings.NoInputSignals, fx.RawFunction);

            //Formula 1
            if (string.IsNullOrEmpty(fx.Formula1.Formula.Value))
            {
                LogHelper.LogWarning(FunctionsWarnings.Formula1Empty, fx.RawFunction);
            }
            else
            {
                CheckSteps(fx.Formula1, signalList);

                if (fx.Formula1.IsNotValid())
                    LogHelper.LogWarning(FunctionsWarnings.Formula1Invalid, fx.RawFunction);
            }

            // Flags is read as a bit set. For example, a value with only the Formula3 bit checks
            // Formula1 and Formula3 and skips Formula2 and Formula4.
            var flags = (FlagEnable)fx.Flags.Content.Value;

            if (flags.HasFlag(FlagEnable.Formula2))
            {
                if (string.IsNullOrEmpty(fx.Formula2.Formula.Value))
                {
                    LogHelper.LogWarning(FunctionsWarnings.Formula2Empty, fx.RawFunction);
                }
                else
                {
                    CheckSteps(fx.Formula2, signalList);

                    if (fx.Formula2.IsNotValid())
                        LogHelper.LogWarning(FunctionsWarnings.Formula2Invalid, fx.RawFunction);
                }
            }

            if (flags.HasFlag(FlagEnable.Formula3))
            {
                if (string.IsNullOrEmpty(fx.Formula3.Formula.Value))
                {
                    LogHelper.LogWarning(FunctionsWarnings.Formula3Empty, fx.RawFunction);
                }
                else
                {
                    CheckSteps(fx.Formula3, signalList);

                    if (fx.Formula3.IsNotValid())
                        LogHelper.LogWarning(FunctionsWarnings.Formula3Invalid, fx.RawFunction);
                }
            }

            if (flags.HasFlag(FlagEnable.Formula4))
            {
                if (string.IsNullOrEmpty(fx.Formula4.Formula.Value))
                {
                    LogHelper.LogWarning(FunctionsWarnings.Formula4Empty, fx.RawFunction);
                    // Formula4 is the last check in CompileFx, so this early return skips nothing
                    // further.
                    return;
                }

                CheckSteps(fx.Formula4, signalList);

                if (fx.Formula4.IsNotValid())
                    LogHelper.LogWarning(FunctionsWarnings.Formula4Invalid, fx.RawFunction);
            }
        }

        /// <summary>
        /// Parses the formula with Parser and evaluates it against signalList, collecting the
        /// calculation steps; the formula's stored table is replaced only when evaluation produced
        /// at least one step.
        /// </summary>
        private static void CheckSteps(MathFormula formula, Dictionary<string, double> signalList)
        {
            if (formula == null)
                return;

            if (!string.IsNullOrEmpty(formula.Formula.Value))
            {
                var node = Parser.Parse(formula.Formula.Value);
                // An unparsable formula leaves the existing step table untouched; the caller then
                // judges it through IsNotValid.
                if (node == null)
                    return;

                var stepTable = new List<ExpressionCalculationStepInfo>();
                // Passed by ref, and the same dictionary serves every formula of this function, so
                // whatever Eval does to signalList is seen by the later formulas.
                node.Eval(ref signalList, ref stepTable);

                if(stepTable != null && stepTable.Count > 0)
                {
                    formula.ClearStepTable();

                    foreach (var step in stepTable)
                        formula.AddToStepTable(step.StepName, step.OpSxText, step.OpDxText, step.Operator);
                }
            }
            else
            {
                // Clears the table for an empty formula; CompileFx logs a warning instead of
                // calling this for empty formulas.
                formula.ClearStepTable();
            }
        }

        private static Dictionary<string, double> FillInputSignalList(FnMath fn)
        {
            var dictionary = new Dictionary<string, double>();

            fn.LocalInputs.LoadLinks();

            for (int i = 0; i < fn.LocalInputs.LinksList.Count; i++)
            {
                // Example: three loaded input links give keys S1, S2 and S3, each with value 1.
                dictionary.Add("S" + (i + 1).ToString(), 1);
            }

            dictionary.Add("O1", 1);
            dictionary.Add("O2", 1);
            dictionary.Add("O3", 1);
            dictionary.Add("O4", 1);

            return dictionary;
        }
    }
}
