/*
 * Rebuilds the BACnet map templates when a previously saved map is converted. First, templates
 * whose element is gone from the installation are taken out. Then each function with saved
 * objects, and every module the factory gives a template for, get a set-up template. The old
 * objects that carry an instance number are applied to that template. BuildMappableObjects edits
 * the caller's set in place and returns the templates it removed.
 */
using NLog;
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Tokens.Request;
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Management.Bacnet.Providers
{
    internal class ConvertMapTemplatesProvider : IBacnetMapTemplatesProvider
    {
        private HashSet<MapTemplate> _mapTemplateList;

        private IList<MapTemplate> _mapTemplateListToRemove;

        /// <summary>
        /// Saved objects from the request, keyed by int UId. Only the request constructor fills
        /// this, and the function loop uses its keys to decide which functions to convert.
        /// </summary>
        private readonly Dictionary<int, OldBacnetObjectMapReloadTemplate> _oldObjectsDic;

        public DateTime LastBuild { get; }

        private static Installation.Installation CurInstallation
        {
            get { return Installation.Installation.GetInstance(); }
        }

        internal ConvertMapTemplatesProvider()
        {
            _mapTemplateList = new HashSet<MapTemplate>();
            // Set once at construction; a build never updates it.
            LastBuild = DateTime.Now;
        }

        public ConvertMapTemplatesProvider(ConvertRequest request)
            : this()
        {
            _oldObjectsDic = request.OldObjectsDic;
        }

        public IEnumerable<MapTemplate> BuildMappableObjects(HashSet<MapTemplate> mapTemplateList)
        {
            // The caller's set is adopted, not copied, so the removals and additions below show up
            // in it.
            _mapTemplateList = mapTemplateList;
            ReleaseDisposedElementsMap();

            #region Functions

            foreach (IFunction fx in CurInstallation.AllFunctions)
            {
                // Functions without saved objects are skipped; the module loop below has no such
                // filter.
                if (!_oldObjectsDic.ContainsKey(fx.UId))
                    continue;

                MapTemplate mt = MapTemplateFactory.GetTemplate(fx as AbstractElement);
                if (mt != null)
                {
                    mt.SetupMap();
                    // Only saved objects owned by this function that already carry an instance
                    // number are passed on.
                    List<OldBacnetObjectMapReloadTemplate> objectsDeserializeToApply = _oldObjectsDic.Values.Where(objectDeserilize => objectDeserilize.OwnerId == fx.UId && objectDeserilize.InstanceNumber != null).ToList();
                    mt.ConvertObject(objectsDeserializeToApply, mt.MappedElement.PrimaryUId, mt.MappedElement.SecondaryUid);
                    // Setup and conversion have already run by now. If the set already holds a
                    // template for the same primary UId, this one is dropped and the existing one
                    // stays as it was.
                    AddMapTemplate(mt);
                }
            }

            #endregion

            #region Modules

            foreach (IModule module in CurInstallation.AllModules)
            {
                MapTemplate mt = MapTemplateFactory.GetTemplate(module as AbstractElement);
                if (mt != null)
                {
                    mt.SetupMap();
                    List<OldBacnetObjectMapReloadTemplate> objectsDeserializeToApply = _oldObjectsDic.Values.Where(objectDeserilize => objectDeserilize.OwnerId == module.UId && objectDeserilize.InstanceNumber != null).ToList();
                    mt.ConvertObject(objectsDeserializeToApply, mt.MappedElement.PrimaryUId, mt.MappedElement.SecondaryUid);
                    AddMapTemplate(mt);
                }
            }

            #endregion

            // Holds what ReleaseDisposedElementsMap removed at the start of this call.
            return _mapTemplateListToRemove;
        }


        private void AddMapTemplate(MapTemplate mapTemplate)
        {
            if (mapTemplate == null)
                return;

            // Matching is by primary UId only, so a template for another revision of the same
            // element still counts as a duplicate.
            MapTemplate duplicate = _mapTemplateList.GetSingleOrDefault(
                mt => mt.MappedElement.PrimaryUId == mapTemplate.MappedElement.PrimaryUId,
                "A MappedElement has more than one occurence",
                "ConvertMapTemplateProvider");

            if (duplicate != null)
                return;

            _mapTemplateList.Add(mapTemplate);
        }

        /// <summary>
        ///  Remove Disposed Elements from the map
        /// </summary>
        private void ReleaseDisposedElementsMap()
        {
            // An element counts as disposed when the installation indexer returns null for its
            // UId. E.g. with templates for UIds 5 and 7 and only 5 installed, the 7 template is
            // removed and returned.
            _mapTemplateListToRemove = _mapTemplateList
                .Select(map => new { map, isPresent = CurInstallation[map.MappedElement.PrimaryUId] != null })
                .Where(a => !a.isPresent)
                .Select(a => a.map)
                .ToList();

            foreach (MapTemplate map in _mapTemplateListToRemove)
            {
                _mapTemplateList.Remove(map);
            }
        }

        protected static Logger _logger = LogManager.GetCurrentClassLogger();
    }
}
