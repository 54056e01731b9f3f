/*
 * Records one evaluated binary operation of an expression: the operand texts and values, the
 * operator, the result and any error text. GetSerializedObject copies the step name, both operand
 * texts and the operator into ExpressionCalculationStepInfoJson. The attributes on that class
 * rename these fields to the short keys Step, A, B and O. Test values, result and error text are
 * left out of the JSON.
 */
using Newtonsoft.Json;

namespace FENTATIA.Model.Common.ExpressionParserEngine
{
    public class ExpressionCalculationStepInfo
    {
        /// <summary>
        /// Operator is not set here, so it stays null until a caller assigns it. Every other string
        /// starts empty and every number starts at zero.
        /// </summary>
        public ExpressionCalculationStepInfo()
        {
            StepName = string.Empty;
            OpSxText = string.Empty;
            OpSxTestValue = 0;
            OpSxTextFull = string.Empty;
            OpDxText = string.Empty;
            OpDxTestValue = 0;
            OpDxTextFull = string.Empty;
            Result = 0;
            ErrorText = string.Empty;
        }

        public string StepName { get; set; }

        public string OpSxText { get; set; }

        public double OpSxTestValue { get; set; }

        public string OpSxTextFull { get; set; }

        public string OpDxText { get; set; }

        public double OpDxTestValue { get; set; }

        public string OpDxTextFull { get; set; }

        public string Operator { get; set; }

        public double Result { get; set; }

        public string ErrorText { get; set; }

        public string GetSerializedObject()
        {
            var obj = new ExpressionCalculationStepInfoJson
            {
                StepName = this.StepName,
                OpSxText = this.OpSxText,
                OpDxText = this.OpDxText,
                Operator = this.Operator
            };

            return JsonConvert.SerializeObject(
                obj);
        }
    }

    public class ExpressionCalculationStepInfoJson
    {
        public ExpressionCalculationStepInfoJson()
        {
        }

        [JsonProperty("Step")]
        public string StepName { get; set; }

        [JsonProperty("A")]
        public string OpSxText { get; set; }

        [JsonProperty("B")]
        public string OpDxText { get; set; }

        [JsonProperty("O")]
        public string Operator { get; set; }
    }
}
