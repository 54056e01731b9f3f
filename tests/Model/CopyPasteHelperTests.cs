/*
 * Exercises the copy-paste helper and the static delete and drag-and-drop helpers against the
 * shared started installation. Modules and rooms are made through the factories and inserted by
 * the tests themselves. The helper is a singleton, so its copy state is reset before use and after
 * it. Every test deletes what it added, so the installation shared by the EventService collection
 * is left as it was found.
 */
using System.Linq;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Templates;
using Xunit;

namespace FENTATIA.Tests.Model
{
    /// <summary>
    /// The copy, paste and delete rules the module, function and location commands run through.
    /// </summary>
    [Collection("EventService")]
    public class CopyPasteHelperTests
    {
        [Fact]
        public void EachPasteOfACopiedModuleInsertsACopyNamedWithThePasteCounter()
        {
            var installation = InstallationTests.StartedInstallation();
            var helper = CopyPasteHelper.GetInstance();
            var module = FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "Switch", installation.RootLocation));
            installation.Insert(module);
            // The helper instance outlives tests, so a copy left by another test would otherwise
            // make paste already enabled.
            helper.Reset();
            Assert.False(helper.IsPasteEnable);

            helper.Copy(module);
            // Each paste inserts one more copy in the source's location. Two pastes of "Switch"
            // give "Switch_1" and "Switch_2", the suffix being the paste counter.
            helper.Paste();
            helper.Paste();

            // Copies are told apart from the source by UId, since they share its part number.
            var copies = installation.AllModules.Where(m => m.PartNumber == "B4X_LS4_U" && m.UId != module.UId).ToList();
            // Sorted before comparing because the order of AllModules is not part of the rule.
            Assert.Equal(new[] { "Switch_1", "Switch_2" }, copies.Select(m => m.Name).OrderBy(n => n));
            Assert.All(copies, m => Assert.Same(installation.RootLocation, m.CurrentLocation));
            Assert.True(helper.IsPasteEnable);

            helper.Reset();
            Assert.False(helper.IsPasteEnable);
            // Removes both copies and the original so later tests do not find extra modules in the
            // installation.
            foreach (var m in copies.Append(module))
                CopyPasteHelper.DeleteModule(m);
            Assert.DoesNotContain(module, installation.AllModules);
        }

        [Fact]
        public void DeletingALocationKeepsOrRemovesWhatIsPlacedInIt()
        {
            var installation = InstallationTests.StartedInstallation();
            var kept = NewRoom(installation, "Kept");
            var removed = NewRoom(installation, "Removed");
            var keptModule = FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "In kept", kept));
            var removedModule = FactoryMain.GetModule(new InstanceParameter("B4X_LS4_U", "In removed", removed));
            installation.Insert(keptModule);
            installation.Insert(removedModule);

            // Passing true keeps the room's modules and moves them to the root location, as the
            // asserts below show. The default call deletes the modules along with the room.
            CopyPasteHelper.DeleteLocation(kept, true);
            CopyPasteHelper.DeleteLocation(removed);

            Assert.DoesNotContain(kept, installation.AllLocations);
            Assert.DoesNotContain(removed, installation.AllLocations);
            Assert.Same(installation.RootLocation, keptModule.CurrentLocation);
            Assert.Contains(keptModule, installation.AllModules);
            Assert.DoesNotContain(removedModule, installation.AllModules);
            CopyPasteHelper.DeleteModule(keptModule);
        }

        [Fact]
        public void ALocationIsNeverMovedUnderItself()
        {
            var installation = InstallationTests.StartedInstallation();
            var outer = NewRoom(installation, "Outer");
            var inner = NewRoom(installation, "Inner");
            CopyPasteHelper.DragAndDropLocation(inner, outer);
            Assert.Same(outer, inner.Parent);

            // Dropping outer onto its own child is refused: neither parent changes, so the
            // location tree never gets a cycle.
            CopyPasteHelper.DragAndDropLocation(outer, inner);

            Assert.Same(installation.RootLocation, outer.Parent);
            Assert.Same(outer, inner.Parent);
            CopyPasteHelper.DeleteLocation(outer);
        }

        /// <summary>
        /// A room is a location element built by the location part number under the root. It is
        /// both added as a leaf of the root and inserted in the installation. The tests then find
        /// it in AllLocations with the root as its parent.
        /// </summary>
        private static ILocation NewRoom(FENTATIA.Model.Installation.Installation installation, string name)
        {
            var room = (ILocation)FactoryMain.GetElement(new LocationInstanceParameter("LC__LOC000", name, installation.RootLocation));
            installation.RootLocation.AddLeafLocation(room);
            installation.Insert(room);
            return room;
        }
    }
}
