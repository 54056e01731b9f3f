/*
 * Each test asks the singleton helper for the option set of one function step with two flags and
 * checks the returned keys by count, first key and membership. The second argument is the memory
 * flag and the third is the colour flag. The second test also counts the automation entries for
 * all steps.
 */
using System.Linq;
using FENTATIA.Model.Helpers;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The choices a smart light (DALI) step offers: a sequence step its own options, memorization
    /// only with memory; the other steps the action options, the auto colour ones only with colour.
    /// </summary>
    public class LightDaliHelperTests
    {
        /// <summary>
        /// GetInstance is called on every use. Nothing here changes the helper, so both tests can
        /// share it.
        /// </summary>
        private static LightDaliHelper Helper => LightDaliHelper.GetInstance();

        [Fact]
        public void SequenceStepOffersTheSequenceOptionsAndMemorizationOnlyWithMemory()
        {
            // Memory on and colour off, then the reverse on the next line. Turning colour on does
            // not bring Memorization back without memory.
            var withMemory = Helper.GetAvailableOptionSet(LightDaliHelper.FunctionStep.Sequence, true, false).Keys.ToList();
            var withoutMemory = Helper.GetAvailableOptionSet(LightDaliHelper.FunctionStep.Sequence, false, true).Keys.ToList();

            // Seven keys with memory, and CurvePropagation comes first, so the sequence set keeps
            // its own order. None of the action options, such as Option1_ToggleOff, appear in it.
            Assert.Equal(7, withMemory.Count);
            Assert.Equal(SmartLightOptionSet.CurvePropagation, withMemory.First());
            Assert.Contains(SmartLightOptionSet.Memorization, withMemory);
            Assert.DoesNotContain(SmartLightOptionSet.Memorization, withoutMemory);
            Assert.DoesNotContain(SmartLightOptionSet.Option1_ToggleOff, withMemory);
        }

        [Fact]
        public void OtherStepsOfferTheActionOptionsAndAutoColourOnlyWithColour()
        {
            // The two calls differ in step and in both flags. The assertions only show that ten
            // keys come back with colour, six without, and that Option7_ToggleAutoColourMode is
            // one of the keys that drop out.
            var withColour = Helper.GetAvailableOptionSet(LightDaliHelper.FunctionStep.Scene, false, true).Keys.ToList();
            var withoutColour = Helper.GetAvailableOptionSet(LightDaliHelper.FunctionStep.TimerScene, true, false).Keys.ToList();

            Assert.Equal(10, withColour.Count);
            Assert.Equal(6, withoutColour.Count);
            Assert.DoesNotContain(SmartLightOptionSet.Option7_ToggleAutoColourMode, withoutColour);
            Assert.DoesNotContain(SmartLightOptionSet.CurvePropagation, withColour);
            // ALL covers every step and yields eleven automation entries.
            Assert.Equal(11, Helper.GetEnableAutomation(LightDaliHelper.FunctionStep.ALL).Count);
        }
    }
}
