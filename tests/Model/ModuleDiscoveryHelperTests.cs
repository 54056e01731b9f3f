using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.V2.ModuleDiscovery.Models;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>A discovered sub-master is added to the installation on a network of its family.</summary>
    [Collection("EventService")]
    public class ModuleDiscoveryHelperTests
    {
        [Fact]
        public void DiscoveredSimpleDuplineSubMasterIsInsertedOnASimpleDuplineNetwork()
        {
            var installation = InstallationTests.StartedInstallation();
            var discovered = new DiscoveredSubMasterModel { PartNumber = "SH2DUG24" };

            var added = ModuleDiscoveryHelper.InsertSubmasterInInstallation(discovered, "Bus 1", installation.RootLocation);

            Assert.IsAssignableFrom<IModuleSubMaster>(added);
            Assert.Equal(NetworkFamilies.SimpleDupline, added.NetFamily);
            // The files and exports write the network by its name.
            Assert.Equal("SimpleDupline", added.NetFamily.ToString());
            Assert.Same(added, installation[added.UId]);
            Assert.Equal("Bus 1", added.Name);
            installation.Delete(added);
        }
    }
}
