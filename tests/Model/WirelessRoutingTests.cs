using FENTATIA.Model.Compile.Modules.Widup.WidupItems;
using FENTATIA.Model.Extensions;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The wireless modules other modules can be routed through: those the compile gives a router
    /// flag (mains-powered relays, dimmers, meters, inputs and the repeater), not the battery ones.
    /// </summary>
    public class WirelessRoutingTests
    {
        [Fact]
        public void OnlyRouterModulesAreRoutable()
        {
            Assert.True("SBP2WREP230".IsWirelessModuleRoutable());
            Assert.True("SHJWRE10AE230".IsWirelessModuleRoutable());
            Assert.False("SBPSMWBAT".IsWirelessModuleRoutable());
            Assert.False("SHDWWISEN".IsWirelessModuleRoutable());
        }

        [Fact]
        public void DimmerKeepsItsFreeStoredGroupAndASecondDimmerWithThatGroupGetsAnother()
        {
            var groups = new MapWidupGroupDimmer();
            Assert.Equal(7, groups.AddToGroupOrAssign(7, 10));
            Assert.NotEqual(7, groups.AddToGroupOrAssign(7, 11));
        }
    }
}
