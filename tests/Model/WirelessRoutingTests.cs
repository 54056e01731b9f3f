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
    }
}
