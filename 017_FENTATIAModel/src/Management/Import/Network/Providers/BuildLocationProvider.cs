/*
 * Turns an imported tree of RowLocation rows into installation locations, walking it depth first.
 * Each child row is matched to an existing location by absolute path or created under its parent,
 * then renamed and updated. The row's Id is then set to the location's UId, and the recursion
 * reads that Id to choose the parent for the row's own children.
 */
using NLog;
using System;
using System.Linq;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Model.Core;
using FENTATIA.Model.Factories;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.Network.Object;
using FENTATIA.Model.Templates;

namespace FENTATIA.Model.Management.Import.Network.Providers;

public class BuildLocationProvider : IBuildLocationProvider
{
    #region Properties
    private static Installation.Installation CurrentInstallation => Installation.Installation.GetInstance();

    public bool IsOkLastBuild { get; private set; }
    #endregion

    #region Public Functions
    public BuildLocationProvider()
    {
        IsOkLastBuild = true;
    }

    /// <summary>
    /// The child is added before the recursive call, so its Id is set when its own children resolve
    /// their parent. A root row with no Id, or an Id that resolves to no ILocation, puts its
    /// children under the installation root.
    /// </summary>
    public void BuildLocation(RowLocation rootLocation)
    {
        foreach (var leaf in rootLocation.Leafs)
        {
            ILocation location = CurrentInstallation.RootLocation;

            if (rootLocation.Id.HasValue)
            {
                if (CurrentInstallation[rootLocation.Id.Value] is ILocation val)
                {
                    location = val;
                }
            }

            AddNewLocation(location, leaf);
            BuildLocation(leaf);
        }
    }
    #endregion

    #region Private Functions
    static readonly Logger _logger = LogManager.GetCurrentClassLogger();

    private void AddNewLocation(ILocation currentLocation, RowLocation rowLocation)
    {
        // If the result is not a Core.Location, the row's Id stays unchanged, and its children
        // resolve their parent from that old value.
        if (AddLocation(currentLocation, rowLocation) is not Core.Location location)
        {
            return;
        }

        // The name is overwritten on matched existing locations as well as new ones. The update
        // runs with events and XML writing turned off.
        location.Name = rowLocation.Name;
        CurrentInstallation.Update(location, null, emitEvent: false, updateXml: false);
        rowLocation.Id = location.UId;
    }

    private ILocation AddLocation(ILocation parent, RowLocation rowLocation)
    {
        ILocation parentLocation = parent ?? CurrentInstallation.RootLocation;
        // Matching on the absolute path lets a re-import reuse a location instead of duplicating
        // it. The first match wins.
        ILocation location = CurrentInstallation.AllLocations.FirstOrDefault(l => l.LocationPath.AbsolutePath.Equals(rowLocation.UriPath.AbsolutePath));

        if (location == null)
        {
            location = FactoryMain.GetElement(new LocationInstanceParameter("LC__LOC000", rowLocation.Name, parentLocation)) as ILocation;
            // A new location is linked under its parent and inserted into the installation.
            // Existing matches are returned without moving them.
            parentLocation.AddLeafLocation(location);
            CurrentInstallation.Insert(location, null);
            return location;
        }
        return location;
    }
    #endregion
}
