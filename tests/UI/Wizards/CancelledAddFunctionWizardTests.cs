/*
 * Links the first input signal of a module to two functions. One is inserted; the other plays the
 * wizard's new function and is never inserted, and it also takes the module's second input.
 * DeleteFunctionConsumedSignals on the cancelled function removes only its own links. Its inputs
 * end up empty, the other function keeps its link, and each signal's use count drops by what the
 * cancelled function held.
 */
using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.Model.Templates;
using FENTATIA.Tests.Model;
using Xunit;
using Installation = FENTATIA.Model.Installation.Installation;

namespace FENTATIA.Tests.UI.Wizards
{
    // An add-function wizard links module signals to the new function while its steps are shown;
    // when the wizard is cancelled WizardHelper takes those links back, so the signals are free again.
    [Collection("EventService")]
    public class CancelledAddFunctionWizardTests
    {
        [Fact]
        public void CancellingTakesBackTheNewFunctionsLinksAndFreesTheSignals()
        {
            var installation = InstallationTests.StartedInstallation();
            var module = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Switch", installation.RootLocation));
            installation.Insert(module);
            var push = module.ProvidedSignals[SignalDirections.Input][0];
            var other = InstallationTests.NewFunction(installation);
            installation.Insert(other.RawFunction);
            other.InputsFirst.AddConsumedSignalTokenRequest(push.UId, new List<Option>());
            var cancelled = InstallationTests.NewFunction(installation);
            cancelled.InputsFirst.AddConsumedSignalTokenRequest(push.UId, new List<Option>());
            cancelled.InputsSecond.AddConsumedSignalTokenRequest(module.ProvidedSignals[SignalDirections.Input][1].UId, new List<Option>());
            // Both functions consume push, so it is used twice before the cancel.
            Assert.Equal(2, push.UsedTimes);

            Installation.DeleteFunctionConsumedSignals(cancelled.RawFunction);

            Assert.Equal(0, cancelled.InputsFirst.ConsumedSignalsCount());
            Assert.Equal(0, cancelled.InputsSecond.ConsumedSignalsCount());
            Assert.Equal(1, other.InputsFirst.ConsumedSignalsCount());
            // The one use left is the other function's link.
            Assert.Equal(1, push.UsedTimes);
            Assert.Equal(0, module.ProvidedSignals[SignalDirections.Input][1].UsedTimes);
            // The cancelled function was never inserted, so only the other function and the module
            // are deleted.
            installation.Delete(other.RawFunction);
            installation.Delete(module);
        }
    }
}
