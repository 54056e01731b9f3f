/*
 * Turns one HS-bus discovery row into a new project row. The parent is found by SIN text and the
 * module is built from the part number. The firmware revision is copied in, then the row is queued
 * in NewItems and AddNewItemsToView is called.
 */
using System.Linq;
using FENTATIA.UI.ModuleManager.DiscoveryHsbus;

namespace FENTATIA.UI.ModuleManager.ProjectItems;

public static class DiscoveryHsBusHelper
{
    public static void AddModule(DiscoveryHsbusRow drow, ProjectItemsViewModel? vm)
    {
        if (drow == null || vm == null)
            return;

        // Empty part number or SIN text stops here, so a blank SIN never matches a parent.
        if (string.IsNullOrEmpty(drow.PartNumber) || string.IsNullOrEmpty(drow.ParentSinString) || string.IsNullOrEmpty(drow.SinString))
            return;

        var parent = vm.ModuleList.FirstOrDefault(o => o.SinAsString == drow.ParentSinString);
        if (parent is null)
            return;

        var nMod = Model.Core.Modules.FactoryModule.GetNewModule(drow.PartNumber);

        if (nMod is null)
            return;

        if (!vm.CheckLocationIsSelected())
            return;

        if (vm.SelectedLocation == null)
            return;

        // Read the Firmware Revision from the DiscoveryHsbusRow and Set the Value on the Status-Object
        var status = nMod.GetStatusProperty();
        if (status is not null)
        {
            // Only StatusSmartDevice status objects get the revision; other modules keep their
            // status as created.
            if (status is ObjectModel.OptionModels.Modules.Status.Smart.Device.StatusSmartDevice statusSmartDevice)
            {
                statusSmartDevice.Fw.Value = drow.FwRev;
            }
        }

        nMod.ParentMod = parent.Module;
        nMod.Provider = parent.Module;
        // Set the Parent Location
        nMod.ParentLoc = vm.SelectedLocation.Element;

        var row = new ProjectItem(nMod, parent.Module, vm);
        row.SinAsString = drow.SinString;
        vm.NewItems.Add(row);
        vm.AddModuleContent(nMod);
        vm.AddNewItemsToView();

    }
}
