/*
 * Checks that a two-range option built with first values 1 and 5 sends both halves back to those
 * values on Reset.
 */
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// Module and signal options: Reset gives back the first values.
    /// </summary>
    public class ModuleOptionsTests
    {
        [Fact]
        public void TwoRangeValuedResetRestoresTheFirstTimes()
        {
            var times = new OptionTwoRangeValued<double>(1, 5, OptionFamilies.Signal_LongTwoClickActivation, null);
            times.One.CurrentValue = 3;
            times.Two.CurrentValue = 8;

            // Reset restores each half on its own, so One goes from 3 back to 1 and Two from 8
            // back to 5.
            times.Reset();

            Assert.Equal(1d, times.One.CurrentValue);
            Assert.Equal(5d, times.Two.CurrentValue);
        }
    }
}
