using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.FnComparator;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounter;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;
using FENTATIA.ObjectModel.OptionModels.Functions.FnDctOutputDigital;
using FENTATIA.ObjectModel.OptionModels.Functions.FnHourCounter;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // The configuration flags and modes of the functions against the values their managers, detail
    // panels, project files and compiles test.
    public class FunctionModeTableTests
    {
        private static FunctionOptionInt Option(Action<int, IIdHelper, IOptionManager> setup, string name)
        {
            var options = new Options();
            setup(5, new Ids(), options);
            return options.All.OfType<FunctionOptionInt>().Single(o => o.Identifier.SystemName == name);
        }

        private static IEnumerable<int> Bits(Type flags) => Enum.GetValues(flags).Cast<int>().Where(v => v != 0).Distinct().OrderBy(v => v);

        [Fact]
        public void OutputsAndComparatorFlagWordsHoldOnlyTheBitsTheirManagersWrite()
        {
            // The digital output's compile skips the input check on the manager's write-by-command bit.
            Assert.Equal(new[] { 1, 2 }, Bits(typeof(DctOutputDigitalEnum.ConfigFlagsEnum)));
            // The comparator's project file keeps the comparator links under the manager's RefExt bit.
            Assert.Equal(new[] { (int)ComparatorEnum.ConfigFlagEnum.RefExt }, Bits(typeof(ComparatorEnum.ConfigFlagEnum)));
            Assert.Equal(ComparatorEnum.ConfigFlagEnum.External, ComparatorEnum.ConfigFlagEnum.RefExt);
        }

        [Fact]
        public void CounterTakesItsInputInModeTwoWhichTheModeListOffers()
        {
            Assert.Equal(2, (int)CounterEnum.CounterModeEnum.Adjustable);
            Assert.Equal((int)CounterEnum.Mode.Manual, (int)CounterEnum.CounterModeEnum.Adjustable);
            Assert.Equal(new[] { 0, 2 }, CounterEnum.GetMapControlMode().Keys);
            var mode = Option(CounterOptionHelper.SetupOptions, "Mode").Content;
            Assert.Equal((0, 2), (mode.Min, mode.Max));
        }

        [Fact]
        public void CounterAlarmTimeModesAreSixToEightAsTheManagerShowsThem()
        {
            Assert.Equal(0, (int)CounterAlarmEnum.Mode.CountRate);
            Assert.Equal(new[] { 6, 7, 8 }, new[] { CounterAlarmEnum.Mode.Time, CounterAlarmEnum.Mode.Duration, CounterAlarmEnum.Mode.Period }.Select(m => (int)m));
            var mode = Option(CounterAlarmOptionHelper.SetupOptions, "ControlMode").Content;
            Assert.All(CounterAlarmEnum.GetMapControlMode().Keys, k => Assert.InRange(k, mode.Min, mode.Max));
            Assert.Equal(8, mode.Max);
            // A time mode hides the count set-points, a count mode the time set-points.
            Assert.Contains((int)CounterAlarmEnum.Action.SetCountWarning, CounterAlarmEnum.GetActionHideList(6, new List<int>()));
            Assert.Contains((int)CounterAlarmEnum.Action.SetTimeWarning, CounterAlarmEnum.GetActionHideList(5, new List<int>()));
        }

        [Fact]
        public void HourCounterUnitsAreMinutesHoursDaysSecondsAndInputModeZeroCountsAlways()
        {
            Assert.Equal(new[] { "min", "h", "d", "s" }, Enumerable.Range(0, 4).Select(HourCounterEnum.GetLabelUnit));
            var unit = Option(HourCounterOptionHelper.SetupOptions, "TimeUnit").Content;
            Assert.Equal("h", HourCounterEnum.GetLabelUnit(unit.Value));

            // The detail panel and the compile read 0 as counting always, with no input.
            var input = Option(HourCounterOptionHelper.SetupOptions, "InputMode").Content;
            Assert.Equal((int)HourCounterEnum.InputModeEnum.Always, input.Value);
            Assert.All(HourCounterEnum.GetMapInputMode().Keys, k => Assert.InRange(k, input.Min, input.Max));
            Assert.Equal(3, HourCounterEnum.GetMapInputMode().Count);
        }
    }
}
