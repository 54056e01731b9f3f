using System.Collections.Generic;
using System.Linq;
using System.Threading;
using StatesEnum = FENTATIA.Model.Tasks.StatesEnum;
using FENTATIA.DataAccess;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.FieldManager;
using FENTATIA.Model.Management.FieldManager.Providers;
using FENTATIA.Model.Tasks.V2;
using FENTATIA.Model.Templates;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.Tasks.V2.ConfigurationDownload;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The download task the compile-and-download window starts: each step is told to the view with
    /// the state of every module to program, and the controller's configuration counts as this
    /// sub-project's only when it reports this sub-project's GUID. A configuration read back from the
    /// controller takes its modules' revisions from the modules found in the field.
    /// </summary>
    // Runs alone (the DataAccess collection): the download reads the workspace settings.
    [Collection("DataAccess")]
    public class ConfigurationDownloadTaskTests
    {
        [Fact]
        public void ADownloadToNoControllerEndsInErrorWithEveryModuleToProgramInError()
        {
            // The program loads the workspace settings before any download.
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            WorkSpace.Instance.LoadSettingsFromDb();
            InstallationTests.StartedInstallation();
            var task = TaskFactory.GetTaskConfigurationDownload();
            task.Init(null);
            var events = new List<DownloadStateChangedEventArgs>();
            task.StateChanged += (s, e) => { lock (events) events.Add((DownloadStateChangedEventArgs)e); };
            var parameters = new StartParameters { DownloadConfigProgramWiredModules = true };
            parameters.AddModuleToProgram(-501);
            parameters.AddModuleToProgram(-502);
            parameters.AddModuleToProgram(-501);

            task.Start(parameters);

            Assert.True(SpinWait.SpinUntil(() => { lock (events) return events.Any(e => e.CurrentStep == DownloadSteps.Running); }, 10000));
            lock (events)
            {
                Assert.Equal(new[] { DownloadSteps.GatheringMissingInfo, DownloadSteps.Downloading, DownloadSteps.Running }, events.Select(e => e.CurrentStep));
                var last = events.Last();
                Assert.Equal(StatesEnum.Error, last.CurrentState);
                Assert.Equal(new[] { -501, -502 }, last.DownloadItemsState.Select(i => i.UId));
                Assert.All(last.DownloadItemsState, i => Assert.Equal(DownloadItemState.Error, i.State));
                // A module the installation does not hold has no network: it is its own owner.
                Assert.All(last.DownloadItemsState, i => Assert.Equal(i.UId, i.OwnerUId));
            }
        }

        [Fact]
        public void TheControllerHoldsThisConfigurationOnlyWithThisSubProjectsGuid()
        {
            var installation = InstallationTests.StartedInstallation();
            var guid = FENTATIA.Model.Configurations.ConfigurationModel.Instance.CurrentSubProjectSettings.Guid.Value;
            var controllerGuid = installation.ControllerGuid;
            try
            {
                installation.ControllerGuid = null;
                Assert.False(installation.IsConfigurationGUIDSameAsController);
                installation.ControllerGuid = guid.ToUpperInvariant();
                Assert.True(installation.IsConfigurationGUIDSameAsController);
                installation.ControllerGuid = System.Guid.NewGuid().ToString();
                Assert.False(installation.IsConfigurationGUIDSameAsController);
            }
            finally
            {
                installation.ControllerGuid = controllerGuid;
            }
        }

        [Fact]
        public void ReadBackModulesTakeTheRevisionFoundInTheFieldBySin()
        {
            var installation = InstallationTests.StartedInstallation();
            var found = (IModule)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Found", installation.RootLocation));
            var other = (IModule)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Other", installation.RootLocation));
            found.SinLow = 7; found.SinMed = 8; found.SinHigh = 9;
            other.SinLow = 1; other.SinMed = 2; other.SinHigh = 3;
            installation.Insert((IElement)found);
            installation.Insert((IElement)other);
            var otherRevision = (int)((IElement)other).Revision;
            var provider = installation.FieldModuleProvider;
            try
            {
                installation.FieldModuleProvider = new DefaultFieldModuleProvider();
                installation.FieldModuleProvider.FieldModules.Add(new FieldModule { Sin = found.FormattedSin, FwRevision = otherRevision + 2 });

                installation.UpdateModuleRevisionFromField();

                Assert.Equal(otherRevision + 2, (int)((IElement)found).Revision);
                Assert.Equal(otherRevision, (int)((IElement)other).Revision);
            }
            finally
            {
                installation.FieldModuleProvider = provider;
                installation.Delete((IElement)found);
                installation.Delete((IElement)other);
            }
        }
    }
}
