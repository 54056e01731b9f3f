using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CtrlLux;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.TableTc;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureSystem;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // The ranges and value types of the function settings against 017's web API notes and what
    // 012's editors and detail panels write and read.
    public class FunctionOptionRangeTests
    {
        [Fact]
        public void MotorTimingsAreSecondsWithTenthsInTheNotesRanges()
        {
            var settings = new MotorSettings(3, 5, "MotorSettings", null);
            settings.TimeReverse.Value = 0.5;

            var read = new MotorSettings(3, 5, "MotorSettings", null);
            read.UpdateFromSerializedObject(settings.GetSerializedObject());

            Assert.Equal(0.5, (double)JObject.Parse(settings.GetSerializedObject())["tr"]);
            Assert.Equal(0.5, read.TimeReverse.CurrentValue);
            Assert.Equal((1.0, 600.0), (settings.MaxFreeTime.Min, settings.MaxFreeTime.Max));
            Assert.Equal((0.1, 5.0), (settings.TimeReverse.Min, settings.TimeReverse.Max));
            Assert.Equal(5.0, settings.TimeTilt.Max);
        }

        [Fact]
        public void SequenceStepsGoToTheControllerAsTheNotesArrayOfCommands()
        {
            var steps = new SequenceSteps(3, 5, "Steps", null);
            steps.Steps.Value = "[{\"id\":1,\"d\":5,\"fid\":7,\"a\":{\"$type\":\"FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionInt, FENTATIA.ObjectModel\",\"val\":1}}]";

            var sent = JObject.Parse(steps.GetSerializedObject());

            Assert.True(JToken.DeepEquals(JArray.Parse("[{\"id\":1,\"d\":5,\"fid\":7,\"a\":{\"val\":1}}]"), sent["sts"]));
            var read = new SequenceSteps(3, 5, "Steps", null);
            read.UpdateFromSerializedObject(sent.ToString());
            Assert.Equal(7, (int)JArray.Parse(read.Steps.Value)[0]["fid"]);
            Assert.Empty((JArray)JObject.Parse(new SequenceSteps(3, 5, "Steps", null).GetSerializedObject())["sts"]);
        }

        [Fact]
        public void ZoneControlAndAuxiliaryParametersTakeTheNotesRangesWithTheirDefaultsInside()
        {
            var cp = new ControlParameters(3, 5, "HeatControlParameters", null);
            var au = new AuxiliaryParameters(4, 5, "HeatAuxParameters", null);

            // The safe mode cycle is in minutes, 1-60; the PID coefficients are 0-100.
            Assert.Equal((1, 60), (cp.SafeTimerOn.Min, cp.SafeTimerOn.Max));
            Assert.InRange(cp.SafeTimerOff.Default, 1, 60);
            Assert.Equal((0, 100), (cp.PidI.Min, cp.PidI.Max));
            Assert.InRange(cp.PidI.Default, 0, 100);
            Assert.Equal((1.0, 10.0), (cp.PidMaxI.Min, cp.PidMaxI.Max));
            Assert.InRange(cp.PidMaxI.Default, 1, 10);
            Assert.Equal((1.0, 60.0), (cp.AntiFreeze.Min, cp.AntiFreeze.Max));
            Assert.Equal((0.0, 50.0), (au.AuxHigh.Min, au.AuxHigh.Max));
            Assert.Equal(60, au.AuxDelay.Max);

            // A set point is accepted from -20 to 250.
            var options = new Options();
            TemperatureZoneOptionHelper.SetupOptions(5, new Ids(), options);
            var sp = options.All.OfType<SetPointParameters>().First();
            Assert.Equal((-20.0, 250.0), (sp.SpCur.Min, sp.SpCur.Max));
        }

        [Fact]
        public void SeasonSetPointsAreWholeDegreesAndTheSampleCountsAtMostAnHour()
        {
            var algorithm = new AlgorithmParameters(3, 5, "Algorithm", null);

            Assert.Equal(JTokenType.Integer, JObject.Parse(algorithm.GetSerializedObject())["ss"].Type);
            Assert.Equal((-20, 50), (algorithm.SpSummer.Min, algorithm.SpSummer.Max));
            Assert.Equal((algorithm.SpWinter.Min, algorithm.SpWinter.Max), (algorithm.SpSummer.Min, algorithm.SpSummer.Max));
            Assert.Equal(60, algorithm.SampleLong.Max);
            Assert.InRange(algorithm.SampleLong.Default, 1, 60);
        }

        [Fact]
        public void TheSwitchsActionOptionTakesItsSixteenCommandValues()
        {
            // The BACnet map publishes the action with this range as its multistate range.
            var options = new Options();
            FnSwitchOptionHelper.SetupOptions(9, new Ids(), options);
            var action = options.All.Single(o => o.Identifier.SystemName == FnSwitchOptionHelper.Action).GetManagedAsset("Content") as AssetInt;

            Assert.Equal(16, action.Max);
            Assert.Equal(SwitchEnum.GetMapActionWebApi().Count, action.Max);
        }

        [Fact]
        public void SmartLightColourIsAPercentAndTheConstantLightThresholdsFollowTheNote()
        {
            Assert.Equal(100, new TableTcStatus(3, 5, "TableTcStatus", null).TcManual.Max);
            Assert.Equal(100, new SmartLightScene(4, 5, "S2", null).Tc.Max);

            var lux = new CtrlLux(6, 5, "CtrlLux", null);
            Assert.Equal((1, 100), (lux.Top.Min, lux.Top.Max));
            Assert.InRange(lux.SlaveMin2.Default, 1, 100);
            Assert.Equal((0.1, 1.0), (lux.DayLightK.Min, lux.DayLightK.Max));
            // The calibration sends the editor's same top and minimum levels.
            var cal = new CtrlLuxCal(7, 5, "CtrlLuxCal", null);
            Assert.Equal((lux.Top.Min, lux.Top.Max, lux.Top.UnitLabel), (cal.Top.Min, cal.Top.Max, cal.Top.UnitLabel));
        }
    }
}
