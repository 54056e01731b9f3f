/*
 * Drives a TaskOld subclass through a firmware update without a controller. A dispatch proxy
 * replaces the dialog helper and answers the file dialog with an image path. The subclass raises
 * the task's own communication handler with events as the installation's connection would.
 * Notifications are made by parsing replies built with the RemoteCommandTests helpers, so they go
 * through the same reading code as received frames. The tests check each activity's state and
 * percentage as download, update and reboot notifications arrive in order, and that an upgrade
 * error or a lost connection ends in error.
 */
using System;
using System.Reflection;
using FENTATIA.IO;
using FENTATIA.IO.Errors;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Controller;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.FirmwareUpdate;
using FENTATIA.Tests.IO;
using FENTATIA.Tests.Model;
using Xunit;
using UpgradeStates = FENTATIA.IO.RemoteCommands.Notifications.Notify_ControllerUpgrade.ControllerUpgradeStates;

namespace FENTATIA.Tests.Model.Tasks
{
    /// <summary>
    /// The firmware update SxTOOL runs without the secure connection: the chosen image goes to the
    /// controller over the installation's connection, and the controller's notifications lead the
    /// task through the update to the reboot step.
    /// </summary>
    // Runs alone (the DataAccess collection): the dialog helper is the program's one.
    [Collection("DataAccess")]
    public class FirmwareUpdateTaskTests
    {
        /// <summary>
        /// The user's answer to the file dialog: an image; other dialog calls return defaults.
        /// </summary>
        public class ImageDialog : DispatchProxy
        {
            /// <summary>
            /// GetFileDialog returns the image path. Other methods returning a value type get that
            /// type's default (0, false), and void or reference-returning methods get null.
            /// </summary>
            protected override object Invoke(MethodInfo method, object[] args) =>
                method.Name == "GetFileDialog" ? "/tmp/image.bin"
                : method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }

        // The replies the installation's connection hands to the task.
        private class ControllerReplies : TaskOld
        {
            /// <summary>
            /// Calls the task's communication handler with the given state and optional command,
            /// the path a connection event takes into the task.
            /// </summary>
            public void Receive(CommunicationManagerEventArgs.States state, BaseCommand command = null) =>
                OnCommunicationChanged(this, new CommunicationManagerEventArgs { State = state, Command = command });
        }

        /// <summary>
        /// Builds a reply frame with 0 as first argument, the notification type and an executed-ok
        /// result, then lets the command read it, so T is filled exactly as from a received frame.
        /// </summary>
        private static T Notify<T>(T notify, ConfiguratorCommands type, params byte[][] body) where T : BaseCommand
        {
            var reply = RemoteCommandTests.Reply(0, type, CommandResult.CommandExecutedOk, body);
            notify.ReadReplyFrom(reply, reply.Length);
            return notify;
        }

        /// <summary>
        /// An upgrade notification carries the state as an int followed by an empty string.
        /// </summary>
        private static Notify_ControllerUpgrade Upgrade(UpgradeStates state) =>
            Notify(new Notify_ControllerUpgrade(), ConfiguratorCommands.Notify_ControllerUpgrade, RemoteCommandTests.Int((int)state), RemoteCommandTests.Str(""));

        /// <summary>
        /// The dialog helper is swapped only around Init and Start, where the image is picked.
        /// finally puts the program's helper back even if starting throws.
        /// </summary>
        private static ControllerReplies StartedUpdate()
        {
            InstallationTests.StartedInstallation();
            var dialog = ConfigurationModel.DialogHelper;
            // The proxy implements the interface from ExportDriverTaskTests that covers both
            // dialog kinds, and ImageDialog answers its calls.
            ConfigurationModel.DialogHelper = DispatchProxy.Create<ExportDriverTaskTests.IBothDialogs, ImageDialog>();
            try
            {
                var task = new ControllerReplies();
                task.Init();
                task.Start();
                return task;
            }
            finally
            {
                ConfigurationModel.DialogHelper = dialog;
            }
        }

        [Fact]
        public void TheImageGoesToTheControllerAndTheUpdateEndsAtTheReboot()
        {
            var task = StartedUpdate();
            // Right after Start the download activity is already running.
            Assert.Equal(StatesEnum.Running, task.Activities[TaskOld.ACT_Download].CurrentState);

            // The last two values, 50 and 200, give the download activity 25 percent (50 / 200).
            task.Receive(CommunicationManagerEventArgs.States.Connected, Notify(new Notify_DownloadPercentage(), ConfiguratorCommands.Notify_DownloadPercentage,
                RemoteCommandTests.UInt(1), RemoteCommandTests.UInt(50), RemoteCommandTests.UInt(200)));
            Assert.Equal(25, task.Activities[TaskOld.ACT_Download].Percentage);
            // The system-upgrade command moves the task on to the update activity.
            task.Receive(CommunicationManagerEventArgs.States.Connected, new Controller_SystemUpgrade());
            Assert.Equal(StatesEnum.Running, task.Activities[TaskOld.ACT_Update].CurrentState);
            task.Receive(CommunicationManagerEventArgs.States.Connected, Upgrade(UpgradeStates.SystemUpgrade));
            // Reboot after SystemUpgrade ends the task and fills the reboot activity to 100.
            task.Receive(CommunicationManagerEventArgs.States.Connected, Upgrade(UpgradeStates.Reboot));

            Assert.Equal(StatesEnum.Terminated, task.CurrentState);
            Assert.Equal(100, task.Activities[TaskOld.ACT_Reboot].Percentage);
        }

        [Fact]
        public void AnUpgradeErrorOrALostConnectionEndsTheUpdateInError()
        {
            var task = StartedUpdate();
            task.Receive(CommunicationManagerEventArgs.States.Connected, new Controller_SystemUpgrade());
            // A CortexError state during the update puts the update activity into an error state.
            task.Receive(CommunicationManagerEventArgs.States.Connected, Upgrade(UpgradeStates.CortexError));
            Assert.True(AbstractStateMachine.IsError(task.Activities[TaskOld.ACT_Update].CurrentState));

            task = StartedUpdate();
            // A fresh task that loses its connection while downloading fails the download
            // activity.
            task.Receive(CommunicationManagerEventArgs.States.Disconnected);
            Assert.True(AbstractStateMachine.IsError(task.Activities[TaskOld.ACT_Download].CurrentState));
            // The task state is a flag combination, so Terminated and Error are both set.
            Assert.Equal(StatesEnum.Terminated | StatesEnum.Error, task.CurrentState);
        }
    }
}
