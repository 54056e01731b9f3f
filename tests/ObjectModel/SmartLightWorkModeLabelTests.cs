using FENTATIA.ObjectModel.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using Xunit;
using WorkModeKeys = FENTATIA.Localization.Keys.Function.Light.SmartLight.WorkModes;

namespace FENTATIA.Tests.ObjectModel
{
    /// <summary>
    /// The smart light wizard titles its work-mode step with the mode's label, looked up by the mode's
    /// name: each mode the work-mode selection offers takes the text of its own key.
    /// </summary>
    public class SmartLightWorkModeLabelTests
    {
        [Fact]
        public void EachSelectableModeTakesTheTextOfItsKey()
        {
            Assert.Equal(WorkModeKeys.DimmerDali8.Localize(), SmartLightWorkModes.Dimmer_Dali8.Localize());
            Assert.Equal(WorkModeKeys.DimmerDali.Localize(), SmartLightWorkModes.Dimmer_Dali.Localize());
            Assert.Equal(WorkModeKeys.Dimmer10V.Localize(), SmartLightWorkModes.Dimmer_10V.Localize());
            Assert.Equal(WorkModeKeys.DimmerWithColourDali8.Localize(), SmartLightWorkModes.DimmerWithColour_Dali8.Localize());
            Assert.Equal(WorkModeKeys.BasicDimmerDupline.Localize(), SmartLightWorkModes.BasicDimmer_Dupline.Localize());
            Assert.Equal(WorkModeKeys.OnOffRelay.Localize(), SmartLightWorkModes.OnOff_Relay.Localize());
        }
    }
}
