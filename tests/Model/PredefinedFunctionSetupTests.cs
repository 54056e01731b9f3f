using FENTATIA.Model.LiveCommands;
using FENTATIA.Model.PredefinedFunctions;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// What a predefined function sets up: the live command found under a key is the one it sends.
    /// </summary>
    [Collection("EventService")]
    public class PredefinedFunctionSetupTests
    {
        [Fact]
        public void TemperatureSystemEnableAndDisableKeysSendTheirOwnCommand()
        {
            InstallationTests.StartedInstallation();
            var cool = new FnTemperatureSystemCool001().RawFunction.AvailableLiveCommands;
            var heat = new FnTemperatureSystemHeat002().RawFunction.AvailableLiveCommands;

            Assert.Equal(Commands.Enable, cool[Commands.Enable].Command);
            Assert.Equal(Commands.Disable, cool[Commands.Disable].Command);
            Assert.Equal(Commands.Enable, heat[Commands.Enable].Command);
            Assert.Equal(Commands.Disable, heat[Commands.Disable].Command);
        }
    }
}
