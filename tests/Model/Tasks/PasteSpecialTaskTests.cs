using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.PasteSpecial;
using FENTATIA.Model.Templates;
using Xunit;
using PasteTask = FENTATIA.Model.Tasks.PasteSpecial.Task;

namespace FENTATIA.Tests.Model.Tasks
{
    /// <summary>
    /// The paste-special task the location paste runs: the user is asked what to paste along, and
    /// cancelling that dialog pastes nothing.
    /// </summary>
    // Runs alone (the DataAccess collection): the dialog helper is the program's one.
    [Collection("DataAccess")]
    public class PasteSpecialTaskTests
    {
        /// <summary>
        /// The user cancels the paste options dialog; other dialog calls return defaults.
        /// </summary>
        public class CancelDialog : DispatchProxy
        {
            protected override object Invoke(MethodInfo method, object[] args) =>
                method.ReturnType.IsValueType && method.ReturnType != typeof(void) ? Activator.CreateInstance(method.ReturnType) : null;
        }

        [Fact]
        public void CancellingThePasteOptionsOfAnotherPastePastesNothing()
        {
            var installation = InstallationTests.StartedInstallation();
            var room = (ILocation)FactoryMain.GetElement(new LocationInstanceParameter("LC__LOC000", "Pasted room", installation.RootLocation));
            installation.RootLocation.AddLeafLocation(room);
            installation.Insert(room);
            Func<int> copies = () => installation.AllLocations.Count(l => l.Name.StartsWith("Pasted room") && l.UId != room.UId);
            var task = new PasteTask();
            task.Init();
            var dialog = ConfigurationModel.DialogHelper;
            ConfigurationModel.DialogHelper = DispatchProxy.Create<ExportDriverTaskTests.IBothDialogs, CancelDialog>();
            try
            {
                // A first paste, the options already chosen.
                task.Start(new PasteSpecialParameters { Source = room, DestinationLocation = installation.RootLocation, PasteInvokeCounter = 1, IsAlreadyAskedToTheUser = true });
                Assert.True(SpinWait.SpinUntil(() => task.Activities[PasteTask.ACT_PasteModulesFunctionLinks].CurrentState == StatesEnum.Terminated, 5000));
                Assert.Equal(1, copies());

                // The next paste on the same task: the user cancels the options dialog.
                task.Start(new PasteSpecialParameters { Source = room, DestinationLocation = installation.RootLocation, PasteInvokeCounter = 2 });

                Assert.False(SpinWait.SpinUntil(() => copies() > 1, 2000));
            }
            finally
            {
                ConfigurationModel.DialogHelper = dialog;
                foreach (var copy in installation.AllLocations.Where(l => l.Name.StartsWith("Pasted room")).ToList())
                    FENTATIA.Model.Helpers.CopyPasteHelper.DeleteLocation(copy);
            }
        }
    }
}
