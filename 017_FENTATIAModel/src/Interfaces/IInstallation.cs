/*
 * Root of an installation. It holds sets of all modules, functions and locations, a network
 * repository and a root location. It can be indexed by int. Insert adds an element, with optional
 * activity info, and returns an element.
 */
using System.Collections.Generic;
using FENTATIA.ObjectModel.CommonReference;

namespace FENTATIA.Model.Interfaces {
    public interface IInstallation : IResettable {
        UWP3Version CurrentToolVersion { get; }
        IElement this[int idx] { get; }
        HashSet<IModule> AllModules { get; }
        HashSet<IFunction> AllFunctions { get; }
        HashSet<ILocation> AllLocations { get; }
        IElement Insert(IElement elemToAdd, Installation.ActivityAdditionalInfo additionalInfo = null);
        IConfiguredNetworksRepository NetRepos { get; }
        ILocation RootLocation { get; }
    }
}
