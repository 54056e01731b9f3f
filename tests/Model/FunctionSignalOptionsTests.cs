/*
 * Checks which option objects the predefined-function wrappers attach to their signal items. Each
 * test builds the raw function by part number in the shared installation's root location, wraps it
 * in its predefined-function class, and reads the options grouped by signal mode.
 */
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
    /// output's connected output type, the group light command's set values per kind of light.
    /// </summary>
    [Collection("EventService")]
    public class FunctionSignalOptionsTests
    {
        [Fact]
        public void MathAnalogueOutputsCarryTheConnectedOutputTypeOfThePid()
        {
            var installation = InstallationTests.StartedInstallation();
            // The wrapper is built around the raw function from the factory. The function is never
            // inserted in the installation here.
            var fn = new FnMathAnalogue001((IFunction)FactoryFunction.GetFunction(new InstanceParameter("FN__MathAnalogue001", string.Empty, installation.RootLocation)));

            // Exactly one option is attached for this root mode: the PID's connected output type.
            var options = fn.OutputSignals.OptionsByRootMode[SignalModalities.Out_Real_Digital_Motor];
            var pid = Assert.IsType<OptionConnectedOutputTypePid>(Assert.Single(options));
            // The default output is both the selected value and one of the offered keys, so an
            // editor bound to it starts on a valid choice.
            Assert.Equal(AvailablesOutput.Default, pid.SelectedOption);
            Assert.Contains(AvailablesOutput.Default, pid.DicOptions.Keys);
        }

        [Fact]
        public void GroupLightCommandOffersSetValuesForDimmedConstantAndOnOffLights()
        {
            var installation = InstallationTests.StartedInstallation();
            var fn = new FnGroupLightCommand001((IFunction)FactoryFunction.GetFunction(new InstanceParameter("FN_LightGroupCommand001", string.Empty, installation.RootLocation)));

            // Each light mode (dimmed, constant and plain on/off) gets exactly one set-value
            // option of its own type.
            var modes = fn.LightFunctionList.OptionsByMode;
            Assert.IsType<OptionDimmerSetValueConsumedMode>(Assert.Single(modes[SignalModalities.Status_Fx_Predefined_Digital_Lux_Dimmer]));
            Assert.IsType<OptionConstantSetValueConsumedMode>(Assert.Single(modes[SignalModalities.Status_Fx_Predefined_Digital_Lux_Constant]));
            var light = Assert.IsType<OptionLightSetValueConsumedMode>(Assert.Single(modes[SignalModalities.Status_Fx_Predefined_Digital_Lux]));
            Assert.Equal(OptionFamilies.Signal_LightSetValue, light.OptionFamily);
        }
    }
}
