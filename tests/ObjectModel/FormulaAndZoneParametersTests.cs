/*
 * Checks the math formula option, the expression parser, the formula state labels, the temperature
 * control parameters' JSON and how a temperature zone configures each display module type. A
 * formula counts as valid only while its step table has entries. Its linearisation table is saved
 * as text that another instance reads back as points. ConfigureTemdisModule takes the zone's
 * configuration bits, a display module and the control type, and switches off the module settings
 * the zone cannot serve while keeping the others as set.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.ObjectModel.OptionModels.Modules.SHG;
using FENTATIA.ObjectModel.OptionModels.Modules.Temdis;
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
            // The formula text alone is not enough: while the step table is empty, IsNotValid is
            // true.
            Assert.True(formula.IsNotValid());

            // One traced step, T1 = S1 + S2, makes the formula valid, and clearing the table makes
            // it invalid again.
            formula.AddToStepTable("T1", "S1", "S2", "+");
            Assert.False(formula.IsNotValid());
            formula.ClearStepTable();
            Assert.True(formula.IsNotValid());

            formula.AddToLinTable(0, 10);
            formula.AddToLinTable(5, 20);
            // SaveLinTable returns the number of points written, here the two added.
            Assert.Equal(2, formula.SaveLinTable());

            // The data access stores the asset's text and reads it into a new option.
            var stored = new MathFormula(1, 5, "Formula1", null);
            // Copying only LinTable's value lets GetLinTable rebuild the points (0,10) and (5,20)
            // in order.
            stored.LinTable.Value = formula.LinTable.Value;
            Assert.Equal(new[] { (0.0, 10.0), (5.0, 20.0) }, System.Linq.Enumerable.Select(stored.GetLinTable(), p => (p.X, p.Y)));
        }

        [Fact]
        public void AFormulaEndingInAMinusIsTracedWithTheMissingOperandAsZero()
        {
            // As the Check key and the compiler do: parse, then evaluate with the test values.
            var node = FENTATIA.Model.Common.ExpressionParserEngine.Parser.Parse("S1 * -");
            // S1 gets a test value, and the evaluator appends its traced operations to steps.
            var values = new System.Collections.Generic.Dictionary<string, double> { ["S1"] = 4 };
            var steps = new System.Collections.Generic.List<FENTATIA.Model.Common.ExpressionParserEngine.ExpressionCalculationStepInfo>();

            // The missing operand counts as zero, so with S1 at 4 the result is 0 and the trace
            // holds a single step.
            Assert.Equal(0, node.Eval(ref values, ref steps));
            Assert.Single(steps);
        }

        [Fact]
        public void AFormulasStateNibbleReadsAsOkOrAsItsForcedAndInvalidFlags()
        {
            // 0 has no flag set and reads as the Ok state label.
            Assert.Equal(MathEnum.GetStateString((int)MathEnum.State.S01_Ok), MathEnum.GetStateFormulaString(0));
            // 1 sets only Forced1, while 3 sets the bits of Forced1 and Invalid1, which are joined
            // by a comma.
            Assert.Equal(MathEnum.GetFlagString((int)MathEnum.FlagEnum.Forced1), MathEnum.GetStateFormulaString(1));
            Assert.Equal(MathEnum.GetFlagString((int)MathEnum.FlagEnum.Forced1) + ", " + MathEnum.GetFlagString((int)MathEnum.FlagEnum.Invalid1),
                MathEnum.GetStateFormulaString(3));
            // 8 has no label and comes back as its number.
            Assert.Equal("8", MathEnum.GetStateFormulaString(8));
        }

        [Fact]
        public void ControlParametersGoToTheControllerUnderTheGatewayTags()
        {
            // PidB goes out as pb and SafeTimerOff as soff, while AntiFreeze, left untouched, is
            // sent as its Default.
            var cp = new ControlParameters(3, 5, "HeatControlParameters", null);
            cp.PidB.Value = 2.5;
            cp.SafeTimerOff.Value = 900;

            var jo = JObject.Parse(cp.GetSerializedObject());

            Assert.Equal(2.5, (double)jo["pb"]);
            Assert.Equal(900, (int)jo["soff"]);
            Assert.Equal(cp.AntiFreeze.Default, (double)jo["af"]);
        }

        [Fact]
        public void LinkedDisplayOffersOnlyWhatTheZoneHasInTheLinksMode()
        {
            const int heating = (int)TemperatureZoneEnum.ControlTypeEnum.Heat, cooling = (int)TemperatureZoneEnum.ControlTypeEnum.Cool;
            // No cooling S2 or SM bit is set, and the cooling cases below rely on that.
            var zone = (int)(TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeHEAT | TemperatureZoneEnum.ConfigFlagsBit.USR0AsProbeCOOL
                | TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_HEATING_S2 | TemperatureZoneEnum.ConfigFlagsBit.HAVE_SP_HEATING_SM);
            // Every display option under test is turned on in each word, so any option the zone
            // removes shows up as a missing bit.
            var all1 = (int)(TemdisX.Word1Enum.ModeManual | TemdisX.Word1Enum.BackLight);
            var all2 = (int)(TemdisX.Word2Enum.ShowSp | TemdisX.Word2Enum.AutoSpScreen);

            // Heating has S2 and SM: the display keeps the user's choices.
            var x = new TemdisX(1, 5);
            (x.Config1.Value, x.Config2.Value) = (all1, all2);
            TemperatureZoneEnum.ConfigureTemdisModule(zone, x, heating);
            Assert.Equal((all1, all2), (x.Config1.Value, x.Config2.Value));

            // Cooling has one set point and no SM: selection and manual go, the rest stays.
            TemperatureZoneEnum.ConfigureTemdisModule(zone, x, cooling);
            // ModeManual and ShowSp are cleared, while BackLight and AutoSpScreen stay.
            Assert.Equal(((int)TemdisX.Word1Enum.BackLight, (int)TemdisX.Word2Enum.AutoSpScreen), (x.Config1.Value, x.Config2.Value));

            var k = new TemdisK(2, 5);
            k.SetSelection.Value = k.ManualSet.Value = k.Resolution.Value = true;
            TemperatureZoneEnum.ConfigureTemdisModule(zone, k, cooling);
            // On the K display, SetSelection and ManualSet are cleared for cooling and Resolution
            // is kept.
            Assert.Equal((false, false, true), (k.SetSelection.Value, k.ManualSet.Value, k.Resolution.Value));

            // Buttons: phase needs heating and cooling, fan speed needs fan coil.
            var ls2 = new TemdisLs2(3, 5);
            // Byte0 holds one button per nibble, with Phase in the low four bits and speed control
            // in the high four.
            ls2.Byte0.Value = (int)TemdisLs2.PxEnum.Phase | (int)TemdisLs2.PxEnum.SpeedContr << 4;
            TemperatureZoneEnum.ConfigureTemdisModule(zone, ls2, (int)TemperatureZoneEnum.ControlTypeEnum.HeatCool);
            // With HeatCool, Phase stays and the speed-control nibble is cleared to 0, since no
            // fan coil bit is set.
            Assert.Equal((int)TemdisLs2.PxEnum.Phase, ls2.Byte0.Value);
            ls2.Byte0.Value = (int)TemdisLs2.PxEnum.Phase | (int)TemdisLs2.PxEnum.Hold << 4;
            TemperatureZoneEnum.ConfigureTemdisModule(zone, ls2, heating);
            // In heating alone Phase is cleared, while Hold in the high nibble stays.
            Assert.Equal((int)TemdisLs2.PxEnum.Hold << 4, ls2.Byte0.Value);

            // Keys selecting T3 (and in cooling T2) become push button signals (5).
            var shg = new ShgTemdis(4, 5);
            (shg.Key1.Value, shg.Key2.Value, shg.Key3.Value, shg.Key4.Value) = (0, 1, 2, 3);
            TemperatureZoneEnum.ConfigureTemdisModule(zone, shg, heating);
            // In heating only Key3, which held 2, becomes 5.
            Assert.Equal((0, 1, 5, 3), (shg.Key1.Value, shg.Key2.Value, shg.Key3.Value, shg.Key4.Value));
            TemperatureZoneEnum.ConfigureTemdisModule(zone, shg, cooling);
            // In cooling Key2's value 1 is replaced too, and Key3 already holds 5.
            Assert.Equal(5, shg.Key2.Value);
        }
    }
}
