using FENTATIA.Common;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Tests.Model;
using Xunit;

namespace FENTATIA.Tests.UI.Wizards
{
    // The hour counter wizard's options step counts the limit in minutes or hundredths of an hour;
    // the unit chosen there is what the function's status and its set and limit states then show.
    [Collection("EventService")]
    public class HourCounterWizardUnitTests
    {
        [Fact]
        public void TheChosenUnitReachesTheStatusAndTheSetAndLimitStates()
        {
            InstallationTests.StartedInstallation();
            var counter = new FnHourCounting001();
            Assert.Equal(MeasureUnits.Hour, counter.WarningLimit.MeasureUnit);

            counter.UpdateFunctionMeasureUnit(MeasureUnits.Minutes);

            Assert.Equal(MeasureUnits.Minutes, counter.SignalStatus.MeasureUnit);
            Assert.Equal(MeasureUnits.Minutes, counter.WorkingHourSet.MeasureUnit);
            Assert.Equal(MeasureUnits.Minutes, counter.WarningLimit.MeasureUnit);
        }
    }
}
