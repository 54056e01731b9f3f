using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.UI.MainPanel.DetailFunction;
using Xunit;

namespace FENTATIA.Tests.UI.MainPanel
{
    // A SmartLight's live colour temperature is its percent of the span between the two limits,
    // counted from the lower limit: TcMax 500 mired is 2000 K and TcMin 153 mired is 6536 K.
    public class DetailFunctionHelperTests
    {
        [Fact]
        public void PercentIsCountedFromTheLowerLimit()
        {
            var d = new DynamicSettingsSmartLight { TcMin = 153, TcMax = 500 };

            Assert.Equal("50% [4268°K]", DetailFunctionHelper.GetTcLiveValue(50, d));
            Assert.Equal("30% [3361°K]", DetailFunctionHelper.GetTcLiveValue(30, d));
        }
    }
}
