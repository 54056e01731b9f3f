/*
 * Builds the BACnet gateway's map from the project and keeps it in one shared instance.
 * CreateProviders turns each module and function into a provider of objects, numbers the new
 * objects and checks the map. The user's choices reach the workspace database in two steps:
 * RebuildDataAccessRepository copies them from the providers into the stored data, and
 * SaveDataAccessToDb writes that data. The export methods read only objects that are published and
 * whose provider is also published. The provider dictionary, the stored data, the conflict flag
 * and the JSON buffer are state that the calls share, so their order matters.
 */
using Newtonsoft.Json;
using NLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using FENTATIA.DataAccess.Models.DbBacnet;
using FENTATIA.EngUnit;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.GatewayBacnet.Map;
using FENTATIA.Model.GatewayBacnet.Serialization;
using FENTATIA.ObjectModel.GatewayBacnet;
using static FENTATIA.Common.Used;
using NoteBac = FENTATIA.Model.GatewayBacnet.Note.Note.NoteBac;

namespace FENTATIA.Model.GatewayBacnet
{
    /// <summary>
    /// The BACnet gateway of the controller: builds one provider per module and function with the
    /// objects it publishes, keeps the user's choices (instance numbers, priority, COV, published)
    /// in the workspace database, numbers and checks the objects, and writes them out as
    /// installation_bacnet.json and as EDE files.
    /// </summary>
    public class GatewayBacnet : IGatewayBacnet
    {
        /// <summary>
        /// Most objects the controller's BACnet server publishes.
        /// </summary>
        public const int MaxPublishedObjects = 500;

        /// <summary>
        /// The user's choices as stored in the workspace database: providers keyed by the Id text,
        /// objects keyed by KeyName. Only LoadRepositoryFromDb and RebuildDataAccessRepository fill
        /// it, and both clear it first.
        /// </summary>
        private readonly BacnetModel _DataAccessRepository;
        /// <summary>
        /// The live map, keyed by provider Id; CreateProviders clears it and builds it again from
        /// the project.
        /// </summary>
        private readonly IDictionary<int, BacnetInfoProvider> _BacnetProviderRepository;
        private readonly IDbBacnetRepository _DataAccessBacnet;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Holds the text made by CreateFileJson until GetFileJson reads and empties it; it stays
        /// null until CreateFileJson first runs.
        /// </summary>
        private StringBuilder _JsonContent;
        /// <summary>
        /// Set only by BuildVerifyName, so it describes the map as it was at the last check.
        /// </summary>
        private bool _mapInConflict;

        /// <summary>
        /// The static constructor runs once, before first use, so there is one shared instance and
        /// the null test always passes at this point.
        /// </summary>
        static GatewayBacnet()
        {
            if (Instance == null)
                Instance = new GatewayBacnet();
        }

        public static GatewayBacnet Instance
        {
            get;
        }

        private GatewayBacnet()
        {
            _DataAccessBacnet = new DbBacnetRepository();
            _BacnetProviderRepository = new Dictionary<int, BacnetInfoProvider>();
            _DataAccessRepository = new BacnetModel();
        }

        /// <summary>
        /// Both properties resolve their singleton on every access, so they always see the current
        /// workspace and project.
        /// </summary>
        private static WorkSpace.WorkSpace WorkSpace => FENTATIA.Model.WorkSpace.WorkSpace.Instance;

        private static Project.Project Project => FENTATIA.Model.Project.Project.GetInstance();

        #region Repository

        /// <summary>
        /// Clears the providers, the stored data and the export buffer.
        /// </summary>
        public void Reset()
        {
            // The stored data is cleared here too, so saving after Reset without loading or
            // rebuilding writes empty lists.
            _BacnetProviderRepository.Clear();
            _DataAccessRepository.ProviderList.Clear();
            _DataAccessRepository.ObjectList.Clear();
            _JsonContent?.Clear();
            _mapInConflict = false;
        }

