using System.Collections.Generic;
using Newtonsoft.Json;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnMultigate
{
    /// <summary>
    /// One logic formula of a multigate function: its text and the steps the compiler traced from it.
    /// </summary>
    public class MultigateFormula : FunctionOptionBase
    {
        public const string AssetFormula = "Formula";
        public const string AssetSteps = "Steps";

        public AssetString Formula => GetManagedAsset(AssetFormula) as AssetString;
        /// <summary>Steps as Json text (see FormulaStepInfo).</summary>
        public AssetString Steps => GetManagedAsset(AssetSteps) as AssetString;

        public MultigateFormula(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddManagedAsset(new AssetString(AssetFormula, true, true, string.Empty));
            AddManagedAsset(new AssetString(AssetSteps, true, true, string.Empty));
        }

        public void ClearStepTable() => FormulaStepInfo.Clear(Steps);

        public void AddToStepTable(string stepName, string opSx, string opDx, string op) => FormulaStepInfo.Add(Steps, stepName, opSx, opDx, op);

        /// <summary>
        /// A formula is not valid when it has text but the compiler traced no step from it.
        /// </summary>
        public bool IsNotValid() => FormulaStepInfo.IsNotValid(Formula, Steps);

        protected override JSonParameter OnGetSerializedParameter()
        {
            return new MultigateFormulaJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Formula = Formula.Value,
                Steps = FormulaStepInfo.Get(Steps)
            };
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
        }
    }

    /// <summary>
    /// Json of a multigate formula.
    /// </summary>
    public class MultigateFormulaJSon : JSonParameter
    {
        public MultigateFormulaJSon(string sysName, int ownerId, int uId) : base(sysName, ownerId, uId)
        {
        }

        [JsonProperty("f")] public string Formula { get; set; }
        [JsonProperty("st")] public List<FormulaStepInfo> Steps { get; set; }
    }
}
