/*
 * Checks how the configuration model hands out and frees sub-projects against the workspace's
 * global project bits. Each test builds a fresh temporary workspace, points the data access layer
 * at it and loads its settings, in that order, before touching the shared singletons. The project
 * bits are saved first and put back in a finally block, and the changed flag is cleared there too,
 * so later tests in the same collection start from the same state.
 */
using FENTATIA.DataAccess;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.WorkSpace;
using FENTATIA.ObjectModel.Settings;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The add-configuration commands (SxTOOL's ribbon, the configurations manager) take the first sub-project
    /// not in use, up to ten, and the project then needs saving; the manager's rows keep each sub-project's
    /// controller addresses, and its remove command frees a sub-project but never the first.
    /// </summary>
    [Collection("DataAccess")]
    public class ConfigurationSubProjectTests
    {
        /// <summary>
        /// The asserts trace the allocation. With P03 set, the first two adds return 2 and then 4,
        /// so 3 already counts as taken. Adds 5 to 10 then come back in order. After ten, no slot
        /// is left: the maximum check is false, a further add returns null and 11 is never
        /// available.
        /// </summary>
        [Fact]
        public void AddNewSubProjectTakesTheFirstFreeOneUpToTen()
        {
            // WorkSpace and ConfigurationModel are process-wide instances, which is why the class
            // sits in the DataAccess collection: xUnit runs tests of one collection one after
            // another.
            var workSpace = WorkSpace.Instance;
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            Assert.True(workSpace.LoadSettingsFromDb());
            var global = workSpace.GetGlobalSettings();
            var bits = global.ProjectBits;
            var configuration = ConfigurationModel.Instance;
            try
            {
                global.ProjectBits = DataEnum.PrjEnBit.P03;
                // Clearing the flag first means the NeedToBeSaved check below can only pass
                // because the add itself marked the project as changed.
                configuration.SetIsChanged(false);

                Assert.Equal(2, configuration.AddNewSubProject());
                Assert.True(configuration.GetIfSubconfigurationIsAvailable(2));
                Assert.True(configuration.NeedToBeSaved());
                Assert.Equal(4, configuration.AddNewSubProject());
                for (int subProject = 5; subProject <= 10; subProject++)
                {
                    Assert.Equal(subProject, configuration.AddNewSubProject());
                }
                Assert.False(configuration.GetIfMaxAvailableConfiguration());
                Assert.Null(configuration.AddNewSubProject());
                Assert.False(configuration.GetIfSubconfigurationIsAvailable(11));
            }
            finally
            {
                // Puts back the bits read before the try, so other tests see the workspace's own
                // project bits even if an assert fails.
                global.ProjectBits = bits;
                configuration.SetIsChanged(false);
            }
        }

        [Fact]
        public void ConfigurationsManagerKeepsASubProjectsAddressesAndRemovesOnlyTheSecondOnwards()
        {
            var workSpace = WorkSpace.Instance;
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            Assert.True(workSpace.LoadSettingsFromDb());
            var global = workSpace.GetGlobalSettings();
            var bits = global.ProjectBits;
            var configuration = ConfigurationModel.Instance;
            try
            {
                // With every bit cleared the first add still returns 2, never 1: sub-project 1 is
                // not handed out by this path.
                global.ProjectBits = 0;
                Assert.Equal(2, configuration.AddNewSubProject());
                // The argument order is MAC, WAN IP, LAN IP and project name, which the next
                // assert reads back from the same sub-project's settings in that order.
                configuration.UpdateSubProjectInfos(2, "00:11:22:33:44:55", "10.0.0.2", "192.168.1.2", "Plant B");
                var settings = configuration.GetSubProjectByIndex(2);
                Assert.Equal(new[] { "00:11:22:33:44:55", "10.0.0.2", "192.168.1.2", "Plant B" },
                    new[] { settings.MacAddress.Value, settings.WanIpAddress.Value, settings.LanIpAddress.Value, settings.CurrentProjectName.Value });

                // Removal refuses sub-project 1 and refuses 3, which is not in use. It succeeds
                // once for 2. A second removal of 2 fails, and the next add reuses the freed 2.
                Assert.False(configuration.RemoveSubProject(1));
                Assert.False(configuration.RemoveSubProject(3));
                Assert.True(configuration.RemoveSubProject(2));
                Assert.False(configuration.GetIfSubconfigurationIsAvailable(2));
                Assert.False(configuration.RemoveSubProject(2));
                Assert.Equal(2, configuration.AddNewSubProject());
            }
            finally
            {
                global.ProjectBits = bits;
                configuration.SetIsChanged(false);
            }
        }
    }
}