        public void LoadRepositoryFromDb()
        {
            // Clears first so that entries left from an earlier workspace do not mix with the
            // loaded ones.
            _DataAccessRepository.ProviderList.Clear();
            _DataAccessRepository.ObjectList.Clear();
            _DataAccessBacnet.LoadBacnetObjects(_DataAccessRepository);
        }

        public void SaveDataAccessToDb()
        {
            // Writes the stored data as it stands; changes made on providers reach it only after
            // RebuildDataAccessRepository.
            _DataAccessBacnet.SaveBacnetObjects(_DataAccessRepository);
        }

        /// <summary>
        /// Replaces the stored data with the user's choices held by the current providers: providers
        /// by their Id as text, objects by KeyName (a later object with the same key wins).
        /// </summary>
        public void RebuildDataAccessRepository()
        {
            // Clearing first drops the choices for objects that are no longer in the map.
            _DataAccessRepository.ProviderList.Clear();
            _DataAccessRepository.ObjectList.Clear();
            foreach (var val in _BacnetProviderRepository)
            {
                // Provider keys are the integer Id as text, e.g. Id 42 gives the key "42", which
                // is what GetBacnetProviderData expects.
                var prov = new BacnetDataProvider { Key = val.Value.Id.ToString() };
                _DataAccessRepository.ProviderList[prov.Key] = prov;

                foreach (var obj in GetProviderObjectsOrdered(val.Value))
                {
                    // An object with no KeyName can't be matched on reload, so it is not stored.
                    if (obj.KeyName == null)
                        continue;
                    // Cov and CovEnable are kept on SizeInfo; an object with no SizeInfo is stored
                    // as COV off with an increment of 0.
                    _DataAccessRepository.ObjectList[obj.KeyName] = new BacnetDataObject
                    {
                        Key = obj.KeyName,
                        OverwriteBacnetObject = obj.OverwriteBacnetObject,
                        InstanceAuto = obj.InstanceAuto,
                        InstanceUser = obj.InstanceUser,
                        OverwriteInstance = obj.OverwriteInstance,
                        Priority = obj.Priority,
                        CovEnable = obj.SizeInfo?.CovEnable ?? false,
                        Cov = obj.SizeInfo?.Cov ?? 0,
                        Published = obj.Published
                    };
                }
            }
        }

        public BacnetDataProvider GetBacnetProviderData(string key)
        {
            // A null key or an unknown key gives null rather than an exception, so callers must
            // check the result.
            if (key != null && _DataAccessRepository.ProviderList.ContainsKey(key))
                return _DataAccessRepository.ProviderList[key];
            return null;
        }

        public BacnetDataObject GetBacnetObjectData(string key)
        {
            if (key != null && _DataAccessRepository.ObjectList.ContainsKey(key))
                return _DataAccessRepository.ObjectList[key];
            return null;
        }

        public IDictionary<int, BacnetInfoProvider> GetBacnetProviders()
        {
            // Returns the dictionary itself, so a caller's changes alter the gateway's map.
            return _BacnetProviderRepository;
        }

        public BacnetInfoProvider GetBacnetProvider(int id)
        {
            if (_BacnetProviderRepository.ContainsKey(id))
                return _BacnetProviderRepository[id];
            return null;
        }

        public void AddBacnetProvider(BacnetInfoProvider bacnetInfoProvider)
        {
            // A second provider with the same Id is ignored and the first one is kept.
            if (!_BacnetProviderRepository.ContainsKey(bacnetInfoProvider.Id))
                _BacnetProviderRepository.Add(bacnetInfoProvider.Id, bacnetInfoProvider);
        }

