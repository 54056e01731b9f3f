using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    public class FormulaAndZoneParametersTests
    {
        [Fact]
        public void FormulaIsValidOnceTheCompilerTracedItsStepsAndKeepsItsLinearisation()
        {
            var formula = new MathFormula(1, 5, "Formula1", null);
            formula.Formula.Value = "S1+S2";
            Assert.True(formula.IsNotValid());

            formula.AddToStepTable("T1", "S1", "S2", "+");
            Assert.False(formula.IsNotValid());
            formula.ClearStepTable();
            Assert.True(formula.IsNotValid());

            formula.AddToLinTable(0, 10);
            formula.AddToLinTable(5, 20);
            Assert.Equal(2, formula.SaveLinTable());

            // The data access stores the asset's text and reads it into a new option.
            var stored = new MathFormula(1, 5, "Formula1", null);
            stored.LinTable.Value = formula.LinTable.Value;
            Assert.Equal(new[] { (0.0, 10.0), (5.0, 20.0) }, System.Linq.Enumerable.Select(stored.GetLinTable(), p => (p.X, p.Y)));
        }

        [Fact]
        public void ControlParametersGoToTheControllerUnderTheGatewayTags()
        {
            var cp = new ControlParameters(3, 5, "HeatControlParameters", null);
            cp.PidB.Value = 2.5;
            cp.SafeTimerOff.Value = 900;

            var jo = JObject.Parse(cp.GetSerializedObject());

            Assert.Equal(2.5, (double)jo["pb"]);
            Assert.Equal(900, (int)jo["soff"]);
            Assert.Equal(cp.AntiFreeze.Default, (double)jo["af"]);
        }
    }
}
