/*
 * Checks that the ranges of several function options are wide enough for the values the controller
 * sends: an epoch time, bit masks built from enum values, and the keys of a lamp table. Each test
 * builds one option, either directly or through its helper. It then compares the asset's Min and
 * Max with values derived from the enums or maps, so a range that is too narrow fails here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCarHeating;
using FENTATIA.ObjectModel.OptionModels.Functions.FnCounterAlarm;
using FENTATIA.ObjectModel.OptionModels.Functions.FnIntruderZone;
using FENTATIA.ObjectModel.OptionModels.Functions.FnMath;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using Xunit;

namespace FENTATIA.Tests.ObjectModel
{
    // The ranges of the function options against what 017's web API notes give and what the detail
    // panels send (the range also bounds the gateways' registers).
    public class FunctionKeyRangeTests
    {
        [Fact]
        public void CarHeatingReadyTimeIsAnEpoch()
        {
            var options = new Options();
            CarHeatingOptionHelper.SetupOptions(5, new Ids(), options);
            var status = options.All.OfType<CarHeatingStatus>().Single();
            // The asset's Max must reach the epoch seconds read from "nt". The formatting must
            // also render that value as a date, and the test checks the date's year.
            status.UpdateFromSerializedObject("{\"nt\":1700000000}", true);
            Assert.True(status.NextReadyTime.Max >= 1700000000);
            Assert.Contains("2023", AssetHelper.GetFormattedValue(status.NextReadyTime));
        }

        [Fact]
        public void CounterAlarmActionHoldsEveryActBitAndTheirSum()
        {
            var action = new CounterAlarmAction(1, 5, "Action", null).Action;
            // Each enum value is a bit position, so summing 1 << a gives the mask with every bit
            // set; for positions 0, 1 and 3 that is 1 + 2 + 8 = 11. The range must be exactly 0 to
            // that mask.
            int all = Enum.GetValues(typeof(CounterAlarmEnum.Action)).Cast<int>().Sum(a => 1 << a);
            Assert.Equal((0, all), (action.Min, action.Max));
        }

        [Fact]
        public void MathActionHoldsTheFourthFormulasForceBit()
        {
            var action = new MathAction(1, 5, "Action", null).Action;
            Assert.True(action.Max >= 1 << (int)EnumFnActionMath.Sub3);
            // Max must also cover the mask of every action bit at once, not only Sub3's single
            // bit.
            Assert.True(action.Max >= Enum.GetValues(typeof(EnumFnActionMath)).Cast<int>().Sum(a => 1 << a));
        }

        [Fact]
        public void IntruderZoneLampHoldsEveryLampOfItsTable()
        {
            var lamp = new IntruderZoneStatus(1, 5, "Status", null).Lamp;
            // Every key of the lamp map must fall within Min..Max, so a lamp added to the table
            // without widening the range fails here.
            Assert.All(IntruderZoneEnum.GetMapStateLamp().Keys, k => Assert.InRange(k, lamp.Min, lamp.Max));
        }
    }
}