        /// <summary>
        /// The objects of a provider: its own, then those of its groups and their nested groups,
        /// ordered by Index.
        /// </summary>
        public IList<BacnetInfoObject> GetProviderObjectsOrdered(BacnetInfoProvider prov)
        {
            var res = new List<BacnetInfoObject>();
            // A null provider gives an empty list, so the callers that chain this through
            // SelectMany need no null check.
            if (prov == null)
                return res;

            res.AddRange(prov.Objects);
            foreach (var gr in prov.Groups)
                AddGroupObjects(gr, res);
            // The sort is stable, so objects with equal Index keep their order of collection:
            // first the provider's own objects, then the group objects depth-first.
            return res.OrderBy(o => o.Index).ToList();
        }

        private static void AddGroupObjects(BacnetInfoGroup grp, List<BacnetInfoObject> res)
        {
            res.AddRange(grp.Objects);
            foreach (var sub in grp.Groups)
                AddGroupObjects(sub, res);
        }

        /// <summary>
        /// The name of the group that holds the object with the given id, nested groups included;
        /// the provider's own name for its own objects, and "" when the provider does not hold it.
        /// </summary>
        public string FindGroupNameByObjId(BacnetInfoProvider prov, int objId)
        {
            // The provider's own objects come first; then the groups are searched depth-first in
            // their listed order, and the first match wins.
            if (prov == null)
                return "";
            if (prov.Objects.Any(o => o.Id == objId))
                return prov.Name;
            return prov.Groups.Select(g => FindGroupName(g, objId)).FirstOrDefault(n => n != null) ?? "";
        }

        private static string FindGroupName(BacnetInfoGroup grp, int objId)
        {
            if (grp.Objects.Any(o => o.Id == objId))
                return grp.Name;
            // Gives null, not "", when no match is found, so the caller's FirstOrDefault can go on
            // to the next group.
            return grp.Groups.Select(g => FindGroupName(g, objId)).FirstOrDefault(n => n != null);
        }

        private IEnumerable<BacnetInfoObject> AllObjects()
        {
            // Includes unpublished providers and objects; callers filter as they need.
            return _BacnetProviderRepository.Values.SelectMany(GetProviderObjectsOrdered);
        }

        #endregion Repository

        #region Map

        /// <summary>
        /// Rebuilds every provider from the project's modules and functions, fills full names and
        /// published flags, then gives instance numbers to new objects and checks the map.
        /// </summary>
        public void CreateProviders()
        {
            // The old providers are dropped, so new map objects start with fresh state;
            // AddBacnetProvider is the method here that adds providers back.
            _BacnetProviderRepository.Clear();

            foreach (IModule module in Project.GetAllModules())
            {
                Map.Map.BuidMapModule(module);
            }

            foreach (IFunction fun in Project.GetAllFunctions())
            {
                BuildMapFunction(fun);
            }

            foreach (var val in _BacnetProviderRepository)
            {
                // Full names are built from path and name with spaces, e.g. Path "Floor1" and Name
                // "Relay" give "Floor1 Relay", and its object labelled "State" becomes "Floor1
                // Relay State".
                var path = val.Value.Path + " " + val.Value.Name;
                val.Value.FullName = path;
                foreach (var obj in val.Value.Objects)
                    obj.FullName = path + " " + obj.Label;
                foreach (var gr in val.Value.Groups)
                    SetGroupFullName(gr, path);
            }
            // This must run before any export, because GetPublishedObjects skips every provider
            // whose flag is false.
            UpdatePublishedProviders();

            // Numbers are given before the check, because BuildVerifyName tests each object's
            // instance number for range and uniqueness.
            BuildInstanceNumber(null);
            // Duplicate names are found by FullName, so the names must be set, as they are above,
            // before this check runs.
            BuildVerifyName();
        }

        private static void SetGroupFullName(BacnetInfoGroup grp, string path)
        {
            grp.FullName = path + " " + grp.Name;
            foreach (var obj in grp.Objects)
                obj.FullName = grp.FullName + " " + obj.Label;
            // Nested groups take the provider path plus their own name, not the name of the group
            // that holds them.
            foreach (var sub in grp.Groups)
                SetGroupFullName(sub, path);
        }

