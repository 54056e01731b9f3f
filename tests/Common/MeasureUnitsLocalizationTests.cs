using FENTATIA.Common;
using FENTATIA.Extensions;
using Xunit;

namespace FENTATIA.Tests.Common
{
    /// <summary>
    /// A unit whose value has several names (aliases) is localized by the name the key table holds,
    /// whichever of them the value's ToString gives.
    /// </summary>
    public class MeasureUnitsLocalizationTests
    {
        [Fact]
        public void AnAliasedUnitTakesTheTextOfItsKey()
        {
            Assert.Equal(FENTATIA.Localization.OldKeys.MeasureUnits.Hour.Localize(), MeasureUnits.Hour.Localize());
            Assert.Equal(FENTATIA.Localization.OldKeys.MeasureUnits.Seconds.Localize(), MeasureUnits.TIME_S.Localize());
            Assert.Equal(FENTATIA.Localization.OldKeys.MeasureUnits.KW.Localize(), MeasureUnits.Kilowatt.Localize());
        }
    }
}
