using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Tests.Model;
using FENTATIA.UI.Wizards.AddModule;
using Xunit;

namespace FENTATIA.Tests.UI.Wizards
{
    // The add module wizard's first step: the groups of products it offers for the networks the
    // installation has.
    [Collection("EventService")]
    public class AddModuleWizardTests
    {
        [Fact]
        public void ANetworkRestoredWithoutItsSubMasterStillLetsTheGroupsBeListed()
        {
            var installation = InstallationTests.StartedInstallation();
            var sub = (IModuleSubMasterBase)FactoryMain.GetModule(new InstanceParameter("SH2MCG24", string.Empty, installation.RootLocation));
            installation.Insert(sub, new ActivityAdditionalInfo("Network_6", NetworkFamilies.SmartDupline));
            // A project whose modules name a network with no sub-master in the file.
            installation.NetRepos.RestoreConfiguredNetwork(NetworkFamilies.SmartDupline, null, "Network_7", 0);
            try
            {
                var groups = new Step10_ViewModel().GetGroups(installation.RootLocation);

                Assert.Contains(groups, g => g.Group == ModuleGroups.Light_Switches);
            }
            finally
            {
                installation.NetRepos.DeleteNetwork(null);
                installation.Delete(sub);
            }
        }
    }
}