        /// <summary>
        /// A provider is published when any of its objects is.
        /// </summary>
        public void UpdatePublishedProviders()
        {
            // Recomputes every flag from scratch, so it must run again after any object's
            // Published flag changes.
            foreach (var val in _BacnetProviderRepository)
                val.Value.Published = GetProviderObjectsOrdered(val.Value).Any(o => o.Published);
        }

        /// <summary>
        /// Marks each signal as used or not by the gateway.
        /// </summary>
        public void Compile()
        {
            foreach (var obj in AllObjects())
            {
                // Only signal objects carry a used flag; an unpublished signal is marked as not
                // used by the gateway.
                if (obj.IsSignal)
                    obj.Element.UpdateUsedFlag(UsedEnum.Bacnet, obj.Published);
            }
        }

        private void BuildMapFunction(IFunction iFun)
        {
            // A null function, or a part number not listed below, gets no provider and so adds
            // nothing to the map.
            if (iFun == null)
                return;

            // Every builder gets the same predefined-function view; the part number alone picks
            // the builder.
            var fb = iFun.GetAsPredefinedFunction();
            switch (iFun.GetPartNumber())
            {
                case "FxAlarm": MapFxAlarm.BuildMap(fb); break;
                case "FxAnalogOutput10V": MapFxAnalogOutput10V.BuildMap(fb); break;
                case "FxDctOutputAnalog": MapFxDctOutputAnalog.BuildMap(fb); break;
                case "FxDctOutputDigital": MapFxDctOutputDigital.BuildMap(fb); break;
                case "FxDctOutputMultistate": MapFxDctOutputMultistate.BuildMap(fb); break;
                case "FxAstronomicalClock": MapFxAstronomicalClock.BuildMap(fb); break;
                case "FxCalendar": MapFxCalendar.BuildMap(fb); break;
                case "FxCarHeating": MapFxCarHeating.BuildMap(fb); break;
                case "FxComparator": MapFxComparator.BuildMap(fb); break;
                case "FxCounter": MapFxCounter.BuildMap(fb); break;
                case "FxCounterAlarm": MapFxCounterAlarm.BuildMap(fb); break;
                case "FxHourCounter": MapFxHourCounter.BuildMap(fb); break;
                case "FxIntruderMain": MapFxIntruderMain.BuildMap(fb); break;
                case "FxIntruderZone": MapFxIntruderZone.BuildMap(fb); break;
                case "FxMath": MapFxMath.BuildMap(fb); break;
                case "FxMotor": MapFxMotor.BuildMap(fb); break;
                case "FxMultigate": MapFxMultigate.BuildMap(fb); break;
                case "FxSequence": MapFxSequence.BuildMap(fb); break;
                case "FxSiren": MapFxSiren.BuildMap(fb); break;
                case "FxSmartCalendar": MapFxSmartCalendar.BuildMap(fb); break;
                case "FxSmartLight": MapFxSmartLight.BuildMap(fb); break;
                case "FxSwitch": MapFxSwitch.BuildMap(fb); break;
                case "FxTemperatureSystem": MapFxTemperatureSystem.BuildMap(fb); break;
                case "FxTemperatureZone": MapFxTemperatureZone.BuildMap(fb); break;
                case "FxTimerDelay": MapFxTimerDelay.BuildMap(fb); break;
                case "FxTimerInterval": MapFxTimerInterval.BuildMap(fb); break;
                case "FxTimerRecycle": MapFxTimerRecycle.BuildMap(fb); break;
            }
        }

