using System;
using System.IO;
using System.Threading;
using FENTATIA.Model.Tasks;
using Xunit;
using LoadTask = FENTATIA.Model.Tasks.ConfigurationLoad.Task;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The task factory's load of a configuration file: a file that cannot be opened ends the task
    /// in error at its Loading activity, and the views are never told to take a new configuration.
    /// </summary>
    [Collection("EventService")]
    public class ConfigurationLoadTaskTests
    {
        [Fact]
        public void AMissingFileEndsTheLoadInErrorBeforeTheViewsUpdate()
        {
            InstallationTests.StartedInstallation();
            var task = new LoadTask(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".uwp"));
            task.Init();
            task.Start();

            Assert.True(SpinWait.SpinUntil(() => task.IsInErrorOrWarning, 10000));
            Assert.True(task.Activities[LoadTask.ACT_Loading].CurrentState.IsInErrorOrWarning());
            Assert.NotEqual(StatesEnum.Completed, task.Activities[LoadTask.ACT_UpdateView].CurrentState.GetStateWithoutErrorOrWarning());
        }
    }
}
