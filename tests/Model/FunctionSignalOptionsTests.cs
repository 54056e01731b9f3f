using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Templates;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// Predefined functions give their signal items the options the option editors bind: the PID
    /// output's connected output type.
    /// </summary>
    [Collection("EventService")]
    public class FunctionSignalOptionsTests
    {
        [Fact]
        public void MathAnalogueOutputsCarryTheConnectedOutputTypeOfThePid()
        {
            var installation = InstallationTests.StartedInstallation();
            var fn = new FnMathAnalogue001((IFunction)FactoryFunction.GetFunction(new InstanceParameter("FN__MathAnalogue001", string.Empty, installation.RootLocation)));

            var options = fn.OutputSignals.OptionsByRootMode[SignalModalities.Out_Real_Digital_Motor];
            var pid = Assert.IsType<OptionConnectedOutputTypePid>(Assert.Single(options));
            Assert.Equal(AvailablesOutput.Default, pid.SelectedOption);
            Assert.Contains(AvailablesOutput.Default, pid.DicOptions.Keys);
        }
    }
}