        /// <summary>
        /// The standard BACnet object type a gateway object is published as; the gateway's own
        /// kinds (above 100) publish as their base type.
        /// </summary>
        public static BacEnum.Obj GetBaseObject(BacEnum.Obj obj)
        {
            // Types under 100 and LargeAnalogValue fall to the default branch and map to
            // themselves, e.g. AovMem maps to ANALOG_VALUE and ANALOG_VALUE stays ANALOG_VALUE.
            switch (obj)
            {
                case BacEnum.Obj.AoiInput:
                case BacEnum.Obj.AnalogInputSeconds:
                    return BacEnum.Obj.ANALOG_INPUT;
                case BacEnum.Obj.AoiOutput:
                    return BacEnum.Obj.ANALOG_OUTPUT;
                case BacEnum.Obj.AovMem:
                case BacEnum.Obj.AnalogValueSeconds:
                case BacEnum.Obj.AnalogValueInt:
                    return BacEnum.Obj.ANALOG_VALUE;
                case BacEnum.Obj.BosInput:
                    return BacEnum.Obj.BINARY_INPUT;
                case BacEnum.Obj.BosOutput:
                    return BacEnum.Obj.BINARY_OUTPUT;
                case BacEnum.Obj.BosMem:
                case BacEnum.Obj.BinaryValue8:
                    return BacEnum.Obj.BINARY_VALUE;
                // BinaryValue32 is published as a bit string, not as a binary value.
                case BacEnum.Obj.BinaryValue32:
                case BacEnum.Obj.BitStringInput:
                    return BacEnum.Obj.BITSTRING_VALUE;
                case BacEnum.Obj.MsiInput:
                    return BacEnum.Obj.MULTI_STATE_INPUT;
                case BacEnum.Obj.MsiOutput:
                    return BacEnum.Obj.MULTI_STATE_OUTPUT;
                // A function flag is published as a multi-state value.
                case BacEnum.Obj.MultiStateFxFlag:
                    return BacEnum.Obj.MULTI_STATE_VALUE;
                default:
                    return obj;
            }
        }

        /// <summary>
        /// The instance number an object is published with: the user's when overwritten, else the
        /// generated one.
        /// </summary>
        public static int GetInstance(BacnetInfoObject obj)
        {
            // InstanceUser is used only while OverwriteInstance is set; otherwise any value it
            // holds is ignored.
            return obj.OverwriteInstance ? obj.InstanceUser : obj.InstanceAuto;
        }

        /// <summary>
        /// With no request, objects without a generated number (-1) get the next number after the
        /// highest one their object type uses. With a request, the generated numbers of each
        /// requested type are given again in order from the requested start.
        /// </summary>
        public void BuildInstanceNumber(BuilInstanceNumberRequest req)
        {
            // The order is provider Index, then provider Id, then object Index, so renumbering
            // gives the same result each time the map is unchanged.
            var objects = _BacnetProviderRepository.Values.OrderBy(p => p.Index).ThenBy(p => p.Id)
                .SelectMany(GetProviderObjectsOrdered).ToList();

            // Numbers are counted per published type, so an AovMem and an ANALOG_VALUE object draw
            // from one sequence.
            foreach (var byType in objects.GroupBy(o => GetBaseObject(o.BacnetObject)))
            {
                if (req != null)
                {
                    // The types that were not requested keep their numbers unchanged.
                    if (!req.IsRequest(byType.Key))
                        continue;
                    // Every object of a requested type is renumbered, even if the user has
                    // overwritten it; InstanceUser is left alone, so the user's number still
                    // applies when published.
                    int next = GetRequestStart(req, byType.Key);
                    foreach (var obj in byType)
                        obj.InstanceAuto = next++;
                }
                else
                {
                    // For example, AV objects with InstanceAuto 0, 1 and -1 and one overwritten
                    // with InstanceUser 5 give a highest number of 5, so the -1 object gets 6.
                    // Each group holds at least one object, so DefaultIfEmpty only guards the
                    // empty case.
                    int next = byType.Select(o => Math.Max(o.InstanceAuto, o.OverwriteInstance ? o.InstanceUser : -1))
                        .DefaultIfEmpty(-1).Max() + 1;
                    // Only the unnumbered objects change, so existing numbers stay stable across
                    // rebuilds.
                    foreach (var obj in byType.Where(o => o.InstanceAuto < 0))
                        obj.InstanceAuto = next++;
                }
            }
        }

