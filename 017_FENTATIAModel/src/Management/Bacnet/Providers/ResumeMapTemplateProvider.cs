/*
 * Rebuilds map templates for the current installation and restores each one from a previously
 * serialized template. BuildMappableItems walks all functions and then all modules, asks
 * MapTemplateFactory for a template, runs SetupMap, finds the serialized entry with the same
 * primary and secondary ids, resumes from it and adds it to the caller's set. MapsToResume must be
 * assigned before BuildMappableItems is called. Elements with no template, no mapped element or no
 * matching serialized entry are skipped and never added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.SerializationElements;

namespace FENTATIA.Model.Management.Bacnet.Providers
{
    /// <summary>
    /// The resume provider extracts the MapTemplates items from the loaded project and
    /// resumes them from the previously serialized MapTemplates.
    /// </summary>
    internal class ResumeMapTemplateProvider
    {
        /// <summary>
        /// Date the MapTemplate has been built
        /// </summary>
        public DateTime LastBuild { get; private set; }
        protected static NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Needed MapTemplateElement
        /// </summary>
        private HashSet<MapTemplate> _mapTemplateList;
        /// <summary>
        /// Reads the installation singleton on every access, so each loop sees the instance current
        /// at that moment.
        /// </summary>
        private static Installation.Installation CurInstallation
        {
            get { return Installation.Installation.GetInstance(); }
        }
        /// <summary>
        /// Obtains resumed MapTemplate objects from a resumed project.
        /// </summary>
        public SerializableMapTemplateRoot MapsToResume { get; set; }

        internal ResumeMapTemplateProvider()
        {
            _mapTemplateList = new HashSet<MapTemplate>();
            // LastBuild records construction time only; BuildMappableItems does not update it.
            LastBuild = DateTime.Now;
        }

        public void BuildMappableItems(HashSet<MapTemplate> mapTemplateList)
        {
            // Keeps the caller's set itself rather than a copy, so every template added below ends
            // up in the set the caller passed in.
            _mapTemplateList = mapTemplateList;

            //GetElements from the current Installation xml.
            var functions = CurInstallation.AllFunctions;
            // OfType is lazy, so this sequence is filtered again on each lookup below and skips
            // entries that aren't SerializableMapTemplate.
            var resumedMaps = MapsToResume.MapTemplates.OfType<SerializableMapTemplate>();
            foreach (var function in functions) 
            {
                var map = MapTemplateFactory.GetTemplate(function as AbstractElement);
                if (map == null || map.MappedElement == null) continue;
                // SetupMap runs before Resume, so the serialized values are applied to a map whose
                // objects already exist.
                map.SetupMap();
                // Matches on both ids: an element with primary id 5 and secondary id 2 resumes
                // only from the entry holding 5 and 2; the message text covers the case of more
                // than one match.
                var serializableMapTemplate = resumedMaps.GetSingleOrDefault(resumedMap => resumedMap.MappedElementPrimaryId == map.MappedElement.PrimaryUId
                && resumedMap.MappedElementSecondaryId == map.MappedElement.SecondaryUid,
                $"A MappedElement with PrimaryId {map.MappedElement.PrimaryUId} and SecondaryId {map.MappedElement.SecondaryUid} has more than one occurence", "Resume");
                if (serializableMapTemplate == null) continue;
                map.Resume(serializableMapTemplate);
                AddMapTemplate(map);
            }

            // Modules go through the same steps as functions, after them, so on a shared primary
            // id the function's template is the one kept.
            var modules = CurInstallation.AllModules;
            foreach (var module in modules)
            {
                var map = MapTemplateFactory.GetTemplate(module as AbstractElement);
                if (map == null || map.MappedElement == null) continue;
                map.SetupMap();
                var template = resumedMaps.GetSingleOrDefault(resumedMap => resumedMap.MappedElementPrimaryId == map.MappedElement.PrimaryUId
                && resumedMap.MappedElementSecondaryId == map.MappedElement.SecondaryUid,
                $"A MappedElement with PrimaryId {map.MappedElement.PrimaryUId} and SecondaryId {map.MappedElement.SecondaryUid} has more than one occurence", "Resume");
                if (template == null) continue;
                map.Resume(template);
                AddMapTemplate(map);
            }            
        }

        private void AddMapTemplate(MapTemplate mapTemplate)
        {
            if (mapTemplate == null) return;
            // Duplicates are judged by primary id alone, unlike the lookup above, so a second
            // template with the same primary but a different secondary id is dropped.
            if (_mapTemplateList.Any(mt => mt.MappedElement.PrimaryUId == mapTemplate.MappedElement.PrimaryUId)) return;
            _mapTemplateList.Add(mapTemplate);
        }
    }
}
