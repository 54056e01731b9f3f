/*
 * Exercises the add/edit location model. Its parent is the node it was opened on, or the
 * installation root when that is null, and its Family and Name pass through to the new location.
 * Under a circuit the family is fixed to Schedule and locked. The families offered leave out None
 * and the installation root unless the root itself is being edited, and they come sorted by
 * display text.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Common;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using FENTATIA.Tests.Model;
using FENTATIA.UI.Wizards.AddLocation;
using Xunit;

namespace FENTATIA.Tests.UI.Wizards
{
    // The add/edit location wizard's model: the new location it makes under the selected node, and
    // the families its combo offers for that node (a circuit takes only schedules; the root's family
    // is offered only when the root itself is edited).
    [Collection("EventService")]
    public class AddLocationViewModelTests
    {
        /// <summary>
        /// Makes a location of the given family under parent; ordinary locations use the default
        /// part number, while the root is given its own.
        /// </summary>
        private static ILocation NewLocation(ILocation parent, ElementFamilies family, string partNumber = "LC__LOC000") =>
            (ILocation)FactoryMain.GetElement(new LocationInstanceParameter(partNumber, "Loc", parent) { Family = family });

        /// <summary>
        /// Reads LocationsList while the shared context's last selected location points at the
        /// given node, and puts the previous value back in finally, even if the read throws, so
        /// other tests see the context unchanged.
        /// </summary>
        private static Dictionary<ElementFamilies, string> OfferedUnder(ILocation selected, AddLocationViewModel model)
        {
            var context = ContextHelper.GetInstance();
            var before = context.LastSelectedLocation;
            context.LastSelectedLocation = selected;
            try { return model.LocationsList; }
            finally { context.LastSelectedLocation = before; }
        }

        [Fact]
        public void AddingMakesANewLocationUnderTheSelectedNodeOrTheRoot()
        {
            var installation = InstallationTests.StartedInstallation();
            var floor = NewLocation(installation.RootLocation, ElementFamilies.Location__Floor);

            var underFloor = new AddLocationViewModel(floor);
            // A null parent makes the model fall back to the installation root.
            var underNothing = new AddLocationViewModel(null);
            underFloor.Family = ElementFamilies.Location__Room;
            underFloor.Name = "Kitchen 1";

            Assert.Same(floor, underFloor.ParentLocation);
            Assert.Same(installation.RootLocation, underNothing.ParentLocation);
            Assert.Equal(ElementFamilies.Location__Room, underFloor.CurrentLocation.Family);
            Assert.Equal("Kitchen 1", underFloor.CurrentLocation.Name);
            // The family can still be changed here, unlike under the circuit below.
            Assert.True(underFloor.IsChangedLocationEnabled);
        }

        [Fact]
        public void ACircuitTakesOnlyASchedule()
        {
            var installation = InstallationTests.StartedInstallation();
            var circuit = NewLocation(installation.RootLocation, ElementFamilies.Circuit);

            var model = new AddLocationViewModel(circuit);

            Assert.Equal(ElementFamilies.Schedule, model.Family);
            Assert.False(model.IsChangedLocationEnabled);
            // Schedule is the only key offered for a circuit.
            Assert.Equal(new[] { ElementFamilies.Schedule }, OfferedUnder(circuit, model).Keys);
        }

        [Fact]
        public void OnlyEditingTheRootOffersTheRootsFamily()
        {
            var installation = InstallationTests.StartedInstallation();
            var room = NewLocation(installation.RootLocation, ElementFamilies.Location__Room);
            var root = NewLocation(null, ElementFamilies.Location__InstallationRoot, "LC__LOCR00");

            var adding = OfferedUnder(room, new AddLocationViewModel(room));
            // The root is opened in Edit mode; adding under the room uses the default modality.
            var editingRoot = OfferedUnder(root, new AddLocationViewModel(root, Modalities.Edit));

            Assert.DoesNotContain(ElementFamilies.Location__InstallationRoot, adding.Keys);
            Assert.DoesNotContain(ElementFamilies.Location__None, adding.Keys);
            Assert.Contains(ElementFamilies.Location__Room, adding.Keys);
            // The display texts must already be in ordinal order, so the combo lists them sorted.
            Assert.Equal(adding.Values.OrderBy(v => v, System.StringComparer.Ordinal), adding.Values);
            Assert.Contains(ElementFamilies.Location__InstallationRoot, editingRoot.Keys);
        }
    }
}