        private static int GetRequestStart(BuilInstanceNumberRequest req, BacEnum.Obj obj)
        {
            switch (obj)
            {
                case BacEnum.Obj.ANALOG_INPUT: return req.AiStart;
                case BacEnum.Obj.ANALOG_OUTPUT: return req.AoStart;
                case BacEnum.Obj.ANALOG_VALUE: return req.AvStart;
                case BacEnum.Obj.BINARY_INPUT: return req.BiStart;
                case BacEnum.Obj.BINARY_OUTPUT: return req.BoStart;
                case BacEnum.Obj.BINARY_VALUE: return req.BvStart;
                case BacEnum.Obj.MULTI_STATE_INPUT: return req.MiStart;
                case BacEnum.Obj.MULTI_STATE_OUTPUT: return req.MoStart;
                case BacEnum.Obj.BITSTRING_VALUE: return req.BsStart;
            }
            // A type with no start field in the request, such as MULTI_STATE_VALUE or
            // LargeAnalogValue, starts at 0.
            return 0;
        }

        /// <summary>
        /// Checks the published objects: an instance number outside 0..MapObject.AddressMax is
        /// OverRange; two objects of the same type with the same number, or with the same name, are
        /// both MapConflict; the rest are Ok. Objects not published are NA.
        /// </summary>
        public void BuildVerifyName()
        {
            // All statuses are set again on each call, so a conflict cleared by the user
            // disappears on the next check.
            _mapInConflict = false;
            var published = new List<BacnetInfoObject>();
            foreach (var obj in AllObjects())
            {
                obj.Status = MapStatus.NA;
                if (!obj.Published)
                    continue;
                int instance = GetInstance(obj);
                // An object that is out of range is kept out of the conflict checks, so it shows
                // as OverRange even when it would also clash.
                if (instance < 0 || instance > MapObject.AddressMax)
                {
                    obj.Status = MapStatus.OverRange;
                    continue;
                }
                obj.Status = MapStatus.Ok;
                published.Add(obj);
            }

            // A clash on type and number and a clash on name are found separately; an object in
            // both is simply set to MapConflict twice. Every member of a clashing group is marked,
            // not just the later ones.
            var conflicts = published.GroupBy(o => new { Type = GetBaseObject(o.BacnetObject), Instance = GetInstance(o) })
                .Where(g => g.Count() > 1).SelectMany(g => g)
                .Concat(published.GroupBy(o => o.FullName).Where(g => g.Count() > 1).SelectMany(g => g));
            foreach (var obj in conflicts)
            {
                obj.Status = MapStatus.MapConflict;
                _mapInConflict = true;
            }
        }

        public bool IsMapInConflict()
        {
            return _mapInConflict;
        }

        public int GetPublishedCount()
        {
            return AllObjects().Count(o => o.Published);
        }

        public bool IsOverMaxPublished()
        {
            // The limit is inclusive: 500 published objects pass and 501 fail.
            return GetPublishedCount() > MaxPublishedObjects;
        }

        #endregion Map

        #region Json

        public string GetFileJson()
        {
            string result = string.Empty;
            // The buffer is emptied on read, so a second call returns "" until CreateFileJson runs
            // again.
            if (_JsonContent != null)
            {
                result = _JsonContent.ToString();
                _JsonContent.Clear();
            }
            return result;
        }

