/*
 * Adds a module reported under a DALI-2 parent, found by its SIN text, as a new project row at the
 * selected location.
 */
using System.Linq;
using FENTATIA.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Modules;
using FENTATIA.UI.ModuleManager.ProjectItems;


namespace FENTATIA.UI.ModuleManager.ProjectItems
{
    public static class DiscoveryDali2Helper
    {
        /// <summary>
        /// Only null inputs are rejected, so an empty parent SIN can still match a row with empty
        /// SIN text. Nothing is added when the factory does not know the part number or no location
        /// is selected. The row goes into NewItems before AddNewItemsToView runs.
        /// </summary>
        public static void AddModule(string partNumber, string parentSinString, string rowSinString, ProjectItemsViewModel vm)
        {
            if (partNumber == null || parentSinString == null || rowSinString == null || vm == null)
                return;
            var parent = vm.ModuleList.FirstOrDefault(o => o.SinAsString == parentSinString);
            if (parent is null)
                return;

            var nMod = FactoryModule.GetNewModule(partNumber);

            if (nMod is null)
                return;

            if (!vm.CheckLocationIsSelected())
                return;

            nMod.ParentMod = parent.Module;
            nMod.Provider = parent.Module;
            nMod.ParentLoc = vm.SelectedLocation.Location;

            var row = new ProjectItem(nMod, parent.Module, vm);
            row.SinAsString = rowSinString;
            vm.NewItems.Add(row);
            vm.AddModuleContent(nMod);
            vm.AddNewItemsToView();
        }
    }

}
