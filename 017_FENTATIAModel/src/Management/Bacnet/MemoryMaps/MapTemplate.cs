/*
 * Base class for a map of BACnet-mappable objects tied to one element. Subclasses fill the private
 * list through AddObject, typically from an override of SetupMap, and each added object gets a
 * back reference to this map. Readers receive new lists ordered by Ordinal, optionally limited to
 * available objects. Resume overlays saved state on the objects already in the list, matching by
 * UId, and ConvertObject does the same from the older reload format. Neither of these adds
 * objects, so the list must be set up first. Reset clears each object and then empties the list.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Helpers;
using EnumC = FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
using EnumModel = FENTATIA.Model.Common;
using System.Linq;
using NLog;
using FENTATIA.Extensions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Management.Bacnet.SerializationElements;
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Management.Bacnet.MemoryMaps
{
    /// <summary>
    /// It defines mapable BACnet objects
    /// and their instance numbers.
    /// </summary>
    public class MapTemplate : IResettable
    {
        #region private attributes

        /// <summary>
        /// To attach to text keywords with module supplement for complex parse
        /// </summary>
        protected const string SET = "set";
        protected const string ACTION = "action";
        protected const string STATE = "state";
        protected const string COMMAND = "command";

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Owned by this map: only AddObject adds to it and only Reset empties it.
        /// </summary>
        private List<MappedObject> _objectList { get; }

        #endregion


        #region public attributes

        /// <summary>
        /// Set by subclasses, or by Resume from the saved primary and secondary ids.
        /// </summary>
        public ElementQualifier MappedElement { get; protected set; }

        #endregion


        #region construction

        protected MapTemplate()
        {
            _objectList = new List<MappedObject>();
        }

        #endregion


        #region private methods

        protected void AddObject(MappedObject mappedObject)
        {
            // The back reference lets an object reach the map that holds it.
            mappedObject.OwnerMapTemplate = this;
            _objectList.Add(mappedObject);
        }

        protected MappedObject GetMappedObject(int ordinal)
        {
            // Looks up by Ordinal and passes GetSingleOrDefault a message for the case where
            // several objects share that ordinal.
            return _objectList.GetSingleOrDefault(
                r => r.Ordinal == ordinal,
                string.Format("A MappedObject has more than one occurence with Ordinal {0}", ordinal),
                nameof(MapTemplate)
            );
        }

        private MappedObject GetMappedObjectByUid(string uid)
        {
            // A null or empty uid returns null without searching the list.
            if (string.IsNullOrEmpty(uid)) return null;

            return _objectList.GetSingleOrDefault(
                r => r.UId.Equals(uid),
                string.Format("A MappedObject has more than one occurence with id {0}", uid),
                nameof(MapTemplate)
            );
        }

        #endregion


        #region public methods

        /// <summary>
        /// Does nothing here; it is the virtual hook where a subclass adds its objects.
        /// </summary>
        public virtual void SetupMap()
        {
        }

        public void Reset()
        {
            // Each object is reset before the list is cleared, so outside references to removed
            // objects see the reset values.
            foreach (var mappedObject in _objectList) mappedObject.Reset();
            _objectList.Clear();
        }

        #endregion


        #region public methods

        internal IList<MappedObject> GetObjectList()
        {
            // Returns a new list sorted by Ordinal; OrderBy is stable, so equal ordinals keep
            // insertion order. Editing the result does not change the map.
            return
                _objectList
                    .OrderBy(obj => obj.Ordinal)
                    .ToList();
        }

        /// <summary>
        /// Same as GetObjectList but keeps only objects whose IsAvailable is set.
        /// </summary>
        internal IList<MappedObject> GetObjectAvailableList()
        {
            return
                _objectList
                    .Where(obj => obj.IsAvailable)
                    .OrderBy(obj => obj.Ordinal)
                    .ToList();
        }

        internal void Resume(SerializableMapTemplate matchingResumedMap)
        {
            // MappedElement is replaced from the saved ids before any object is matched.
            MappedElement = new ElementQualifier(matchingResumedMap.MappedElementPrimaryId, matchingResumedMap.MappedElementSecondaryId);
            // OfType skips entries that are null or not SerializableMappedObject.
            var resumedObjects = matchingResumedMap.MappedOjects.OfType<SerializableMappedObject>();
            foreach (var mappedObject in _objectList)
            {
                var matchingResumedObject = resumedObjects.GetSingleOrDefault(
                    resumedRegistryMap => resumedRegistryMap.UId == mappedObject.UId,
                    string.Format("A MappedObject has more than one occurence with Id {0}", mappedObject.UId),
                    nameof(MapTemplate)
                );

                // Objects without a saved match keep their current values. Saved entries that
                // match no object are ignored.
                if (matchingResumedObject is null) continue;

                mappedObject.Resume(matchingResumedObject);
            }
        }

        internal void ConvertObject(List<OldBacnetObjectMapReloadTemplate> objectsToConvert, int primaryId, string secondaryId)
        {
            foreach (var obj in objectsToConvert)
            {
                // The old UId is an int? while the map matches on strings, so it is converted with
                // ToString. A null UId passes null, which yields no match.
                var mappedObject = GetMappedObjectByUid(obj.UId.HasValue ? obj.UId.Value.ToString() : null);
                if (mappedObject is null)
                {
                    // An unmatched old object is logged with its UId, instance number and type,
                    // using empty text for nulls, and skipped.
                    _logger.AddWarn(string.Format(EnumModel.LogsLabels.BacnetManagerUnableToConvertObject.Localize(), obj.UId.HasValue ? obj.UId.Value.ToString() : string.Empty, obj.InstanceNumber.HasValue ? obj.InstanceNumber.Value.ToString() : string.Empty, obj.ObjectType.HasValue ? obj.ObjectType.Value.ToString() : string.Empty), "Model", nameof(BacnetManager), "Convert", "Object", "Tool");
                    continue;
                }
                mappedObject.InstanceNumber = obj.InstanceNumber;
                // The old IsVisible flag becomes IsPublished.
                mappedObject.IsPublished = obj.IsVisible;
                if (obj.ObjectType.HasValue)
                {
                    // The old type's text is parsed as an EnumModel.BacnetObjectTypes member, and
                    // the cast keeps that member's numeric value as a BACNET_OBJECT_TYPE. Text
                    // naming no member makes Enum.Parse throw. A null old type leaves ObjectType
                    // unchanged.
                    var objType = (EnumC.BACNET_OBJECT_TYPE)Enum.Parse(typeof(EnumModel.BacnetObjectTypes), obj.ObjectType.Value.ToString());
                    mappedObject.ObjectType = objType;
                }
            }
        }
        #endregion
    }
}