        /// <summary>
        /// Writes the settings, every published and visible object of the published providers, and
        /// the state texts of the notes those objects refer to.
        /// </summary>
        public void CreateFileJson()
        {
            // The bacnet settings come from the workspace at each call, so the file reflects the
            // current settings.
            var bnModel = new BacnetJson { Settings = WorkSpace.GetBacnetSettings() };

            foreach (var obj in GetPublishedObjects())
            {
                bnModel.Items.Add(GetObj(obj));
                // Each note is written once, under its integer reference, however many objects
                // share it; a note that GetNote can't find is left out.
                if (obj.NoteReference != NoteBac.None && !bnModel.Enums.ContainsKey((int)obj.NoteReference))
                {
                    var note = Note.Note.GetNote(obj.NoteReference);
                    if (note != null)
                        bnModel.Enums[(int)obj.NoteReference] = note.Map64;
                }
            }

            // A new builder replaces any text not yet read by GetFileJson.
            _JsonContent = new StringBuilder();
            _JsonContent.Append(JsonConvert.SerializeObject(bnModel, new JsonSerializerSettings { Formatting = Formatting.Indented }));
        }

        private IEnumerable<BacnetInfoObject> GetPublishedObjects()
        {
            // An object must be published, in a published provider and visible to be exported.
            return _BacnetProviderRepository.Values.Where(p => p.Published)
                .SelectMany(GetProviderObjectsOrdered)
                .Where(o => o.Published && !o.IsNotVisible);
        }

        private static BacnetXmlObjectJson GetObj(BacnetInfoObject obj)
        {
            // When SizeInfo is null the defaults are a multiplier of 1, min and max of 0, COV off,
            // and the object's own UnitCode.
            var size = obj.SizeInfo;
            return new BacnetXmlObjectJson
            {
                ObjectType = (int)GetBaseObject(obj.BacnetObject),
                Instance = GetInstance(obj),
                Name = obj.FullName,
                Description = obj.Label,
                OwnerId = obj.Id,
                AssetName = obj.AssetName,
                AssetTag = obj.AssetTag,
                Priority = obj.Priority,
                UnitCode = size?.UnitCode ?? obj.UnitCode,
                Resolution = SizeBacHelper.GetBacnetResolution(size?.Resolution ?? 0),
                Mul = size?.Multiplier ?? 1,
                Min = size?.Min ?? 0,
                Max = size?.Max ?? 0,
                CovEnable = size?.CovEnable ?? false,
                Cov = size?.Cov ?? 0,
                Note = (int)obj.NoteReference
            };
        }

        #endregion Json

        #region EDE

