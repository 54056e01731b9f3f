using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.Tests.Model;
using FENTATIA.UI.Wizards.AddFunction.Light004;
using Xunit;

namespace FENTATIA.Tests.UI.Wizards
{
    // The dimmer wizard's energy-save step shows each action (all day, day, night) as a choice plus a
    // level: off is -1, on 0, the two sequences fixed values, and the level choice writes the level
    // typed beside it; a value stored in the action reads back as the matching choice.
    [Collection("EventService")]
    public class DimmerEnergySaveActionTests
    {
        [Fact]
        public void TheChoiceWritesItsValueAndAStoredValueSelectsItsChoice()
        {
            InstallationTests.StartedInstallation();
            var action = new OptionRangeValued<int>(null, OptionFamilies.SingleRangeInt) { MinValue = -1, MaxValue = 30002, CurrentValue = 0 };
            var picker = new DimmerEnergySaveActionValue(action);
            Assert.Equal((int)EnergySaveTimerDimmerActions.NewRealTimeControlOn, picker.ComboCurrentValue);

            picker.ComboCurrentValue = (int)EnergySaveTimerDimmerActions.EnergySaveTimer;
            Assert.Equal(30001, action.CurrentValue);
            picker.ComboCurrentValue = (int)EnergySaveTimerDimmerActions.NewRealTimeControlOff;
            Assert.Equal(-1, action.CurrentValue);
            Assert.False(picker.IsSpinEnabled);

            picker.ComboCurrentValue = (int)EnergySaveTimerDimmerActions.NewAndOldEnergySaveTimer;
            picker.SpinCurrentValue = 45;
            Assert.True(picker.IsSpinEnabled);
            Assert.Equal(45, action.CurrentValue);

            action.CurrentValue = 30002;
            Assert.Equal((int)EnergySaveTimerDimmerActions.EnergySaveTimerAlwaysOff, picker.ComboCurrentValue);
            Assert.False(picker.IsSpinEnabled);

            action.CurrentValue = 60;
            Assert.Equal((int)EnergySaveTimerDimmerActions.NewAndOldEnergySaveTimer, picker.ComboCurrentValue);
            Assert.Equal(60, picker.SpinCurrentValue);
            picker.ReleaseParameter();
        }

        [Fact]
        public void TheFirstOutsideChangeOfTheActionSelectsItsChoice()
        {
            InstallationTests.StartedInstallation();
            var action = new OptionRangeValued<int>(null, OptionFamilies.SingleRangeInt) { MinValue = -1, MaxValue = 30002, CurrentValue = 0 };
            var picker = new DimmerEnergySaveActionValue(action);

            action.CurrentValue = 30002;
            Assert.Equal((int)EnergySaveTimerDimmerActions.EnergySaveTimerAlwaysOff, picker.ComboCurrentValue);
            picker.ReleaseParameter();
        }
    }
}
