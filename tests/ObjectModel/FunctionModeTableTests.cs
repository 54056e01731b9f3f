using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;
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

        [Fact]
        public void CounterAlarmModeOptionHoldsEveryModeTheManagerShows()
        {
            var mode = Option(CounterAlarmOptionHelper.SetupOptions, "ControlMode").Content;
            Assert.All(CounterAlarmEnum.GetMapControlMode().Keys, k => Assert.InRange(k, mode.Min, mode.Max));
            // A time mode hides the count set-points, a count mode the time set-points.
            Assert.Contains((int)CounterAlarmEnum.Action.SetCountWarning, CounterAlarmEnum.GetActionHideList(6, new List<int>()));
            Assert.Contains((int)CounterAlarmEnum.Action.SetTimeWarning, CounterAlarmEnum.GetActionHideList(5, new List<int>()));
        }

        [Fact]
        public void HourCounterInputModeZeroCountsAlways()
        {
            // The detail panel and the compile read 0 as counting always, with no input.
            var input = Option(HourCounterOptionHelper.SetupOptions, "InputMode").Content;
            Assert.Equal((int)HourCounterEnum.InputModeEnum.Always, input.Value);
            Assert.All(HourCounterEnum.GetMapInputMode().Keys, k => Assert.InRange(k, input.Min, input.Max));
        }
    }
}
