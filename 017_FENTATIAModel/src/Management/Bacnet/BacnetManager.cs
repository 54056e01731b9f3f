/*
 * Answers the BACnet token requests against one shared set of map templates. Compile, reset and
 * convert rebuild that set through a provider, then copy each map's available objects into
 * BacnetObject instances; the list and lookup requests only read what the last build left. Save
 * writes the user's edits back onto the mapped objects, and Validate checks a list of objects for
 * clashes, bad numbers and the publication limit. A reset empties the set before rebuilding it, so
 * it discards what the user set; compile and convert keep the maps already there.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Management.Bacnet.Helper;
using FENTATIA.Model.Management.Bacnet.MemoryMaps;
using FENTATIA.Model.Management.Bacnet.Providers;
using FENTATIA.Model.Management.Bacnet.Tokens.Request;
using FENTATIA.Model.Management.Bacnet.Tokens.Response;
using EnumS = FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;

namespace FENTATIA.Model.Management.Bacnet
{
    /// <summary>
    /// The controller's BACnet object list: one <see cref="MapTemplate"/> per module and function of
    /// the installation, whose objects the user publishes and numbers. What the user set stays on the
    /// objects until their element changes or the manager is reset.
    /// </summary>
    public class BacnetManager : Manager
    {
        /// <summary>Highest instance number a BACnet object may take (22 bits, 4194303 is reserved).</summary>
        internal const int MaxInstanceNumber = 4194302;

        /// <summary>Most objects the controller publishes.</summary>
        internal const int MaxPublishedObjects = 500;

        /// <summary>
        /// Holds the maps across requests: Build adds to it through the provider and OnReset
        /// empties it. Being a set, it holds no map twice under MapTemplate's equality.
        /// </summary>
        private readonly HashSet<MapTemplate> _mapTemplateList = new HashSet<MapTemplate>();

        private BacnetManager()
        {
        }

        /// <summary>
        /// Single instance; the private constructor keeps other code from creating a second set of
        /// maps.
        /// </summary>
        public static BacnetManager Instance { get; } = new BacnetManager();

        protected override TokenResponse OnProcessToken(TokenRequest token)
        {
            // Chosen by the token's runtime type; any other token gets a null response.
            switch (token)
            {
                case CompileRequest compile:
                    // A null provider falls back to the default one. Validation runs on the
                    // freshly built objects, not on a list the caller sent.
                    Build(compile.MappableProvider ?? new DefaultMapTemplatesProvider(), compile.UIOption, compile.BacnetObjectListToUpdate);
                    return Validate(compile, GetBacnetObjects(), (dup, invalid, max) => new CompileResponse(compile, dup, invalid, max));
                case ResetRequest reset:
                    // Clearing first makes the default provider start from no maps, so published
                    // flags, instance numbers and COV increments the user set are lost.
                    OnReset();
                    Build(new DefaultMapTemplatesProvider(), reset.UIOption, reset.BacnetObjectListToUpdate);
                    return new GetBacnetObjectListResponse(reset, GetBacnetObjects());
                case ConvertRequest convert:
                    Build(new ConvertMapTemplatesProvider(convert), convert.UIOption, convert.BacnetObjectListToUpdate);
                    return new GetBacnetObjectListResponse(convert, GetBacnetObjects());
                case GetBacnetObjectListRequest list:
                    return new GetBacnetObjectListResponse(list, GetBacnetObjects());
                case GetBacnetObjectListByOwnerIdRequest byOwner:
                    // With no Uid the filter matches nothing, so the response carries an empty
                    // list rather than every object.
                    return new GetBacnetObjectListByOwnerIdResponse(byOwner, GetBacnetObjects()
                        .Where(o => byOwner.Uid.HasValue && o.OwnerId == byOwner.Uid).ToList());
                case GetBacnetObjectByInstallationIdRequest byId:
                    // Looks the object up by the id's string form and takes the first match; the
                    // result is null when no Uid is given or nothing matches.
                    return new GetBacnetObjectByInstallationIdResponse(byId, byId.Uid.HasValue
                        ? GetBacnetObjects(byId.Uid.Value.ToString()).FirstOrDefault()
                        : null);
                case SaveRequest save:
                    Save(save.BacnetObjectList);
                    // Validates the list the caller sent, which is the one just saved.
                    return Validate(save, save.BacnetObjectList, (dup, invalid, max) => new SaveResponse(save, dup, invalid, max));
                case ValidateBacnetObjectsRequest validate:
                    return Validate(validate, validate.BacnetObjectList, (dup, invalid, max) => new ValidateBacnetObjectsResponse(validate, dup, invalid, max));
                default:
                    return null;
            }
        }

        protected override void OnReset()
        {
            foreach (var map in _mapTemplateList)
            {
                map.Reset();
            }
            _mapTemplateList.Clear();
        }

        /// <summary>
        /// Lets the provider add the maps of new elements (and drop those of removed ones), then
        /// takes each object's availability from its element in the installation, gives every object without one the
        /// next free instance number of its type, and hands the result to the caller's list.
        /// </summary>
        private void Build(IBacnetMapTemplatesProvider provider, UserInterfaceOption option, IList<BacnetObject> listToUpdate)
        {
            // ToList runs the provider to the end before any of the maps it returns is reset.
            foreach (var removed in provider.BuildMappableObjects(_mapTemplateList).ToList())
            {
                removed.Reset();
            }

            // Objects without a UId are skipped because a dictionary key cannot be null. Grouping
            // keeps the first object of each UId, so duplicate ids do not make ToDictionary throw.
            var current = BacnetObjectHelper.GetBacnetObjects()
                .Where(o => o.UId != null)
                .GroupBy(o => o.UId)
                .ToDictionary(g => g.Key, g => g.First());
            var objects = _mapTemplateList.SelectMany(map => map.GetObjectList()).ToList();
            foreach (var mappedObject in objects)
            {
                // Availability must be set before numbering, because only available objects are
                // numbered.
                UpdateFromInstallation(mappedObject, current, option);
            }
            AssignInstanceNumbers(objects, option);

            // The caller's list is replaced as a whole; a null or read-only list is left
            // untouched.
            if (listToUpdate != null && !listToUpdate.IsReadOnly)
            {
                listToUpdate.Clear();
                foreach (var bacnetObject in GetBacnetObjects())
                {
                    listToUpdate.Add(bacnetObject);
                }
            }
        }

        private static void UpdateFromInstallation(MappedObject mappedObject, IDictionary<string, BacnetObject> current, UserInterfaceOption option)
        {
            // An object whose UId is not in the installation keeps the availability it already
            // had.
            if (mappedObject.UId != null && current.TryGetValue(mappedObject.UId, out var installed))
            {
                mappedObject.IsAvailable = installed.IsAvailable;
            }
            // The type is changed on the mapped object itself, so later builds see an analogue
            // value even when the option is off.
            if (option != null && option.UseAnalogueValueInsteadAnalogueInput
                && mappedObject.ObjectType == EnumS.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT)
            {
                mappedObject.ObjectType = EnumS.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE;
            }
            // A state set is looked up only when none is held yet. A multi-state input reads the
            // input repository; every other type reads the output repository.
            if (mappedObject.MultiState == null && mappedObject.MultiStateQualifier != null)
            {
                mappedObject.MultiState = mappedObject.ObjectType == EnumS.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT
                    ? MultiStateInputRepository.Instance.GetMultiStateInput(mappedObject.MultiStateQualifier)
                    : MultiStateOutputRepository.Instance.GetMultiStateOutput(mappedObject.MultiStateQualifier);
            }
        }

        /// <summary>
        /// Numbers per object type start at the first instance the options give for the type (0
        /// without options) and skip the numbers already taken.
        /// </summary>
        private static void AssignInstanceNumbers(IList<MappedObject> objects, UserInterfaceOption option)
        {
            // Unavailable objects are neither numbered nor counted as taken. Grouping after the
            // analogue input to analogue value change numbers the changed objects together with
            // the other analogue values.
            foreach (var byType in objects.Where(o => o.IsAvailable).GroupBy(o => o.ObjectType))
            {
                // Example: analogue inputs start at 10 and hold 10 and 12 already; two unnumbered
                // inputs get 11 and 13.
                var taken = new HashSet<int>(byType.Where(o => o.InstanceNumber.HasValue).Select(o => o.InstanceNumber.Value));
                // The counter carries over from one object to the next, so new numbers rise in the
                // order the objects come.
                int next = GetFirstInstance(byType.Key, option);
                foreach (var mappedObject in byType.Where(o => !o.InstanceNumber.HasValue))
                {
                    // No upper bound is checked here; Validate reports numbers above
                    // MaxInstanceNumber.
                    while (taken.Contains(next))
                    {
                        next++;
                    }
                    mappedObject.InstanceNumber = next;
                    taken.Add(next);
                }
            }
        }

        private static int GetFirstInstance(EnumS.BACNET_OBJECT_TYPE type, UserInterfaceOption option)
        {
            if (option == null)
            {
                // Without options every type starts at 0.
                return 0;
            }
            switch (type)
            {
                case EnumS.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT: return option.AnalogueInputStart;
                case EnumS.BACNET_OBJECT_TYPE.OBJECT_ANALOG_OUTPUT: return option.AnalogueOutputStart;
                case EnumS.BACNET_OBJECT_TYPE.OBJECT_ANALOG_VALUE: return option.AnalogueValue;
                case EnumS.BACNET_OBJECT_TYPE.OBJECT_BINARY_INPUT: return option.BinaryInputStart;
                case EnumS.BACNET_OBJECT_TYPE.OBJECT_BINARY_OUTPUT: return option.BinaryOutputStart;
                case EnumS.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT: return option.MultistateInput;
                case EnumS.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT: return option.MultistateOutput;
                case EnumS.BACNET_OBJECT_TYPE.OBJECT_BITSTRING_VALUE: return option.BitStringValue;
                default: return 0;
            }
        }

        /// <summary>
        /// The available objects of every map (of one installation element when uid is given), in
        /// element and ordinal order, as the screens show them.
        /// </summary>
        private List<BacnetObject> GetBacnetObjects(string uid = null)
        {
            // Maps are sorted by their element's primary UId; within a map the objects keep the
            // order GetObjectAvailableList gives. The uid filter compares the object's own UId.
            return _mapTemplateList
                .OrderBy(map => map.MappedElement.PrimaryUId)
                .SelectMany(map => map.GetObjectAvailableList()
                    .Where(o => uid == null || o.UId == uid)
                    .Select(o => ToBacnetObject(map, o)))
                .ToList();
        }

        private static BacnetObject ToBacnetObject(MapTemplate map, MappedObject mappedObject)
        {
            // OwnerId comes from the map's element; the by-owner request filters on it.
            return new BacnetObject
            {
                Ordinal = mappedObject.Ordinal,
                DefaultValue = mappedObject.DefaultValue,
                InstanceNumber = mappedObject.InstanceNumber,
                Name = mappedObject.Name,
                ObjectType = mappedObject.ObjectType,
                UId = mappedObject.UId,
                IsAvailable = mappedObject.IsAvailable,
                IsPublished = mappedObject.IsPublished,
                OwnerId = map.MappedElement.PrimaryUId,
                MultiState = mappedObject.MultiState,
                MeasureUnit = mappedObject.MeasureUnit,
                MeasureUnitMultiplier = mappedObject.MeasureUnitMultiplier,
                MeasureUnitText = mappedObject.MeasureUnitText,
                MinValue = mappedObject.MinValue,
                MaxValue = mappedObject.MaxValue,
                Description = mappedObject.Description,
                DeviceType = mappedObject.DeviceType,
                ActionType = mappedObject.ActionType,
                CovIncrement = mappedObject.CovIncrement
            };
        }

        /// <summary>
        /// Publication, instance number and COV increment of each object the user edited go back to
        /// the mapped object of the same id and type.
        /// </summary>
        private void Save(IList<BacnetObject> bacnetObjectList)
        {
            // Unavailable objects are included, so edits to them are kept as well.
            var objects = _mapTemplateList.SelectMany(map => map.GetObjectList()).ToList();
            foreach (var edited in bacnetObjectList ?? new List<BacnetObject>())
            {
                // Matching on both UId and type is needed because one id can carry objects of
                // several types; the first match wins, and an edited object with no match is
                // skipped.
                var mappedObject = objects.FirstOrDefault(o => o.UId == edited.UId && o.ObjectType == edited.ObjectType);
                if (mappedObject == null)
                {
                    continue;
                }
                mappedObject.IsPublished = edited.IsPublished;
                // A null number clears the mapped one, so the next build numbers the object anew
                // if it is available.
                mappedObject.InstanceNumber = edited.InstanceNumber;
                mappedObject.CovIncrement = edited.CovIncrement;
            }
        }

        /// <summary>
        /// Published objects that share an identifier (type and instance), published objects with no
        /// or an out-of-range instance number, and more published objects than the controller
        /// takes. Each list is null when nothing is found.
        /// </summary>
        private static TokenResponse Validate(TokenRequest request, IEnumerable<BacnetObject> bacnetObjects,
            System.Func<Dictionary<uint, List<BacnetObject>>, List<BacnetObject>, bool, TokenResponse> response)
        {
            // Only published objects are checked; a null list counts as empty.
            var published = (bacnetObjects ?? Enumerable.Empty<BacnetObject>()).Where(o => o.IsPublished).ToList();

            // Keyed by Identifier, and objects without one are left out of this check. Two
            // published objects with the same identifier give one entry holding both.
            var duplicates = published
                .Where(o => o.Identifier.HasValue)
                .GroupBy(o => o.Identifier.Value)
                .Where(g => g.Count() > 1)
                .ToDictionary(g => g.Key, g => g.ToList());
            // Example: instance numbers null, -1 and 4194303 are each invalid, while 0 and 4194302
            // pass.
            var invalid = published
                .Where(o => !o.InstanceNumber.HasValue || o.InstanceNumber < 0 || o.InstanceNumber > MaxInstanceNumber)
                .ToList();

            // The limit flag becomes true at 501 published objects; 500 are allowed.
            return response(duplicates.Count > 0 ? duplicates : null,
                invalid.Count > 0 ? invalid : null,
                published.Count > MaxPublishedObjects);
        }
    }
}