        /// <summary>
        /// The EDE data sheet (engineering data exchange): one row per published object with the
        /// device's instance, the object's name, type, instance, description, range, whether it can
        /// be written, COV support, state-text reference and unit code.
        /// </summary>
        public void CreateEdeFile(FileInfo file)
        {
            // The settings may be null; then the project name and the device instance columns are
            // left empty.
            var settings = WorkSpace.GetBacnetSettings();
            var sb = new StringBuilder();
            sb.AppendLine("#Engineering-Data-Exchange - B.I.G.-EU");
            sb.AppendLine("PROJECT_NAME;" + settings?.DeviceName);
            sb.AppendLine("VERSION_OF_REFERENCEFILE;1");
            // The time is the local clock at export.
            sb.AppendLine("TIMESTAMP_OF_LAST_CHANGE;" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            sb.AppendLine("AUTHOR_OF_LAST_CHANGE;");
            sb.AppendLine("VERSION_OF_LAYOUT;2.2");
            sb.AppendLine("#mandatory;mandatory;mandatory;mandatory;mandatory;optional;optional;optional;optional;optional;optional;optional;optional;optional;optional;optional");
            // This header names sixteen columns, and each row below joins sixteen values in the
            // same order.
            sb.AppendLine("# keyname;device obj.-instance;object-name;object-type;object-instance;description;present-value-default;min-present-value;max-present-value;settable;supports COV;hi-limit;low-limit;state-text-reference;unit-code;vendor-specific-address");

            foreach (var obj in GetPublishedObjects())
            {
                var baseObj = GetBaseObject(obj.BacnetObject);
                // Outputs and values are writable ("W"); inputs, bit strings and large analog
                // values are read-only ("R").
                var settable = baseObj == BacEnum.Obj.ANALOG_OUTPUT || baseObj == BacEnum.Obj.ANALOG_VALUE ||
                               baseObj == BacEnum.Obj.BINARY_OUTPUT || baseObj == BacEnum.Obj.BINARY_VALUE ||
                               baseObj == BacEnum.Obj.MULTI_STATE_OUTPUT || baseObj == BacEnum.Obj.MULTI_STATE_VALUE;
                sb.AppendLine(string.Join(";",
                    obj.KeyName,
                    settings?.Identifier,
                    obj.FullName,
                    (int)baseObj,
                    GetInstance(obj),
                    obj.Label,
                    obj.ValueDefault,
                    obj.SizeInfo?.Min,
                    obj.SizeInfo?.Max,
                    settable ? "W" : "R",
                    obj.SizeInfo != null && obj.SizeInfo.CovEnable ? "Y" : "N",
                    string.Empty,
                    string.Empty,
                    obj.NoteReference == NoteBac.None ? string.Empty : ((int)obj.NoteReference).ToString(),
                    obj.SizeInfo?.UnitCode ?? obj.UnitCode,
                    string.Empty));
            }
            // Overwrites any file already at that path.
            File.WriteAllText(file.FullName, sb.ToString());
        }

        /// <summary>
        /// The object types the EDE data sheet uses, with their names.
        /// </summary>
        public void CreateEdeFileObjTypes(FileInfo file)
        {
            var sb = new StringBuilder();
            sb.AppendLine("#Encoding of BACnet Object Types;");
            sb.AppendLine("#Code;Object Type;");
            // Each published type is listed once, sorted by its standard code, with the name of
            // the enum value.
            foreach (var type in GetPublishedObjects().Select(o => GetBaseObject(o.BacnetObject)).Distinct().OrderBy(t => (int)t))
                sb.AppendLine((int)type + ";" + type + ";");
            File.WriteAllText(file.FullName, sb.ToString());
        }

        /// <summary>
        /// The state texts of every note the published objects refer to, one row per note.
        /// </summary>
        public void CreateEdeFileStateTexts(FileInfo file)
        {
            var sb = new StringBuilder();
            sb.AppendLine("#State Texts;");
            sb.AppendLine("#Reference Number;Text 1;Text 2;...;");
            // Notes are listed once each, sorted by reference number, in the same set the data
            // sheet points to.
            foreach (var key in GetPublishedObjects().Select(o => o.NoteReference).Where(k => k != NoteBac.None).Distinct().OrderBy(k => (int)k))
            {
                var note = Note.Note.GetNote(key);
                // A note that is missing or has no texts gets no row, even though the data sheet
                // may still refer to it.
                if (note?.Map == null)
                    continue;
                // The texts are written in key order, so the first text matches the lowest state
                // key.
                sb.AppendLine((int)key + ";" + string.Join(";", note.Map.OrderBy(m => m.Key).Select(m => m.Value)) + ";");
            }
            File.WriteAllText(file.FullName, sb.ToString());
        }

        /// <summary>
        /// The engineering units the published objects use, by BACnet unit code.
        /// </summary>
        public void CreateEdeFileUnits(FileInfo file)
        {
            var sb = new StringBuilder();
            sb.AppendLine("#Encoding of BACnet Engineering Units;");
            sb.AppendLine("#Code;Unit Text;");
            // Uses the same fallback as the data sheet, SizeInfo's unit first, so the codes match
            // the data sheet's unit column.
            foreach (var code in GetPublishedObjects().Select(o => o.SizeInfo?.UnitCode ?? o.UnitCode).Distinct().OrderBy(c => c))
                sb.AppendLine(code + ";" + (EngUnitHelper.BacEnum)code + ";");
            File.WriteAllText(file.FullName, sb.ToString());
        }

        #endregion EDE
    }
}
