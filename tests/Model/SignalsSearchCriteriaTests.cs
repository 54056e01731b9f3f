/*
 * Checks which signal UIds a SignalsSearchCriteria returns from GetMatchingMemebers. The first
 * test makes sure a sub-project is active, inserts two dimmer sequences and reads the criteria of
 * one sequence's start/pause input. The second test builds a criteria with only a root modality
 * and compares a switch module's input with a function's status. Each test deletes what it
 * inserted from the shared installation instance.
 */
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation.StandardCriteria;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.ObjectModel.ConfigurationSettings;
using Constants = FENTATIA.Constants;
using FENTATIA.Model.PredefinedFunctions;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The signals a function item offers to link: a dimmer sequence's start/pause input takes
    /// the status of other predefined functions, never its own (noInternal).
    /// </summary>
    [Collection("EventService")]
    public class SignalsSearchCriteriaTests
    {
        [Fact]
        public void StartInputOffersOtherFunctionsStatusButNotItsOwn()
        {
            // A loaded project has an active sub-project, whose settings the installation's document reads.
            var settings = ConfigurationSettingsModel.Instance;
            // An existing current sub-project is kept. Only when there is none is one added and
            // marked active, so the settings can resolve a current one.
            if (settings.CurrentSubProjectSettings == null)
            {
                var subProject = new SubProjectSettingsModel(1, Constants.SUBPROJECTSETTINGSMODEL);
                subProject.IsActive.Value = true;
                settings.SubProjectSettings.Add(subProject);
            }
            var installation = FENTATIA.Model.Installation.Installation.GetInstance();
            var sequence = new FnDimmerSequence001();
            var other = new FnDimmerSequence001();
            // Both functions must be in the installation for the criteria to find their signals.
            // The second sequence supplies the status that should be offered.
            installation.Insert(sequence.RawFunction);
            installation.Insert(other.RawFunction);

            // The result is compared by UId, so it holds signal identifiers rather than signal
            // objects.
            var offered = sequence.StartPauseInput.SignalsToFilter.GetMatchingMemebers();

            Assert.Contains(other.SignalStatus.UId, offered);
            Assert.DoesNotContain(sequence.SignalStatus.UId, offered);
            // Removing both functions keeps them from staying in the installation instance that
            // other tests share.
            installation.Delete(sequence.RawFunction);
            installation.Delete(other.RawFunction);
        }

        [Fact]
        public void RootModalityAloneOffersOnlyItsSignals()
        {
            var installation = InstallationTests.StartedInstallation();
            // The cast to ISignalProvider gives access to ProvidedSignals for the assert below.
            var module = (ISignalProvider)FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Switch", installation.RootLocation));
            var dpo = InstallationTests.NewFunction(installation);
            installation.Insert(module);
            installation.Insert(dpo.RawFunction);
            var criteria = new SignalsSearchCriteria();
            // With a root modality as the only criterion, In_Real_Digital alone decides the match:
            // the switch's first input passes and the function's status does not.
            criteria.AddRootModality(SignalModalities.In_Real_Digital);

            var offered = criteria.GetMatchingMemebers();

            Assert.Contains(module.ProvidedSignals[SignalDirections.Input][0].UId, offered);
            Assert.DoesNotContain(dpo.SignalStatus.UId, offered);
            installation.Delete(dpo.RawFunction);
            installation.Delete(module);
        }
    }
}
