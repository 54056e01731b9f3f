/*
 * Quickly creates an indicator function from the current multi-selection, collecting every
 * selected module as an input and picking a parent location from the selected locations.
 */
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using System.Collections.Generic;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.MainViewsV2.ViewLocations.Commands.ContextMenu
{
    public class AddFxQuickIndicatorCommand : LocationViewExecuteCommand
    {
        public AddFxQuickIndicatorCommand(UcLocationViewModel ucLocationViewModel) : base(ucLocationViewModel)
        {
        }

        public override void Execute(
            object parameter)
        {
            // Defaults to the installation root when no usable location is among the selected
            // rows.
            ILocation parentLocation = CurrInstallation.RootLocation;
            List<IModule> parentModule = new List<IModule>();

            // Each row is resolved by its Id against the installation; elements that are neither
            // modules nor locations are ignored.
            foreach (RowLocationViewModel rowLocationViewModel in UcLocationViewModel.SelectedItems)
            {
                if (rowLocationViewModel != null)
                {
                    RowLocationViewModel rowSelected = rowLocationViewModel;

                    IElement element = CurrInstallation[rowSelected.Id];

                    if (element is IModule)
                    {
                        IModule module = element as IModule;
                        parentModule.Add(module);
                    }
                    else if (element is ILocation)
                    {
                        ILocation location = element as ILocation;
                        // Car park locations never become the parent, and later locations
                        // overwrite earlier ones: selecting room A, module M, then room B yields
                        // parent B with modules [M].
                        if (location.Family != ElementFamilies.Carpark)
                            parentLocation = location;
                    }
                }
            }

            // Gates on LastSelectedLocation, although the parent passed on comes from the
            // selection loop, not from that property.
            if (Context.LastSelectedLocation != null)
                QuickFunctionCreatorHelper.GetInstance().QuickCreateIndicatorFunction(parentLocation, parentModule);
        }
    }
}
