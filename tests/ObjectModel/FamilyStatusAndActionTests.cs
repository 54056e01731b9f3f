/*
 * Checks function families against the controller's JSON and the command labels. It covers a
 * counter's status read from live JSON, a counter alarm action written with short keys and read
 * back, label lookups for actions and states, the counter alarm's list of actions to hide, and
 * program status and step round trips. Each serialization check writes with one instance and reads
 * into a new one, so a key written but not read, or read under another name, shows as a lost
 * value.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;
using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    public class FamilyStatusAndActionTests
    {
        [Fact]
        public void CounterStatusReadsTheControllersLiveJson()
        {
            var options = new Options();
            // SetupOptions with 5 and fresh Ids fills the collection, and Single asserts there is
            // exactly one counter status in it.
            CounterOptionHelper.SetupOptions(5, new Ids(), options);
            var status = options.All.OfType<CounterStatus>().Single();

            // By the assertions, s holds the state (2, frozen), vt the value, vi the input value,
            // vtn the inverted flag and uf the freeze time. The f key is given but not checked.
            status.UpdateFromSerializedObject("{\"s\":2,\"f\":1,\"vt\":12.5,\"vi\":3,\"vtn\":true,\"uf\":1700000000}", true);

            Assert.Equal((int)CounterEnum.State.S02_Frozen, status.State.CurrentValue);
            Assert.Equal(12.5, status.Value.CurrentValue);
            Assert.Equal(3, status.ValueInput.CurrentValue);
            Assert.True(status.ValueInv.CurrentValue);
            Assert.Equal(1700000000, status.UtcFreeze.CurrentValue);
            // State 2 has a label in the state map, and GetStateString returns that same label.
            Assert.Equal(CounterEnum.GetMapState()[2], CounterEnum.GetStateString(status.State.CurrentValue));
        }

        [Fact]
        public void CounterAlarmActionSendsItsSetPointsWithTheShortKeysAndReadsThemBack()
        {
            var action = new CounterAlarmAction(1, 5, "Action", null);
            action.Action.Value = (int)CounterAlarmEnum.Action.SetCountAlarm;
            action.CountAlarm.Value = 250;

            // The action goes out under act and the count set point under ca, which is read as a
            // double, so 250 compares as 250.0.
            var json = JObject.Parse(action.GetSerializedObject());
            Assert.Equal((int)CounterAlarmEnum.Action.SetCountAlarm, (int)json["act"]);
            Assert.Equal(250, (double)json["ca"]);

            var read = new CounterAlarmAction(2, 5, "Action", null);
            read.UpdateFromSerializedObject(json.ToString());
            Assert.Equal(250, read.CountAlarm.Value);
        }

        [Fact]
        public void ActionLabelsTakeTheCommandsActionAndUnknownStatesTheirNumber()
        {
            // With a command given, the label comes from the command's action (Freeze), not from
            // the first argument 0.
            Assert.Equal(CounterEnum.GetMapAction()[(int)CounterEnum.Action.Freeze],
                CounterEnum.GetActionString(0, new ActionWithArgument((int)CounterEnum.Action.Freeze, 0)));
            // An action without a label gives an empty string, while an unknown state gives its
            // number as text.
            Assert.Equal(string.Empty, CounterEnum.GetActionString(99));
            Assert.Equal("9", CounterEnum.GetStateString(9));
        }

        [Fact]
        public void CounterAlarmHidesTheSetPointsOfTheOtherModeAndTheOppositeOfACheckedStart()
        {
            // In Duration mode with StartCounting checked, the list hides the count set point of
            // the other mode and StopCounting, the opposite of the checked start, but not the time
            // set point.
            var hide = CounterAlarmEnum.GetActionHideList((int)CounterAlarmEnum.Mode.Duration, new List<int> { (int)CounterAlarmEnum.Action.StartCounting });

            Assert.Contains((int)CounterAlarmEnum.Action.SetCountAlarm, hide);
            Assert.DoesNotContain((int)CounterAlarmEnum.Action.SetTimeAlarm, hide);
            Assert.Contains((int)CounterAlarmEnum.Action.StopCounting, hide);

            // The detail panel sends 2^action; the command text names every bit of the mask.
            var cmd = new ActionAlarmCounter { Action = 1 << (int)CounterAlarmEnum.Action.StartCounting | 1 << (int)CounterAlarmEnum.Action.AddTimeAlarm };
            var map = CounterAlarmEnum.GetMapAction();
            // The mask has two bits, so the label joins both action names with a comma.
            Assert.Equal(map[(int)CounterAlarmEnum.Action.StartCounting] + ", " + map[(int)CounterAlarmEnum.Action.AddTimeAlarm], CounterAlarmEnum.GetActionString(0, cmd));
        }

        [Fact]
        public void ProgramStatusAndStepKeepTheirStateAndNameWhenWrittenAndReadBack()
        {
            // A second status built the same way with 2 as first argument reads the first's JSON,
            // so both flags must survive the trip.
            var status = new ProgramStatus(1, 5, true, ProgramOptionHelper.ProgramStatus, null);
            status.StatusFlag.Value = ProgramStatus.ProgramStatusEnum.Running;
            status.RunningActionFlag.Value = ProgramStatus.RunningActionEnum.Pause;
            var readStatus = new ProgramStatus(2, 5, true, ProgramOptionHelper.ProgramStatus, null);
            readStatus.UpdateFromSerializedObject(status.GetSerializedObject());
            Assert.Equal((ProgramStatus.ProgramStatusEnum.Running, ProgramStatus.RunningActionEnum.Pause), (readStatus.StatusFlag.CurrentValue, readStatus.RunningActionFlag.CurrentValue));

            // A step round-trips its name as text together with its state flag.
            var step = new ProgramStep(3, 5, "Step");
            step.Name.Value = "Rinse";
            step.StateFlag.Value = ProgramStep.ProgramStepState.Running;
            var readStep = new ProgramStep(4, 5, "Step");
            readStep.UpdateFromSerializedObject(step.GetSerializedObject());
            Assert.Equal(("Rinse", ProgramStep.ProgramStepState.Running), (readStep.Name.Value, readStep.StateFlag.Value));
        }
    }
}
