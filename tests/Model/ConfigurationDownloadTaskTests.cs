/*
 * Tests the configuration download task by feeding it the events its connection would raise, and
 * tests two read-back helpers of the installation. ControllerReplies lets a test call the task's
 * communication handler with a connection state and a command. State builds a configuration-state
 * notification with one entry per device. StartedDownload prepares the workspace, database and
 * installation, starts a task for modules -501 and -502, and records every StateChanged event. The
 * last event carries the current step, the state and the per-module states. The GUID and revision
 * tests change the started installation and put it back in finally.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.IO;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Configuration;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.IO.RemoteCommands.Notifications.Configuration;
using StatesEnum = FENTATIA.Model.Tasks.StatesEnum;
using FENTATIA.DataAccess;
using FENTATIA.Model.Common;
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
    /// the state of every module to program, as the controller reports it, and the controller's configuration counts as this
    /// sub-project's only when it reports this sub-project's GUID. A configuration read back from the
    /// controller takes its modules' revisions from the modules found in the field.
    /// </summary>
    // Runs alone (the DataAccess collection): the download reads the workspace settings.
    [Collection("DataAccess")]
    public class ConfigurationDownloadTaskTests
    {
        // The replies the installation's connection hands to the task.
        private class ControllerReplies : TaskConfigurationDownload
        {
            /// <summary>
            /// Wraps the state and command in the event arguments the handler reads, as if the
            /// connection had raised them.
            /// </summary>
            public void Receive(CommunicationManagerEventArgs.States state, BaseCommand command = null) =>
                OnCommunicationChanged(this, new CommunicationManagerEventArgs { State = state, Command = command });
        }

        /// <summary>
        /// Every device gets route -500, which the download test later expects as the owner of the
        /// modules the controller adds.
        /// </summary>
        private static Notify_ConfigurationState State(ConfigurationStates state, params (int id, DeviceFlags flags, DeviceState state)[] devices)
        {
            var notify = new Notify_ConfigurationState { ConfigurationState = state };
            foreach (var d in devices)
            {
                notify.ProgramDeviceStates.Add(new ProgramDeviceState { DeviceId = d.id, DeviceFlag = d.flags, State = d.state, RouteIds = { -500 } });
            }
            return notify;
        }

        private static (ControllerReplies, List<DownloadStateChangedEventArgs>) StartedDownload()
        {
            // The program loads the workspace settings before any download.
            WorkSpaceFileHelper.CreateNewWorkspace(false);
            // The data layer has to point at the temporary workspace just created before the
            // settings can be loaded from it.
            DataAccessLayer.Instance.Init(WorkSpaceFileHelper.PathTempWorkGlobal);
            WorkSpace.Instance.LoadSettingsFromDb();
            InstallationTests.StartedInstallation();
            var task = new ControllerReplies();
            task.Init(null);
            var events = new List<DownloadStateChangedEventArgs>();
            // Every event is kept, because the tests check both the last one and the whole
            // sequence of steps.
            task.StateChanged += (s, e) => events.Add((DownloadStateChangedEventArgs)e);
            var parameters = new StartParameters { DownloadConfigProgramWiredModules = true, ConfigurationSavedPath = "/tmp/site.uwp", ConfigurationGuid = "guid" };
            parameters.AddModuleToProgram(-501);
            parameters.AddModuleToProgram(-502);
            // -501 is added a second time, yet the item states list it only once.
            parameters.AddModuleToProgram(-501);
            task.Start(parameters);
            return (task, events);
        }

        [Fact]
        public void TheDownloadStepsFollowTheControllersRepliesUpToRunning()
        {
            var (task, events) = StartedDownload();
            var module = DeviceFlags.IsModule | DeviceFlags.IsSmartDupline;
            var carPark = DeviceFlags.IsModule | DeviceFlags.IsCarpark;

            // A state before the controller took the file is not this download's.
            task.Receive(CommunicationManagerEventArgs.States.Connected, State(ConfigurationStates.Completed));
            // The download command's reply marks when the controller took the file; only
            // configuration states after it count.
            task.Receive(CommunicationManagerEventArgs.States.Connected, new Configuration_Download());
            task.Receive(CommunicationManagerEventArgs.States.Connected, State(ConfigurationStates.WiredConfiguration,
                (-501, module, DeviceState.ConfiguredOk), (-502, module, DeviceState.Configuring), (-503, carPark, DeviceState.WaitingCfgStart)));
            // Items follow the report's order: -501 configured gives Completed, -502 configuring
            // gives Programming, and the waiting car-park module -503 gives Waiting.
            Assert.Equal(new[] { DownloadItemState.Completed, DownloadItemState.Programming, DownloadItemState.Waiting }, events.Last().DownloadItemsState.Select(i => i.State));
            task.Receive(CommunicationManagerEventArgs.States.Connected, State(ConfigurationStates.WiredConfiguration,
                (-502, module, DeviceState.ConfiguredOk), (-503, carPark, DeviceState.Configuring), (-504, carPark, DeviceState.ConfiguredOk)));
            // -504 is configured and -503 is still configuring, so one of the two car-park modules
            // counts as programmed.
            Assert.Equal((1, 2), (events.Last().CarParkModulesProgrammed, events.Last().CarParkModulesToProgram));
            // The final Completed report marks -503 as configured with errors.
            task.Receive(CommunicationManagerEventArgs.States.Connected, State(ConfigurationStates.Completed, (-503, carPark, DeviceState.ConfiguredWithErrors)));

            Assert.Equal(new[] { DownloadSteps.GatheringMissingInfo, DownloadSteps.Downloading, DownloadSteps.Programming, DownloadSteps.Programming,
                DownloadSteps.ExtendedProgramming, DownloadSteps.Running }, events.Select(e => e.CurrentStep));
            var last = events.Last();
            Assert.Equal(StatesEnum.Terminated, last.CurrentState);
            // A module the installation does not hold has no network: it is its own owner; the
            // controller names the owner of the modules it adds.
            Assert.Equal(new[] { (-501, -501), (-502, -502), (-503, -500), (-504, -500) }, last.DownloadItemsState.Select(i => (i.UId, i.OwnerUId)));
            // Index 2 is -503, the car-park module reported with errors.
            Assert.Equal(DownloadItemState.Error, last.DownloadItemsState[2].State);
        }

        [Fact]
        public void ALostConnectionEndsTheDownloadWithTheModulesNotProgrammedInError()
        {
            var (task, events) = StartedDownload();
            task.Receive(CommunicationManagerEventArgs.States.Connected, new Configuration_Download());
            // Only -501 is reported programmed before the link drops.
            task.Receive(CommunicationManagerEventArgs.States.Connected, State(ConfigurationStates.WiredConfiguration, (-501, DeviceFlags.IsModule, DeviceState.ConfiguredOk)));

            // The disconnect ends the download at Running with state Error, and -502, never
            // reported configured, turns to Error.
            task.Receive(CommunicationManagerEventArgs.States.Disconnected);

            var last = events.Last();
            Assert.Equal((DownloadSteps.Running, StatesEnum.Error), (last.CurrentStep, last.CurrentState));
            Assert.Equal(new[] { DownloadItemState.Completed, DownloadItemState.Error }, last.DownloadItemsState.Select(i => i.State));
            // A Completed report after the disconnect brings no second Running event: the task has
            // already ended.
            task.Receive(CommunicationManagerEventArgs.States.Connected, State(ConfigurationStates.Completed));
            Assert.Single(events, e => e.CurrentStep == DownloadSteps.Running);
        }

        [Fact]
        public void TheControllerHoldsThisConfigurationOnlyWithThisSubProjectsGuid()
        {
            var installation = InstallationTests.StartedInstallation();
            var guid = FENTATIA.Model.Configurations.ConfigurationModel.Instance.CurrentSubProjectSettings.Guid.Value;
            var controllerGuid = installation.ControllerGuid;
            try
            {
                // A null controller GUID never matches.
                installation.ControllerGuid = null;
                Assert.False(installation.IsConfigurationGUIDSameAsController);
                // The same GUID still matches when upper-cased, so the comparison ignores case.
                installation.ControllerGuid = guid.ToUpperInvariant();
                Assert.True(installation.IsConfigurationGUIDSameAsController);
                // A fresh random GUID does not match.
                installation.ControllerGuid = System.Guid.NewGuid().ToString();
                Assert.False(installation.IsConfigurationGUIDSameAsController);
            }
            finally
            {
                // Restores the controller GUID, because the installation is shared with the other
                // tests.
                installation.ControllerGuid = controllerGuid;
            }
        }

        [Fact]
        public void ReadBackModulesTakeTheRevisionFoundInTheFieldBySin()
        {
            var installation = InstallationTests.StartedInstallation();
            var found = FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Found", installation.RootLocation));
            var other = FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Other", installation.RootLocation));
            // The two modules differ only in their SIN parts, so a match has to come from the SIN.
            found.SinLow = 7; found.SinMed = 8; found.SinHigh = 9;
            other.SinLow = 1; other.SinMed = 2; other.SinHigh = 3;
            installation.Insert(found);
            installation.Insert(other);
            // other's revision, read before the update, is the baseline for both checks.
            var otherRevision = (int)(other).Revision;
            var provider = installation.FieldModuleProvider;
            try
            {
                // A fresh provider holds only the field modules this test adds; the previous
                // provider is put back in finally.
                installation.FieldModuleProvider = new DefaultFieldModuleProvider();
                // The field reports found's SIN with firmware two above the baseline.
                installation.FieldModuleProvider.FieldModules.Add(new FieldModule { Sin = found.FormattedSin, FwRevision = otherRevision + 2 });

                // found takes the field revision; other, absent from the field, keeps its own.
                installation.UpdateModuleRevisionFromField();

                Assert.Equal(otherRevision + 2, (int)(found).Revision);
                Assert.Equal(otherRevision, (int)(other).Revision);
            }
            finally
            {
                installation.FieldModuleProvider = provider;
                installation.Delete(found);
                installation.Delete(other);
            }
        }

        [Fact]
        public void ReadBackPirOnNewerFirmwareShowsItsAlarmAgain()
        {
            var installation = InstallationTests.StartedInstallation();
            var pir = FactoryMain.GetModule(new InstanceParameter("BSB_PIR90_U", "Pir", installation.RootLocation));
            pir.SinLow = 4; pir.SinMed = 5; pir.SinHigh = 6;
            installation.Insert(pir);
            // The PIR's third input signal is held as alarm; only its visibility and enabled state
            // are checked.
            var alarm = pir.ProvidedSignals[SignalDirections.Input][2];
            var provider = installation.FieldModuleProvider;
            try
            {
                installation.FieldModuleProvider = new DefaultFieldModuleProvider();
                var fieldModule = new FieldModule { Sin = pir.FormattedSin, FwRevision = 2 };
                installation.FieldModuleProvider.FieldModules.Add(fieldModule);
                installation.UpdateModuleRevisionFromField();
                // With firmware revision 2 reported, the signal is hidden from the user.
                Assert.Equal(Visibilities.HiddenToTheUser, alarm.Visibility);

                // The module's firmware is updated and read back again.
                fieldModule.FwRevision = 4;
                // Reading back again with revision 4 on the same field module makes the signal
                // enabled and visible.
                installation.UpdateModuleRevisionFromField();

                Assert.True(alarm.IsEnabled);
                Assert.Equal(Visibilities.Visible, alarm.Visibility);
            }
            finally
            {
                installation.FieldModuleProvider = provider;
                // The module is removed so later tests using the installation do not see it.
                installation.Delete(pir);
            }
        }
    }
}
