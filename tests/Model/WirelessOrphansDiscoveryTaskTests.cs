using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks.WirelessOrphansDiscovery;
using FENTATIA.Model.Templates;
using Xunit;
using OrphansTask = FENTATIA.Model.Tasks.WirelessOrphansDiscovery.Task;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// Pairing a planned module with a wireless orphan: the orphans of its part number under the
    /// one submaster that owns its network are offered; binding gives the module the orphan's SIN
    /// and takes the orphan off the offer.
    /// </summary>
    [Collection("EventService")]
    public class WirelessOrphansDiscoveryTaskTests
    {
        [Fact]
        public void AnOrphanOfTheSamePartNumberIsOfferedOnceAndGivesItsSin()
        {
            var installation = InstallationTests.StartedInstallation();
            var module = FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Orphan", installation.RootLocation));
            installation.Insert(module);
            try
            {
                var task = new OrphansTask();
                var submaster = new DiscoveredSubmaster { OwnedNetwork = module.GetNetworkEnum(), Id = -1000 };
                var orphan = new DiscoveredModule(submaster) { PartNumber = "B4X_LS4_U", SinL = 7, SinM = 8, SinH = 9, Id = -1001 };
                submaster.Modules.Add(new DiscoveredModule(submaster) { PartNumber = "OTHER", SinL = 1, SinM = 2, SinH = 3, Id = -1002 });
                submaster.Modules.Add(orphan);
                task.SubMasters.Add(submaster);

                Assert.Equal(new Discovered[] { orphan }, task.GetCandidatesFor(module));

                task.BindDiscovered(orphan, module);

                Assert.Same(module, orphan.BoundElement);
                Assert.Equal(new byte[] { 7, 8, 9 }, new[] { module.SinLow, module.SinMed, module.SinHigh });
                Assert.Empty(task.GetCandidatesFor(module));
            }
            finally
            {
                installation.Delete(module);
            }
        }
    }
}
