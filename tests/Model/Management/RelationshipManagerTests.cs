/*
 * The first test inserts a predefined dimmer sequence function into the installation singleton and
 * names a link on its status signal. It then lets the manager update and reads the relationships
 * back. The second test adds one user relationship and one system relationship directly, then
 * deletes both. Both tests call Init on the singleton manager first, and GetInstallation makes
 * sure an active sub-project exists before the installation is used.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Management.Relationships;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.ConfigurationSettings;
using Xunit;
using Constants = FENTATIA.Constants;

namespace FENTATIA.Tests.Model.Management
{
    /// <summary>
    /// The database window's relationships: the names the signals use are system relationships, a
    /// save links signals by name (kept on the signal) and deletes only the user's relationships.
    /// </summary>
    [Collection("EventService")]
    public class RelationshipManagerTests
    {
        private static FENTATIA.Model.Installation.Installation GetInstallation()
        {
            // A loaded project has an active sub-project, whose settings the installation's document reads.
            var settings = ConfigurationSettingsModel.Instance;
            // A sub-project is added only when none is current, so repeated calls don't stack
            // them.
            if (settings.CurrentSubProjectSettings == null)
            {
                var subProject = new SubProjectSettingsModel(1, Constants.SUBPROJECTSETTINGSMODEL);
                subProject.IsActive.Value = true;
                settings.SubProjectSettings.Add(subProject);
            }
            return FENTATIA.Model.Installation.Installation.GetInstance();
        }

        [Fact]
        public void LinkedSignalsGiveTheSystemRelationships()
        {
            var installation = GetInstallation();
            var function = new FnDimmerSequence001();
            installation.Insert(function.RawFunction);
            var rm = RelationshipManager.Instance;
            rm.Init();

            // Signals are keyed by UId and the name is written onto the signal itself. Update runs
            // twice, and the result still holds exactly one Flow relationship, marked as a system
            // one.
            rm.UpdateSignals(new Dictionary<int, string> { { function.SignalStatus.UId, "Flow" } });
            rm.Update();
            rm.Update();
            var response = rm.GetRelationships();

            Assert.Equal("Flow", function.SignalStatus.Relationship);
            Assert.Equal("Flow", response.SignalsWithRelationship[function.SignalStatus.UId]);
            var flow = Assert.Single(response.RelationshipList, r => r.RelationshipName == "Flow");
            Assert.False(flow.IsUserDefine);
            installation.Delete(function.RawFunction);
        }

        [Fact]
        public void DeleteKeepsSystemRelationshipsAndEditsAreKept()
        {
            var rm = RelationshipManager.Instance;
            rm.Init();
            rm.Add(new List<Relationship>
            {
                new Relationship("Power") { IsUserDefine = true },
                new Relationship("Energy") { IsUserDefine = false },
            });

            // The list returns the manager's own objects, so a label set on one is seen by the
            // next call.
            rm.GetRelationships().RelationshipList.Single(r => r.RelationshipName == "Power").Label = "kW";
            Assert.Equal("kW", rm.GetRelationships().RelationshipList.Single(r => r.RelationshipName == "Power").Label);

            // Both names are asked for, but only the user-defined Power is deleted. Energy, marked
            // as a system relationship, remains.
            rm.Delete(new List<string> { "Power", "Energy" });
            Assert.Equal(new[] { "Energy" }, rm.GetRelationships().RelationshipList.Select(r => r.RelationshipName));
        }
    }
}
