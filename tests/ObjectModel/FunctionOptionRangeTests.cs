/*
 * Checks the value types and ranges of motor, sequence, switch and constant-light settings. Some
 * tests write a value, serialize it as the controller body and read it into a new option. Others
 * compare one option's range with another option's range or with the size of a map.
 */
using FENTATIA.ObjectModel.OptionModels.Functions.FnMotor;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSequence;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.CtrlLux;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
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
        public void MotorTimingsAreSecondsWithTenths()
        {
            var settings = new MotorSettings(3, 5, "MotorSettings", null);
            settings.TimeReverse.Value = 0.5;

            var read = new MotorSettings(3, 5, "MotorSettings", null);
            read.UpdateFromSerializedObject(settings.GetSerializedObject());

            // The body carries "tr" as a double, 0.5 here, and the option that reads it shows the
            // same 0.5 as its CurrentValue.
            Assert.Equal(0.5, (double)JObject.Parse(settings.GetSerializedObject())["tr"]);
            Assert.Equal(0.5, read.TimeReverse.CurrentValue);
        }

        [Fact]
        public void SequenceStepsGoToTheControllerAsTheNotesArrayOfCommands()
        {
            var steps = new SequenceSteps(3, 5, "Steps", null);
            steps.Steps.Value = "[{\"id\":1,\"d\":5,\"fid\":7,\"a\":{\"$type\":\"FENTATIA.ObjectModel.OptionModels.Functions.Commands.ActionInt, FENTATIA.ObjectModel\",\"val\":1}}]";

            var sent = JObject.Parse(steps.GetSerializedObject());

            // The stored steps text keeps "$type" on each action, while the body under "sts" must
            // equal the same array with "$type" stripped, so "a" becomes {"val":1}.
            Assert.True(JToken.DeepEquals(JArray.Parse("[{\"id\":1,\"d\":5,\"fid\":7,\"a\":{\"val\":1}}]"), sent["sts"]));
            var read = new SequenceSteps(3, 5, "Steps", null);
            // Reading the body back puts the array into Steps again, keeping each step's fid.
            read.UpdateFromSerializedObject(sent.ToString());
            Assert.Equal(7, (int)JArray.Parse(read.Steps.Value)[0]["fid"]);
            // A new option with no steps still sends "sts" as an empty array.
            Assert.Empty((JArray)JObject.Parse(new SequenceSteps(3, 5, "Steps", null).GetSerializedObject())["sts"]);
        }

        [Fact]
        public void TheSwitchsActionOptionTakesItsSixteenCommandValues()
        {
            // The BACnet map publishes the action with this range as its multistate range.
            var options = new Options();
            FnSwitchOptionHelper.SetupOptions(9, new Ids(), options);
            var action = options.All.Single(o => o.Identifier.SystemName == FnSwitchOptionHelper.Action).GetManagedAsset("Content") as AssetInt;

            // Max equals the number of entries in the web API action map, so adding an entry to
            // the map requires the action's range to grow with it.
            Assert.Equal(SwitchEnum.GetMapActionWebApi().Count, action.Max);
        }

        [Fact]
        public void SmartLightCalibrationTakesTheConstantLightsTopLevel()
        {
            var lux = new CtrlLux(6, 5, "CtrlLux", null);
            // The calibration sends the editor's same top and minimum levels.
            var cal = new CtrlLuxCal(7, 5, "CtrlLuxCal", null);
            Assert.Equal((lux.Top.Min, lux.Top.Max, lux.Top.UnitLabel), (cal.Top.Min, cal.Top.Max, cal.Top.UnitLabel));
        }
    }
}
