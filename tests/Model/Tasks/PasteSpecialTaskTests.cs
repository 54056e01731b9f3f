using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using FENTATIA.Model.Configurations;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Tasks;
using FENTATIA.Model.Tasks.PasteSpecial;
using FENTATIA.Model.Templates;
using Xunit;
using FunctionItemSignal = FENTATIA.Model.Core.Functions.FunctionItemSignal;
using PasteTask = FENTATIA.Model.Tasks.PasteSpecial.Task;

namespace FENTATIA.Tests.Model.Tasks
{
    /// <summary>
    /// The paste-special task the location paste runs: the user is asked what to paste along, and
    /// cancelling that dialog pastes nothing; a pasted function links the pasted modules' signals,
    /// or the source's own where a module was not pasted.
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
                    CopyPasteHelper.DeleteLocation(copy);
            }
        }

        [Fact]
        public void AFunctionPastedWithItsLinksConsumesOnlySignalsOfTheInstallation()
        {
            var installation = InstallationTests.StartedInstallation();
            var room = (ILocation)FactoryMain.GetElement(new LocationInstanceParameter("LC__LOC000", "Linked room", installation.RootLocation));
            installation.RootLocation.AddLeafLocation(room);
            installation.Insert(room);
            var module = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Linked switch", room));
            var dpo = new FnDpo001((IFunction)FactoryFunction.GetFunction(new InstanceParameter("FN__Dpo001", string.Empty, room)));
            installation.Insert(module);
            installation.Insert(dpo.RawFunction);
            dpo.InputsFirst.AddConsumedSignalTokenRequest(module.ProvidedSignals[SignalDirections.Input][0].UId, new List<Option>());
            var task = new PasteTask();
            task.Init();
            try
            {
                task.Start(new PasteSpecialParameters { Source = room, DestinationLocation = installation.RootLocation, PasteInvokeCounter = 1, IsAlreadyAskedToTheUser = true,
                    IsPasteModules = true, IsPasteFuntions = true, IsPasteModulesFunctionLinks = true });
                Assert.True(SpinWait.SpinUntil(() => task.Activities[PasteTask.ACT_PasteModulesFunctionLinks].CurrentState == StatesEnum.Terminated, 5000));

                // The switch is on no network, so it is not pasted: the copy keeps the switch's own input.
                var copy = installation.AllFunctions.Single(f => f.UId != dpo.RawFunction.UId && f.CurrentLocation?.Name?.StartsWith("Linked room") == true);
                var consumed = ((FunctionItemSignal)copy.FunctionItems["InputsFirst"]).ConsumedSignals().ToList();
                Assert.NotEmpty(consumed);
                Assert.All(consumed, c => Assert.NotNull(installation[c.SignalId]));
            }
            finally
            {
                foreach (var l in installation.AllLocations.Where(l => l.Name.StartsWith("Linked room")).ToList())
                    CopyPasteHelper.DeleteLocation(l);
            }
        }
    }
}
