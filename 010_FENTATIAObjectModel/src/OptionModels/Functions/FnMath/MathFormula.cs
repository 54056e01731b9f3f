using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMath
{
    /// <summary>
    /// One formula of a maths function: its text, the steps the compiler traced from it, the
    /// integration time of its derivative and the points of its linearisation table.
    /// </summary>
    public class MathFormula : FunctionOptionBase
    {
        public const string AssetFormula = "Formula";
        public const string AssetSteps = "Steps";
        public const string AssetDerTime = "DerTime";
        public const string AssetLinTable = "LinTable";

        public AssetString Formula => GetManagedAsset(AssetFormula) as AssetString;
        /// <summary>Steps as Json text (see FormulaStepInfo).</summary>
        public AssetString Steps => GetManagedAsset(AssetSteps) as AssetString;
        /// <summary>Index of the integration time list (0 = 5 minutes ... 6 = 1 hour).</summary>
        public AssetInt DerTime => GetManagedAsset(AssetDerTime) as AssetInt;
        /// <summary>Saved linearisation points as Json text.</summary>
        public AssetString LinTable => GetManagedAsset(AssetLinTable) as AssetString;

        private List<MathLinInfo> _linTable;

        public MathFormula(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetString(AssetFormula, true, true, string.Empty));
            AddManagedAsset(new AssetString(AssetSteps, true, true, string.Empty));
            AddManagedAsset(new AssetInt(AssetDerTime, true, true, 0, 6, 0, FormatEnum.Enum));
            AddManagedAsset(new AssetString(AssetLinTable, true, true, string.Empty));
        }

        public void ClearStepTable() => FormulaStepInfo.Clear(Steps);

        public void AddToStepTable(string stepName, string opSx, string opDx, string op) => FormulaStepInfo.Add(Steps, stepName, opSx, opDx, op);

        /// <summary>
        /// A formula is not valid when it has text but the compiler traced no step from it.
        /// </summary>
        public bool IsNotValid() => FormulaStepInfo.IsNotValid(Formula, Steps);

        /// <summary>
        /// The points being edited; they start from the saved table.
        /// </summary>
        public IList<MathLinInfo> GetLinTable()
        {
            return _linTable ??= string.IsNullOrEmpty(LinTable.Value)
                ? new List<MathLinInfo>()
                : JsonConvert.DeserializeObject<List<MathLinInfo>>(LinTable.Value) ?? new List<MathLinInfo>();
        }

        public void ClearLinTable() => GetLinTable().Clear();

        public MathLinInfo AddToLinTable(double x, double y)
        {
            var point = new MathLinInfo(x, y);
            GetLinTable().Add(point);
            return point;
        }

        /// <summary>
        /// Writes the edited points into the stored table; gives their count.
        /// </summary>
        public int SaveLinTable()
        {
            LinTable.Value = JsonConvert.SerializeObject(GetLinTable());
            return _linTable.Count;
        }

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new MathFormulaJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Formula = Formula.Value,
                Steps = FormulaStepInfo.Get(Steps),
                DerTime = DerTime.Value,
                LinTable = GetLinTable().ToList()
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
        }
    }

    /// <summary>
    /// One point of a formula's linearisation table.
    /// </summary>
    public class MathLinInfo
    {
        public MathLinInfo(double x, double y)
        {
            X = x;
            Y = y;
        }

        [JsonProperty("x")] public double X { get; set; }
        [JsonProperty("y")] public double Y { get; set; }
    }

    /// <summary>
    /// One step of a formula as the compiler traced it: the step's name, its two operands and its
    /// operator.
    /// </summary>
    public class FormulaStepInfo
    {
        [JsonProperty("Step")] public string StepName { get; set; }
        [JsonProperty("A")] public string OpSxText { get; set; }
        [JsonProperty("B")] public string OpDxText { get; set; }
        [JsonProperty("O")] public string Operator { get; set; }

        public static List<FormulaStepInfo> Get(AssetString steps)
        {
            return string.IsNullOrEmpty(steps.Value)
                ? new List<FormulaStepInfo>()
                : JsonConvert.DeserializeObject<List<FormulaStepInfo>>(steps.Value) ?? new List<FormulaStepInfo>();
        }

        public static void Clear(AssetString steps) => steps.Value = string.Empty;

        public static void Add(AssetString steps, string stepName, string opSx, string opDx, string op)
        {
            var list = Get(steps);
            list.Add(new FormulaStepInfo { StepName = stepName, OpSxText = opSx, OpDxText = opDx, Operator = op });
            steps.Value = JsonConvert.SerializeObject(list);
        }

        public static bool IsNotValid(AssetString formula, AssetString steps)
        {
            return !string.IsNullOrEmpty(formula.Value) && Get(steps).Count == 0;
        }
    }

    /// <summary>
    /// Json of a maths formula.
    /// </summary>
    public class MathFormulaJSon : JSonParameter
    {
        public MathFormulaJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        // The keys are chosen: no file names them (the steps keep 017's Step, A, B, O).
        [JsonProperty("f")] public string Formula { get; set; }
        [JsonProperty("st")] public List<FormulaStepInfo> Steps { get; set; }
        [JsonProperty("dt")] public int DerTime { get; set; }
        [JsonProperty("lin")] public List<MathLinInfo> LinTable { get; set; }
    }
}
