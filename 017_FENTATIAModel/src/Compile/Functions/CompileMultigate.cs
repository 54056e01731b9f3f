/*
 * Validates each FxMultigate function, rebuilding the step tables of its formulas with the binary
 * expression parser and then filtering its output links. Before any check, it loads the input
 * links and creates a dictionary with S1 to Sn for those links plus O1 to O4, all with value 1,
 * which every formula evaluation of that function shares. Input links are filtered for digital and
 * analog inputs, and an empty input set is an error. Formula1 is checked unconditionally, and
 * Formula2 to Formula4 only when their FlagEnable bit is set in Flags.
 */
using System.Collections.Generic;
using System.Linq;
using static FENTATIA.Localization.Keys.Compile;
using FENTATIA.Model.Common.ExpressionParserEngine;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.LocalGroup;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Project;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate;
using static FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate.MultigateEnum;

namespace FENTATIA.Model.Compile.Functions
{
    public static class CompileMultigate
    {
        private static FENTATIA.Model.Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        /// <summary>
        /// Compila la funzione
        /// </summary>
        public static void Compile()
        {
            //Seleziona la lista di funzioni
            foreach (var item in Project.GetAllFunctions().Where(o => o.GetPartNumber() == "FxMultigate").ToList())
                CompileFx(item);
        }

        private static void CompileFx(IFunction iFun)
        {
            // Functions that do not convert to FnMultigate are skipped silently.
            if (FunHelper.GetAsPredefinedFunction(iFun) is not FnMultigate fx)
                return;
            
            //Crea la tabella dei parametri segnaleo e popola la tabella eventuali parametri valorizzati
            var signalList = FillInputSignalList(fx);

            //Controlla i collegamenti
            if (!CompileHelper.CompileLinks(fx, fx.LocalInputs, LocalGroupHelper.GetFilterDigitalAndAnalogInputs()))
                LogHelper.LogError(FunctionsWarnings.NoInputSignals, fx.RawFunction);

            //Formula 1
            if (string.IsNullOrEmpty(fx.Formula1.Formula.Value))
            {
                // An empty Formula1 is only warned about; CheckSteps is not called, so its
                // existing step table stays as it was.
                LogHelper.LogWarning(FunctionsWarnings.Formula1Empty, fx.RawFunction);
            }
            else
            {
                CheckSteps(fx.Formula1, signalList);

                if (fx.Formula1.IsNotValid())
                    LogHelper.LogWarning(FunctionsWarnings.Formula1Invalid, fx.RawFunction);
            }

            // Example: Flags with the Formula2 and Formula4 bits set checks Formula1, Formula2 and
            // Formula4 and skips Formula3.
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
                    // There is no early return here, so the output links below are still checked
                    // when Formula4 is empty.
                    LogHelper.LogWarning(FunctionsWarnings.Formula4Empty, fx.RawFunction);
                }
                else
                {
                    CheckSteps(fx.Formula4, signalList);

                    if (fx.Formula4.IsNotValid())
                        LogHelper.LogWarning(FunctionsWarnings.Formula4Invalid, fx.RawFunction);
                }
            }

            //Controlla i collegamenti
            if (!CompileHelper.CompileLinks(fx, fx.LocalOutputs, LocalGroupHelper.GetFilterOutputs()))
                LogHelper.LogInfo(FunctionsWarnings.NoOutputSignals, fx.RawFunction);
        }

        /// <summary>
        /// Parses with ParserBinary, evaluates into a fresh step list, and replaces the stored
        /// table only when at least one step came back; when there are no steps, the old table is
        /// kept.
        /// </summary>
        private static void CheckSteps(MultigateFormula formula, Dictionary<string, double> signalList)
        {
            if (formula == null)
                return;

            if (!string.IsNullOrEmpty(formula.Formula.Value))
            {
                var node = ParserBinary.Parse(formula.Formula.Value);
                // A null parse result returns before touching the step table, so a formula that
                // does not parse keeps its previous steps.
                if (node == null)
                    return;

                var steps = new List<ExpressionCalculationStepInfo>();
                // signalList is passed by ref and is the same dictionary for all four formulas, so
                // changes made during one evaluation are visible to the next.
                node.Eval(ref signalList, ref steps);

                if (steps != null && steps.Count > 0)
                {
                    formula.ClearStepTable();

                    foreach (var step in steps)
                        formula.AddToStepTable(step.StepName, step.OpSxText, step.OpDxText, step.Operator);
                }
            }
            else
            {
                formula.ClearStepTable();
            }
        }

        /// <summary>
        /// Loads the input links and builds the keys from their count before CompileLinks filters
        /// them, so a link later removed still gets an S key. Example: two links yield S1, S2, O1,
        /// O2, O3 and O4, all with value 1.
        /// </summary>
        private static Dictionary<string, double> FillInputSignalList(FnMultigate fn)
        {
            var dictionary = new Dictionary<string, double>();

            fn.LocalInputs.LoadLinks();

            for (int i = 0; i < fn.LocalInputs.LinksList.Count; i++)
            {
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
