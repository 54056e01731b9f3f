using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.Model.Templates;
using Xunit;

namespace FENTATIA.Tests.Model
{
    // The wizards' signal status steps refresh which functions consume each signal and list them.
    [Collection("EventService")]
    public class FunctionSignalUseTests
    {
        [Fact]
        public void ConsumersAreTheInstalledFunctionsLinkedAtTheLastRefresh()
        {
            var installation = InstallationTests.StartedInstallation();
            var module = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Switch", installation.RootLocation));
            installation.Insert(module);
            var push = module.ProvidedSignals[SignalDirections.Input][0];
            var second = module.ProvidedSignals[SignalDirections.Input][1];
            var dpo = InstallationTests.NewFunction(installation);
            installation.Insert(dpo.RawFunction);
            var link = dpo.InputsFirst.AddConsumedSignalTokenRequest(push.UId, new List<Option>());
            // A function still in its add wizard is linked but not installed yet.
            var unsaved = InstallationTests.NewFunction(installation);
            unsaved.InputsFirst.AddConsumedSignalTokenRequest(push.UId, new List<Option>());

            installation.UpdateSignalUsedInFx();

            Assert.Equal(new[] { dpo.RawFunction }, FunctionSignalUseHelper.GetFunctionThatConsumeSignal(push));
            Assert.Empty(FunctionSignalUseHelper.GetFunctionThatConsumeSignal(second));
            Assert.False(FunctionSignalUseHelper.GetIfAFunctionStandardConsumeSignal(push));

            // A database function is a standard one: a signal it records counts as consumed by it.
            var database = new FnDatabase001((IFunction)FactoryFunction.GetFunction(new InstanceParameter("FN__Database001", string.Empty, installation.RootLocation)));
            installation.Insert(database.RawFunction);
            database.DataHistory.AddConsumedSignalTokenRequest(second.UId, new List<Option>());
            installation.UpdateSignalUsedInFx();
            Assert.True(FunctionSignalUseHelper.GetIfAFunctionStandardConsumeSignal(second));

            dpo.InputsFirst.RemoveConsumedSignalTokenRequest(link.SignalId, link.Ordinal);
            FunctionSignalUseHelper.UpdateSerializzationDictionary();

            Assert.Empty(FunctionSignalUseHelper.GetFunctionThatConsumeSignal(push));
            // Unlinked with no ordinal, as the finder dialog does for a signal taken out, it goes wherever it stands.
            unsaved.InputsFirst.RemoveConsumedSignal(push);
            Assert.Equal(0, unsaved.InputsFirst.ConsumedSignalsCount());
            FENTATIA.Model.Installation.Installation.DeleteFunctionConsumedSignals(unsaved.RawFunction);
            FENTATIA.Model.Installation.Installation.DeleteFunctionConsumedSignals(database.RawFunction);
            installation.Delete(database.RawFunction);
            installation.Delete(dpo.RawFunction);
            installation.Delete(module);
        }
    }
}
