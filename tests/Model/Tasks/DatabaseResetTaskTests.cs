using System.Reflection;
using FENTATIA.IO;
using FENTATIA.IO.Errors;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Report;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Tasks;
using FENTATIA.Tests.IO;
using Xunit;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.Tests.Model.Tasks
{
    /// <summary>
    /// SxTOOL's erase event database: once confirmed, the task sends the delete of the table and ends on the
    /// controller's reply to it, telling the user and freeing the commands.
    /// </summary>
    // Runs alone (the DataAccess collection): it swaps the program's dialogs.
    [Collection("DataAccess")]
    public class DatabaseResetTaskTests
    {
        /// <summary>The user answers yes; the last message shown is kept.</summary>
        public class Answers : DispatchProxy
        {
            public static string Shown;

            protected override object Invoke(MethodInfo method, object[] args)
            {
                Shown = (string)args[0];
                return method.ReturnType == typeof(bool?) ? true : null;
            }
        }

        // The replies the installation's connection hands to the task.
        private class ResetTask : FENTATIA.Model.Tasks.DatabaseReset.Task
        {
            public ResetTask() : base(ReportTables.Events) { }

            public void Receive(BaseCommand reply) =>
                OnCommunicationChanged(this, new CommunicationManagerEventArgs { State = CommunicationManagerEventArgs.States.Connected, Command = reply });
        }

        [Fact]
        public void TheEraseEndsOnTheReplyToItsDelete()
        {
            var installation = InstallationTests.StartedInstallation();
            var dialog = ConfigurationModel.DialogHelper;
            ConfigurationModel.DialogHelper = DispatchProxy.Create<ExportDriverTaskTests.IBothDialogs, Answers>();
            try
            {
                var task = new ResetTask();
                task.Init(null);
                task.Start();
                Assert.True(installation.IsTaskInProgress);

                var delete = (Report_ExecuteAction)CommunicationManagerFactory.GetCommand_ReportReset(ReportTables.Events);
                var reply = RemoteCommandTests.Reply(delete.CommandCounter, ConfiguratorCommands.Report_ExecuteAction, CommandResult.CommandExecutedOk);
                delete.ReadReplyFrom(reply, reply.Length);
                task.Receive(delete);

                Assert.Equal(StatesEnum.Terminated, task.CurrentState);
                Assert.False(installation.IsTaskInProgress);
                Assert.Equal((string)Keys.Controller.UserMessages.ActionResults.Database.HasBeenReset, Answers.Shown);
            }
            finally
            {
                ConfigurationModel.DialogHelper = dialog;
            }
        }
    }
}
