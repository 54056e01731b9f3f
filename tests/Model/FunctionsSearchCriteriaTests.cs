/*
 * Checks that FunctionsSearchCriteria returns the ids of only the functions linked to a given
 * module or signal. Two identical switch modules and two predefined functions are inserted into
 * the shared installation, and each function links the first input of a different module. Each
 * query, one by module and one by signal, must return exactly one function id. At the end the
 * links are deleted first, then the functions and the modules.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The functions that consume the signals of a module, or one signal: only the functions
    /// linked to them.
    /// </summary>
    [Collection("EventService")]
    public class FunctionsSearchCriteriaTests
    {
        [Fact]
        public void FindsTheFunctionsConsumingTheModuleOrTheSignal()
        {
            var installation = InstallationTests.StartedInstallation();
            var first = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "First", installation.RootLocation));
            var second = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Second", installation.RootLocation));
            installation.Insert(first);
            installation.Insert(second);
            var firstPush = first.ProvidedSignals[SignalDirections.Input][0];
            var secondPush = second.ProvidedSignals[SignalDirections.Input][0];
            var onFirst = InstallationTests.NewFunction(installation);
            var onSecond = InstallationTests.NewFunction(installation);
            installation.Insert(onFirst.RawFunction);
            installation.Insert(onSecond.RawFunction);
            // Each function consumes a signal from a different module, so a query that ignored its
            // criterion would return both ids, not one.
            onFirst.InputsFirst.AddConsumedSignalTokenRequest(firstPush.UId, new List<Option>());
            onSecond.InputsFirst.AddConsumedSignalTokenRequest(secondPush.UId, new List<Option>());

            // ConsumesModule takes the module itself and matches any function that consumes one of
            // its signals; ConsumesSignal narrows the match to a single signal.
            Assert.Equal(new[] { onFirst.RawFunction.UId }, new FunctionsSearchCriteria { ConsumesModule = (IModule)first }.GetMatchingMemebers());
            Assert.Equal(new[] { onSecond.RawFunction.UId }, new FunctionsSearchCriteria { ConsumesSignal = secondPush }.GetMatchingMemebers());

            // The consumed-signal links are removed before the functions and modules are deleted
            // from the installation.
            FENTATIA.Model.Installation.Installation.DeleteFunctionConsumedSignals(onFirst.RawFunction);
            FENTATIA.Model.Installation.Installation.DeleteFunctionConsumedSignals(onSecond.RawFunction);
            installation.Delete(onFirst.RawFunction);
            installation.Delete(onSecond.RawFunction);
            installation.Delete(first);
            installation.Delete(second);
        }
    }
}
