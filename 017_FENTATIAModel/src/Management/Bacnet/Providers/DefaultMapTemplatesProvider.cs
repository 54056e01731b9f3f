/*
 * Keeps the BACnet map template set in step with the installation. Each build first drops
 * templates whose element is no longer installed. It then asks MapTemplateFactory for a template
 * for every function and module, and sets up and adds only those whose primary UId is not yet
 * mapped. Existing templates are left untouched, the caller's set is edited in place, and the
 * removed templates are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using NLog;

namespace FENTATIA.Model.Management.Bacnet.Providers
{
    /// <summary>
    /// The default provider
    /// </summary>
    internal class DefaultMapTemplatesProvider : IBacnetMapTemplatesProvider
    {
        private HashSet<MapTemplate> _mapTemplateList;

        private HashSet<MapTemplate> _mapTemplateListToRemove;

        private static Installation.Installation CurInstallation
        {
            get { return Installation.Installation.GetInstance(); }
        }

        public DateTime LastBuild { get; private set; }

        internal DefaultMapTemplatesProvider()
        {
            _mapTemplateList = new HashSet<MapTemplate>();
            _mapTemplateListToRemove = new HashSet<MapTemplate>();
            // MinValue marks that no build has run yet; BuildMappableObjects sets the current time
            // when it finishes.
            LastBuild = DateTime.MinValue;
        }


        /// <returns>
        /// List of BACnetMappableObjects informations that could no longer 
        /// match in current BacnetInstance
        /// </returns>
        public IEnumerable<MapTemplate> BuildMappableObjects(HashSet<MapTemplate> mapTemplateList)
        {
            _mapTemplateList = mapTemplateList;
            ReleaseDisposedElementsMap();

            #region Functions

            foreach (IFunction fx in CurInstallation.AllFunctions)
            {
                // The factory may return null for elements that have no map; AddMapTemplate
                // ignores those.
                MapTemplate mt = MapTemplateFactory.GetTemplate(fx as AbstractElement);
                AddMapTemplate(mt);
            }

            #endregion

            #region Modules

            foreach (IModule module in CurInstallation.AllModules)
            {
                MapTemplate mt = MapTemplateFactory.GetTemplate(module as AbstractElement);
                AddMapTemplate(mt);
            }

            #endregion

            LastBuild = DateTime.Now;

            return _mapTemplateListToRemove;
        }


        private void AddMapTemplate(MapTemplate mapTemplate)
        {
            if (mapTemplate == null)
                return;

            MapTemplate duplicate = _mapTemplateList.GetSingleOrDefault(
                mt => mt.MappedElement.PrimaryUId == mapTemplate.MappedElement.PrimaryUId,
                "A MappedElement has more than one occurence",
                "DefaultMapTemplatesProvider");

            if (duplicate != null)
                return;

            // SetupMap runs only for templates that are actually added, so already-mapped elements
            // are not set up again.
            mapTemplate.SetupMap();
            _mapTemplateList.Add(mapTemplate);
        }

        /// <summary>
        ///  Remove Disposed Elements from the map
        /// </summary>
        private void ReleaseDisposedElementsMap()
        {
            List<MapTemplate> disposedElements = _mapTemplateList
                .Select(map => new { map, isPresent = CurInstallation[map.MappedElement.PrimaryUId] != null })
                .Where(a => !a.isPresent)
                .Select(a => a.map)
                .ToList();

            // A new set is made on each build, so the returned collection holds only this call's
            // removals. E.g. an element deleted since the last build appears here once and is gone
            // from the template set afterwards.
            _mapTemplateListToRemove = new HashSet<MapTemplate>(disposedElements);

            foreach (MapTemplate map in _mapTemplateListToRemove)
            {
                _mapTemplateList.Remove(map);
            }
        }

        protected static Logger _logger = LogManager.GetCurrentClassLogger();
    }
}
