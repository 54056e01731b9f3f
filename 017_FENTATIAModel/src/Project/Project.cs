/*
 * Holds the one in-memory project configuration: locations, functions, modules, submaster
 * networks, groups and signals, each in a set with an id-keyed index, plus sets of ids inserted
 * and removed since the last Reset. Insert walks an element's groups and signals into the sets and
 * indexes, and Delete takes one element out and records its id, keeping each set and its index in
 * step. RestoreElements rebuilds everything from the database repository in three passes (load the
 * info list, instantiate elements, relink parents and providers), and SaveDataAccessToDb fills
 * that same info list from the live sets and writes it. The repository's info list is shared state
 * between these two and the GetElementInfo queries. AddressCheck validates Modbus and SIN
 * addresses into each module's AddressStatus, and the CreateFileJson methods build JSON text that
 * the matching GetFileJson call hands out once.
 */
using NLog;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using FENTATIA.Common;
using FENTATIA.DataAccess.Models.DbElement;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Locations;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Modules.Dali;
using FENTATIA.Model.Core.Modules.Net;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.Model.Project.Serialization;
using FENTATIA.Model.Project.Serialization.Functions;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.WorkSpace;
using FENTATIA.Model.WorkSpace.Events;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty;
using FENTATIA.ObjectModel.OptionModels.Functions.Genericproperty.LocalGroup;
using FENTATIA.ObjectModel.OptionModels.Modules.BaseSin;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using FENTATIA.ObjectModel.OptionModels.Signals;
using FENTATIA.ObjectModel.Element;
using Function = FENTATIA.Model.Core.Functions.Function;
using Location = FENTATIA.Model.Core.Locations.Location;
using Module = FENTATIA.Model.Core.Modules.Module;
using Signal = FENTATIA.Model.Core.Signals.Signal;

namespace FENTATIA.Model.Project
{

    /// <summary>
    /// Implements IProject and IResettable. The private constructor and the static readonly field
    /// make it a single process-wide object whose collections are created once and later emptied by
    /// Reset, never replaced.
    /// </summary>
    public class Project : IProject, FENTATIA.ObjectModel.Interfaces.IResettable
    {
        #region Singleton

        /// <summary>
        /// Assigned by the static constructor, which the runtime runs once before the class is
        /// first used, so GetInstance returns the same object on every call.
        /// </summary>
        private static readonly Project _installation;
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        static Project()
        {
            if (_installation == null)
            {
                _installation = new Project();
            }
        }

        public static Project GetInstance() => _installation;

        #endregion

        #region Fields

        /// <summary>
        /// This class only sets these counters, to zero, in Reset.
        /// </summary>
        public int OrderNumberModule { get; set; }
        public int OrderNumberFunction { get; set; }

        public bool GetRemindUpdateUwpTool { get; set; }

        #endregion

        #region Unique Element accessors

        /// <summary>
        /// Id-keyed indexes kept in step with the matching All* sets by the Insert* and Delete*
        /// methods. They give direct lookup by UId, while Delete* searches the sets linearly by
        /// UId.
        /// </summary>
        private readonly Dictionary<int, IElement> _locById = new Dictionary<int, IElement>();
        private readonly Dictionary<int, IElement> _funById = new Dictionary<int, IElement>();
        private readonly Dictionary<int, IElement> _modById = new Dictionary<int, IElement>();
        private readonly Dictionary<int, IElement> _grpById = new Dictionary<int, IElement>();
        private readonly Dictionary<int, IElement> _sigById = new Dictionary<int, IElement>();
        /// <summary>
        /// Ids of the modules held in AllSubmasters. InsertModule uses the return value of Add on
        /// this set so an INet module enters AllSubmasters only once, even when inserted again.
        /// </summary>
        private readonly HashSet<int> _submasterIds = new HashSet<int>();

        /// <summary>
        /// Each Get* lookup returns null for an unknown id instead of throwing. A SystemFunction
        /// set through Insert is not placed in _funById, so GetFunction does not find it.
        /// </summary>
        public IElement GetLocation(int id)
        {
            return _locById.TryGetValue(id, out var iLoc) ? iLoc : null;
        }

        public IElement GetFunction(int id)
        {
            return _funById.TryGetValue(id, out var iFun) ? iFun : null;
        }

        public IElement GetModule(int id)
        {
            return _modById.TryGetValue(id, out var iMod) ? iMod : null;
        }

        public IElement GetGroup(int id)
        {
            return _grpById.TryGetValue(id, out var iGrp) ? iGrp : null;
        }

        public IElement GetSignal(int id)
        {
            return _sigById.TryGetValue(id, out var iSig) ? iSig : null;
        }

        #endregion

        #region Payload

        /// <summary>
        /// Groups, signals and the SystemFunction are not counted, so a project holding only the
        /// SystemFunction, or only groups and signals, reports empty.
        /// </summary>
        public bool IsEmptyConfiguration()
        {
            return (AllLocations.Count + AllFunctions.Count + AllModules.Count + AllSubmasters.Count) == 0;
        }

        /// <summary>
        /// Returns the object to its freshly constructed state: every element set, index and
        /// dirtiness set is cleared, both order counters go back to zero, IdHelper is reset and the
        /// repository's info list is emptied. The sets are cleared in place, so anyone holding a
        /// reference to AllModules or the others sees them empty afterwards.
        /// </summary>
        public void Reset()
        {
            SystemFunction = null;
            AllLocations.Clear();
            AllFunctions.Clear();
            AllModules.Clear();
            AllSubmasters.Clear();
            AllGroups.Clear();
            AllSignals.Clear();
            _locById.Clear();
            _funById.Clear();
            _modById.Clear();
            _grpById.Clear();
            _sigById.Clear();
            _submasterIds.Clear();

            NewLocations.Clear();
            NewFunctions.Clear();
            NewModules.Clear();
            NewGroups.Clear();
            NewSignals.Clear();
            RemovedLocations.Clear();
            RemovedFunctions.Clear();
            RemovedModules.Clear();
            RemovedGroups.Clear();
            RemovedSignals.Clear();
            AllItemsToBeRefreshed.Clear();

            OrderNumberModule = 0;
            OrderNumberFunction = 0;
            IdHelper.Reset();
            _dataAccessRepository.InfoList.Clear();
        }

        /// <summary>
        /// Rebuilds the gear and device maps of every INetDali2 module from scratch. The maps are
        /// cleared first so repeated calls do not pile up entries; then each module with part
        /// number Dali2Gear or Dali2Dev is added to the map of its Provider, and one whose Provider
        /// is not an INetDali2 is skipped. Provider links must already be set when this runs.
        /// </summary>
        public void BuildGwDali()
        {
            foreach (var obj in AllModules.Where(o => o is INetDali2))
            {
                INetDali2 iGwDali = obj as INetDali2;
                iGwDali.ClearGearMap();
                iGwDali.ClearDeviceMap();
            }
            foreach (var obj in AllModules.Where(o => o.GetPartNumber() == "Dali2Gear"))
            {
                if (obj.Provider is INetDali2 iGwDali)
                {
                    iGwDali.AddToGearMap(obj as IGwGear);
                }
            }
            foreach (var obj in AllModules.Where(o => o.GetPartNumber() == "Dali2Dev"))
            {
                if (obj.Provider is INetDali2 iGwDali)
                {
                    iGwDali.AddToDeviceMap(obj as IGwDev);
                }
            }
        }

        /// <summary>
        /// These shortcuts fetch the shared instances on every access instead of caching them in
        /// fields.
        /// </summary>
        private static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace { get => FENTATIA.Model.WorkSpace.WorkSpace.Instance; }
        private static IdHelper IdHelper { get => IdHelper.GetInstance(); }
        private static FENTATIA.Events.IEventService EventSrv { get => FENTATIA.Events.FactoryEventService.GetEventService(); }

        /// <summary>
        /// Sets AddressStatus on modules in two independent checks. For the first module of each
        /// DCT master type and for every TCP converter, it collects Modbus keys for that module's
        /// children and marks each child NotValid, Duplicated or Ok. The map is rebuilt per master,
        /// so duplicates are only looked for within one master's subtree. The second half checks
        /// SIN addresses across all modules with a BaseSin global property.
        /// </summary>
        public void AddressCheck()
        {
            // FirstOrDefault means only one module of each of these master types is checked; any
            // further module of the same type is not visited.
            var iMod = AllModules.FirstOrDefault(o => o.ObjectType == ObjectTypes.ObjEnum.DCTMASTERRS485A);
            if (iMod != null)
            {
                BuildMapModbusId(iMod);
                CheckModbusId();
            }
            iMod = AllModules.FirstOrDefault(o => o.ObjectType == ObjectTypes.ObjEnum.DCTMASTERRS485B);
            if (iMod != null)
            {
                BuildMapModbusId(iMod);
                CheckModbusId();
            }
            iMod = AllModules.FirstOrDefault(o => o.ObjectType == ObjectTypes.ObjEnum.DCTTCPIPMASTER);
            if (iMod != null)
            {
                BuildMapModbusId(iMod);
                CheckModbusId();
            }
            // Unlike the masters above, every converter is checked, each only against its own
            // children.
            foreach (var iModv in AllModules.Where(o => o.ObjectType == ObjectTypes.ObjEnum.DctConverterTcp || o.ObjectType == ObjectTypes.ObjEnum.DctConverterOverTcp))
            {
                BuildMapModbusId(iModv);
                CheckModbusId();
            }

            // SIN check: each module with a BaseSin global property starts as NotValid and is
            // mapped to the SinObject built from its Sin value, so the status set below depends
            // only on the current Sin.
            var modSin = AllModules.Where(o => o.GetGlobalProperty() as BaseSin != null).ToList();
            var mapSin = new Dictionary<IModule, SinObject>();
            foreach (var o in modSin)
            {
                o.AddressStatus = AddressStatusEnum.NotValid;
                var prop = o.GetGlobalProperty() as BaseSin;
                if (prop == null)
                {
                    return;
                }

                mapSin.Add(o, SinHelper.GetSin(prop.Sin.Value));
            }
            // A SIN text counts as valid only when it is non-empty, differs from 000.000.000 and
            // is exactly 11 characters long. Example: two modules both at 012.345.678 both become
            // Duplicated, while a third at 012.345.679 becomes Ok.
            foreach (var itm in mapSin)
            {
                if (string.IsNullOrEmpty(itm.Value.SinTxt))
                {
                    itm.Key.AddressStatus = AddressStatusEnum.NotValid;
                }
                else if (itm.Value.SinTxt == "000.000.000")
                {
                    itm.Key.AddressStatus = AddressStatusEnum.NotValid;
                }
                else if (itm.Value.SinTxt.Length != 11)
                {
                    itm.Key.AddressStatus = AddressStatusEnum.NotValid;
                }
                else
                {
                    // The count includes the entry itself, so a result above one means at least
                    // one other module has the same text. Each entry rescans the whole map, so the
                    // work grows with the square of the number of SIN modules.
                    itm.Key.AddressStatus = mapSin.Count(o => o.Value.SinTxt == itm.Value.SinTxt) > 1 ? AddressStatusEnum.Duplicated : AddressStatusEnum.Ok;
                }
            }
        }
        /// <summary>
        /// Prepares the shared _mapAddress for one master: creates it on first use, empties it,
        /// then fills it with the keys of the master's children. CheckModbusId has to run before
        /// the next call, because this call throws away whatever the map still holds.
        /// </summary>
        private void BuildMapModbusId(IModule iMod)
        {
            if (_mapAddress == null)
            {
                _mapAddress = new Dictionary<IElement, string>();
            }
            _mapAddress.Clear();
            GetModbusId(iMod);
        }

        /// <summary>
        /// Adds a key for every module whose ParentMod has the given module's UId and whose global
        /// property is ModbusComSettings, then walks that module's groups. Modules below a child
        /// module are not visited by this method; only groups continue the descent.
        /// </summary>
        private void GetModbusId(IModule iMod)
        {
            if (iMod == null)
            {
                return;
            }
            foreach (var item in AllModules.Where(o => o.ParentMod != null && o.ParentMod.UId == iMod.UId))
            {
                if (item.GetGlobalProperty() is ModbusComSettings modbus)
                {
                    string sAddr;
                    // The key is the port text, a space and the address; for example, port text P
                    // with address 5 gives "P 5". An RTU device with address 0 or less is keyed by
                    // the port text alone, or by the empty string when that is null, and
                    // CheckModbusId marks such a device NotValid.
                    if (modbus.Type.Value != ModbusComSettings.ModbusComTypeEnum.ModbusRtu)
                    {
                        sAddr = $"{modbus.AddressTcpIpPort.Value} {modbus.Address.Value}";
                    }
                    else if (modbus.Address.Value > 0)
                    {
                        sAddr = $"{modbus.AddressTcpIpPort.Value} {modbus.Address.Value}";
                    }
                    else
                    {
                        sAddr = modbus.AddressTcpIpPort.Value ?? "";
                    }
                    _mapAddress.Add(item, sAddr);
                    foreach (var v in item.GroupList)
                    {
                        GetModbusId(v.Value);
                    }
                }
            }
        }

        /// <summary>
        /// A group takes part only when its TmpMode is 2 or 4, and its key is the TmpIndex value as
        /// text; for example, TmpIndex 7 gives "7". A group with any other mode is skipped along
        /// with all of its subgroups.
        /// </summary>
        private void GetModbusId(IGroup iGrp)
        {
            if (iGrp == null)
            {
                return;
            }
            if (iGrp.GetGroupProperty().TmpMode.Value == 2 || iGrp.GetGroupProperty().TmpMode.Value == 4)
            {
                var sAddr = $"{iGrp.GetGroupProperty().TmpIndex.Value}";
                _mapAddress.Add(iGrp, sAddr);
                foreach (var v in iGrp.GroupList)
                {
                    GetModbusId(v.Value);
                }
            }
        }

        /// <summary>
        /// Checks each module entry of _mapAddress and sets its AddressStatus. Group entries get no
        /// status, but their keys still count when duplicates are looked for. An entry is NotValid
        /// when its address is out of range or its port text is missing; otherwise it is Duplicated
        /// when another entry has the same key, and Ok if not. The map is emptied at the end, so
        /// each BuildMapModbusId is paired with one check.
        /// </summary>
        private void CheckModbusId()
        {
            if (_mapAddress == null)
            {
                return;
            }
            foreach (var ele in _mapAddress)
            {
                var iMod = ele.Key as IModule;
                if (iMod != null)
                {
                    if (iMod.GetGlobalProperty() is ModbusComSettings modbus)
                    {
                        // RTU addresses must lie in 1..254; for example, 255 is NotValid here but
                        // would pass the TCP test below.
                        if (modbus.Type.Value == ModbusComSettings.ModbusComTypeEnum.ModbusRtu)
                        {
                            if (modbus.Address.Value <= 0 || modbus.Address.Value >= 255)
                            {
                                ele.Key.AddressStatus = AddressStatusEnum.NotValid;
                                continue;
                            }
                        }
                        else if (modbus.Type.Value == ModbusComSettings.ModbusComTypeEnum.ModbusTcp)
                        {
                            // TCP accepts addresses 1..255 and also needs a non-empty port text.
                            if (modbus.Address.Value <= 0 || modbus.Address.Value > 255)
                            {
                                ele.Key.AddressStatus = AddressStatusEnum.NotValid;
                                continue;
                            }
                            if (string.IsNullOrEmpty(modbus.AddressTcpIpPort.Value))
                            {
                                ele.Key.AddressStatus = AddressStatusEnum.NotValid;
                                continue;
                            }
                        }
                        else
                        {
                            // Any other communication type only needs a port text; its address is
                            // not range-checked.
                            if (string.IsNullOrEmpty(modbus.AddressTcpIpPort.Value))
                            {
                                ele.Key.AddressStatus = AddressStatusEnum.NotValid;
                                continue;
                            }
                        }
                        // The count includes the entry itself. For example, two children of the
                        // same master both keyed "P 5" both become Duplicated, while a lone "P 6"
                        // becomes Ok.
                        ele.Key.AddressStatus = _mapAddress.Count(o => o.Value == ele.Value) > 1 ? AddressStatusEnum.Duplicated : AddressStatusEnum.Ok;
                    }
                }
            }
            _mapAddress.Clear();
        }
        /// <summary>
        /// Scratch map from element to address key, shared by BuildMapModbusId, both GetModbusId
        /// overloads and CheckModbusId. It only holds meaningful data between a build and its
        /// check.
        /// </summary>
        private IDictionary<IElement, string> _mapAddress;

        #endregion

        #region Dirtiness accessors

        /// <summary>
        /// Ids of elements inserted and removed since the last Reset. The Insert routines add every
        /// newly indexed id to a New set, including ids restored from the database, while the
        /// Delete routines add only ids of zero or more to a Removed set. Neither side clears the
        /// other, so an id can sit in a New and a Removed set at the same time.
        /// </summary>
        public HashSet<int> NewLocations { get; private set; }
        public HashSet<int> NewFunctions { get; private set; }
        public HashSet<int> NewModules { get; private set; }
        public HashSet<int> NewGroups { get; private set; }
        public HashSet<int> NewSignals { get; private set; }
        public HashSet<int> RemovedLocations { get; private set; }
        public HashSet<int> RemovedFunctions { get; private set; }
        public HashSet<int> RemovedModules { get; private set; }
        public HashSet<int> RemovedGroups { get; private set; }
        public HashSet<int> RemovedSignals { get; private set; }
        /// <summary>
        /// Ids queued for a refresh; this class only adds to the set and clears it in Reset.
        /// </summary>
        public HashSet<int> AllItemsToBeRefreshed { get; private set; }

        /// <summary>
        /// The call is idempotent: asking for an id that is already queued leaves the set
        /// unchanged.
        /// </summary>
        public void AddToBeRefreshed(int id)
        {
            if (!AllItemsToBeRefreshed.Contains(id))
            {
                AllItemsToBeRefreshed.Add(id);
            }
        }
        #endregion

        #region Manipulation

        /// <summary>
        /// Routes an element to the delete routine for its kind, chosen by runtime type. Anything
        /// that is not an Element is logged as a warning and ignored, and an Element that matches
        /// no case is ignored without a log entry.
        /// </summary>
        public void Delete(IElement iElem)
        {
            var elem = iElem as Element;
            if (elem == null)
            {
                _logger.Warn("Richiesto rimozione elemento a null");
                return;
            }

            switch (elem)
            {
                case Location:
                    DeleteLocation(elem as Location);
                    break;

                case Function:
                    DeleteFunction(elem as Function);
                    break;

                // Switch cases are tried in order, so a BaseNet lands here even if it is also a
                // Module. If BaseNet is a Module, moving this case below the Module case would
                // send submasters to DeleteModule instead.
                case BaseNet:
                    DeleteModuleSubMaster(elem as BaseNet);
                    break;

                case Module:
                    DeleteModule(elem as Module);
                    break;

                case Group:
                    DeleteGroup(elem as Group);
                    break;

                case Signal:
                    DeleteSignal(elem as Signal);
                    break;
            }
        }

        /// <summary>
        /// Removes the location from AllLocations and its index, records its id for deletion, then
        /// drops every option owned by its id from OptionManager. The set is searched by UId, not
        /// by reference, so whichever stored object has that UId is the one removed.
        /// </summary>
        private void DeleteLocation(ILocation iLoc)
        {
            if (iLoc == null)
            {
                return;
            }

            // Remove element from list container or System function
            var elem = AllLocations.FirstOrDefault(o => o.UId == iLoc.UId);
            if (elem != null)
            {
                AllLocations.Remove(elem);
                _locById.Remove(iLoc.UId);
            }

            // Set element as deleted from configuration
            if (iLoc.UId >= 0)
            {
                // Item to be deleted is not new in configuration
                if (!RemovedLocations.Contains(iLoc.UId))
                {
                    RemovedLocations.Add(iLoc.UId);
                }
            }

            // Options are looked up by owner id alone, so this cleanup runs even when the location
            // was not found in AllLocations.
            var lst = OptionManager.Instance.GetByOwner(iLoc.UId);
            foreach (var opt in lst)
            {
                OptionManager.Instance.Remove(opt);
            }
        }

        /// <summary>
        /// Follows the same steps as DeleteLocation but does no option cleanup. Only the function
        /// itself is removed here; its signals stay in AllSignals and _sigById.
        /// </summary>
        private void DeleteFunction(IFunction iFun)
        {
            if (iFun == null)
            {
                return;
            }

            // Remove element from list container or System function
            var elem = AllFunctions.FirstOrDefault(o => o.UId == iFun.UId);
            if (elem != null)
            {
                AllFunctions.Remove(elem);
                _funById.Remove(iFun.UId);
            }

            // Set element as deleted from configuration
            if (iFun.UId >= 0)
            {
                // Item to be deleted is not new in configuration
                if (!RemovedFunctions.Contains(iFun.UId))
                {
                    RemovedFunctions.Add(iFun.UId);
                }
            }
        }

        /// <summary>
        /// InsertModule stores an INet module both in AllModules and in AllSubmasters, so both sets
        /// and both indexes are cleaned here. The id is recorded in RemovedModules, the same set
        /// used for ordinary modules.
        /// </summary>
        private void DeleteModuleSubMaster(INet iSub)
        {
            if (iSub == null)
            {
                return;
            }

            // Remove element from list container or System function
            var elem = AllSubmasters.FirstOrDefault(o => o.UId == iSub.UId);
            if (elem != null)
            {
                AllSubmasters.Remove(elem);
                _submasterIds.Remove(iSub.UId);
            }

            elem = AllModules.FirstOrDefault(o => o.UId == iSub.UId);
            if (elem != null)
            {
                AllModules.Remove(elem);
                _modById.Remove(iSub.UId);
            }

            if (iSub.UId >= 0)
            {
                if (!RemovedModules.Contains(iSub.UId))
                {
                    RemovedModules.Add(iSub.UId);
                }
            }
        }

        /// <summary>
        /// Also searches AllSubmasters, so an INet module that reaches this method instead of
        /// DeleteModuleSubMaster still leaves both sets.
        /// </summary>
        private void DeleteModule(IModule iMod)
        {
            if (iMod == null)
            {
                return;
            }

            // Remove element from list container or System function
            var elem = AllModules.FirstOrDefault(o => o.UId == iMod.UId);
            if (elem != null)
            {
                AllModules.Remove(elem);
                _modById.Remove(iMod.UId);
            }

            elem = AllSubmasters.FirstOrDefault(o => o.UId == iMod.UId);
            if (elem != null)
            {
                AllSubmasters.Remove(elem);
                _submasterIds.Remove(iMod.UId);
            }

            // Remove to serialization
            if (iMod.UId >= 0)
            {
                if (!RemovedModules.Contains(iMod.UId))
                {
                    RemovedModules.Add(iMod.UId);
                }
            }
        }

        /// <summary>
        /// Removes only this group; its subgroups and signals remain in their sets and indexes.
        /// </summary>
        private void DeleteGroup(IGroup iGrp)
        {
            if (iGrp == null)
            {
                return;
            }

            // Remove element from list container
            var elem = AllGroups.FirstOrDefault(o => o.UId == iGrp.UId);
            if (elem != null)
            {
                AllGroups.Remove(elem);
                _grpById.Remove(iGrp.UId);
            }

            // Remove to serialization
            if (iGrp.UId >= 0 && !RemovedGroups.Contains(iGrp.UId))
            {
                RemovedGroups.Add(iGrp.UId);
            }
        }

        /// <summary>
        /// Signals follow the same rule as the other kinds: a negative id is taken out of the
        /// containers but is not recorded in RemovedSignals.
        /// </summary>
        private void DeleteSignal(ISignal iSig)
        {
            if (iSig == null)
            {
                return;
            }

            // Remove element from list container
            var elem = AllSignals.FirstOrDefault(o => o.UId == iSig.UId);
            if (elem != null)
            {
                AllSignals.Remove(elem);
                _sigById.Remove(iSig.UId);
            }

            // Remove to serialization
            if (iSig.UId >= 0 && !RemovedSignals.Contains(iSig.UId))
            {
                RemovedSignals.Add(iSig.UId);
            }
        }

        /// <summary>
        /// Adds an element and, through the routine for its kind, its groups and signals; null is
        /// ignored. The order fix-up below runs before the duplicate checks inside those routines,
        /// so an element inserted a second time can still have its order values changed.
        /// </summary>
        public void Insert(IElement iEle)
        {
            if (iEle == null)
            {
                return;
            }

            //Correct order of modules and function in project tree at each instantiation/copy
            if (iEle.ToolElement != null)
            {
                // If either order value is 0, both are overwritten with the UId. For example, UId
                // 42 with ModuleNetworkOrder 0 and ProjectTreeOrder 7 ends with both values at 42.
                if (iEle.ToolElement.ModuleNetworkOrder == 0 || iEle.ToolElement.ProjectTreeOrder == 0)
                {
                    iEle.ToolElement.ModuleNetworkOrder = iEle.UId;
                    iEle.ToolElement.ProjectTreeOrder = iEle.UId;
                }
            }

            if (iEle is IModule)
            {
                // The cast targets the concrete Module class, so an IModule that is not a Module
                // becomes null and InsertModule does nothing. Functions are cast to Function the
                // same way, and locations are matched on the concrete Location class.
                InsertModule(iEle as Module);
            }
            else if (iEle is IFunction)
            {
                // The element with part number FxSystem is not indexed as a function. It replaces
                // SystemFunction, gets FamilyIndex 0, and only its signals are indexed. A second
                // FxSystem replaces the first but leaves the first one's signals indexed.
                if (iEle.GetPartNumber() == "FxSystem")
                {
                    SystemFunction = iEle as IFunction;
                    SystemFunction.FamilyIndex = 0;
                    foreach (var sig in SystemFunction.SignalList)
                    {
                        InsertSignal(sig.Value);
                    }
                    return;
                }
                InsertFunction(iEle as Function);
            }
            else if (iEle is Location)
            {
                InsertLocation(iEle as Location);
            }
            else if (iEle is IGroup)
            {
                InsertGroup(iEle as IGroup);
            }
            else if (iEle is ISignal)
            {
                InsertSignal(iEle as ISignal);
            }
        }

        /// <summary>
        /// Numbers the module within its family, then indexes it with its groups and signals unless
        /// its UId is already present. The FamilyIndex is one past the current maximum; for
        /// example, modules at 1, 2 and 4 give 5, and an empty set gives 1. Numbering runs before
        /// the duplicate check, so a re-inserted module with FamilyIndex 0 or less is still
        /// numbered.
        /// </summary>
        private void InsertModule(IModule iMod)
        {
            if (iMod == null)
            {
                return;
            }

            if (iMod.FamilyIndex <= 0)
            {
                var famIdx = AllModules.Count > 0 ?  AllModules.Max(o => o.FamilyIndex) : 0;
                iMod.FamilyIndex = famIdx + 1;
            }
            if (_modById.ContainsKey(iMod.UId))
            {
                return;
            }

            AllModules.Add(iMod);
            _modById[iMod.UId] = iMod;

            if (!NewModules.Contains(iMod.UId))
            {
                NewModules.Add(iMod.UId);
            }

            // GroupListFull is used here, and InsertGroup itself does not descend into subgroups;
            // SaveDataAccessToDb instead walks GroupList recursively.
            foreach (var grp in iMod.GroupListFull)
            {
                InsertGroup(grp);
            }

            foreach (var sig in iMod.SignalList)
            {
                InsertSignal(sig.Value);
            }

            // INet modules also go into AllSubmasters, and Add returning false keeps them from
            // being entered twice.
            if (iMod is INet && _submasterIds.Add(iMod.UId))
            {
                AllSubmasters.Add(iMod);
            }
        }

        /// <summary>
        /// Applies the same family numbering and duplicate rules as InsertModule to AllFunctions,
        /// then indexes the function's signals.
        /// </summary>
        private void InsertFunction(IFunction iFun)
        {
            if (iFun == null)
            {
                return;
            }

            if (iFun.FamilyIndex <= 0)
            {
                var famIdx = AllFunctions.Count > 0 ? AllFunctions.Max(o => o.FamilyIndex) : 0;
                iFun.FamilyIndex = famIdx + 1;
            }
            if (_funById.ContainsKey(iFun.UId))
            {
                return;
            }

            AllFunctions.Add(iFun);
            _funById[iFun.UId] = iFun;

            if (!NewFunctions.Contains(iFun.UId))
            {
                NewFunctions.Add(iFun.UId);
            }

            foreach (var sig in iFun.SignalList)
            {
                InsertSignal(sig.Value);
            }
        }

        /// <summary>
        /// Groups get no family number. A group that is already indexed is skipped before its order
        /// values are touched, unlike Insert, which fixes order values before any duplicate check.
        /// </summary>
        private void InsertGroup(IGroup iGrp)
        {
            if (iGrp == null)
            {
                return;
            }

            if (_grpById.ContainsKey(iGrp.UId))
            {
                return;
            }

            if (iGrp.ToolElement != null)
            {
                if (iGrp.ToolElement.ModuleNetworkOrder == 0 || iGrp.ToolElement.ProjectTreeOrder == 0)
                {
                    iGrp.ToolElement.ModuleNetworkOrder = iGrp.UId;
                    iGrp.ToolElement.ProjectTreeOrder = iGrp.UId;
                }
            }
            AllGroups.Add(iGrp);
            _grpById[iGrp.UId] = iGrp;

            if (!NewGroups.Contains(iGrp.UId))
            {
                NewGroups.Add(iGrp.UId);
            }

            foreach (var sig in iGrp.SignalList)
            {
                InsertSignal(sig.Value);
            }
        }

        /// <summary>
        /// End of the insert chain: indexes the signal once and records its id as new.
        /// </summary>
        private void InsertSignal(ISignal iSig)
        {
            if (iSig == null)
            {
                return;
            }

            if (_sigById.ContainsKey(iSig.UId))
            {
                return;
            }

            AllSignals.Add(iSig);
            _sigById[iSig.UId] = iSig;

            if (!NewSignals.Contains(iSig.UId))
            {
                NewSignals.Add(iSig.UId);
            }
        }

        /// <summary>
        /// Uses the same family numbering as modules, computed over AllLocations; no groups or
        /// signals are walked for a location.
        /// </summary>
        private void InsertLocation(ILocation iLoc)
        {
            if (iLoc == null)
            {
                return;
            }

            if (iLoc.FamilyIndex <= 0)
            {
                var famIdx = AllLocations.Count > 0 ? AllLocations.Max(o => o.FamilyIndex) : 0;
                iLoc.FamilyIndex = famIdx + 1;
            }

            if (_locById.ContainsKey(iLoc.UId))
            {
                return;
            }

            AllLocations.Add(iLoc);
            _locById[iLoc.UId] = iLoc;

            if (!NewLocations.Contains(iLoc.UId))
            {
                NewLocations.Add(iLoc.UId);
            }
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Hands out the text built by the last CreateFileJson and empties the builder, so a second
        /// call returns an empty string. Before any CreateFileJson it returns null.
        /// </summary>
        public string GetFileJson()
        {
            var s = _SerializedJson?.ToString();
            if (_SerializedJson != null)
            {
                s = _SerializedJson.ToString();
                _SerializedJson.Clear();
            }
            return s;
        }

        /// <summary>
        /// Builds the full configuration document in memory: the workspace settings, the selected
        /// modules, the SystemFunction and all functions, all locations, and the three totals.
        /// SystemFunction must be set, because its UId is read directly. The dictionaries are keyed
        /// by UId, so two elements sharing a UId would make Add throw.
        /// </summary>
        public void CreateFileJson()
        {
            var o = new ElementJson();

            // Add application settings
            o.App = WorkSpace.GetAppSettings();
            o.Backup = WorkSpace.GetRecoverySettings();
            o.Info = WorkSpace.GetInfoSettings();
            o.Modem = WorkSpace.GetModemSettings();
            o.Mail = WorkSpace.GetMailSettings();
            o.Info = WorkSpace.GetInfoSettings();
            o.Sentilo = WorkSpace.GetSentiloSettings();

            // Add modules
            foreach (var m in AllModules.Where(p => p.Family == ElementFamilies.Module__MasterGenerator || p.Family == ElementFamilies.Module__MasterLora))
            {
                if (m.GetUsedStatus().HasFlag(Used.UsedEnum.SerializeOnly) || m is INet)
                {
                    var mod = new ModuleJson(m);
                    o.Modules.Add(m.UId, mod);
                }
            }
            foreach (var m in AllModules.Where(p => p.Family != ElementFamilies.Module__MasterGenerator && p.Family != ElementFamilies.Module__MasterLora))
            {
                if (m.GetUsedStatus().HasFlag(Used.UsedEnum.SerializeOnly) || m is INet)
                {
                    var mod = new ModuleJson(m);
                    o.Modules.Add(m.UId, mod);
                }
            }

            // Add functions
            var fun = new FunctionJson(SystemFunction);
            o.Functions.Add(SystemFunction.UId, fun);
            foreach (var f in AllFunctions)
            {
                var fu = new FunctionJson(f);
                o.Functions.Add(f.UId, fu);
            }

            // Add locations
            foreach (var l in AllLocations)
            {
                var loc = new LocationJson(l);
                o.Locations.Add(l.UId, loc);
            }

            // The totals are taken from the built dictionaries, so the function total includes the
            // SystemFunction and the module total only counts modules that passed the filter.
            o.TotalModule = o.Modules.Count;
            o.TotalFunction = o.Functions.Count;
            o.TotalLocation = o.Locations.Count;

            //Serialize JSon configuration file
            _SerializedJson = new StringBuilder();
            // The builder has just been replaced, so text from an earlier build that was never
            // fetched with GetFileJson is lost. The output is indented JSON produced by
            // Newtonsoft.Json.
            var settings = new Newtonsoft.Json.JsonSerializerSettings();
            settings.Formatting = Newtonsoft.Json.Formatting.Indented;
            _SerializedJson.Append(Newtonsoft.Json.JsonConvert.SerializeObject(o, settings));
        }

        /// <summary>
        /// Stores the serialized form of one option under ctag, or under the option's system name
        /// when ctag is null or empty. An option type that GetPropertyObject does not handle is
        /// stored with a null value.
        /// </summary>
        public void AddToProperties(BaseJson bj, OptionBase opt, string ctag = null)
        {
            if (bj == null || opt == null)
            {
                return;
            }
            var name = string.IsNullOrEmpty(ctag) ? opt.Identifier.SystemName : ctag;
            bj.Properties.Add(name, GetPropertyObject(opt));
        }

        /// <summary>
        /// Works like AddToProperties but writes into Links. It only acts for LocalGroupOptions
        /// whose linked number is non-zero; other option types and unlinked groups add nothing.
        /// </summary>
        public void AddToLinks(BaseJson bj, OptionBase opt, string ctag = null)
        {
            var libOpt = opt as LocalGroupOptions;
            if (bj == null || libOpt == null)
            {
                return;
            }

            if (libOpt.GetLinkedNumber() == 0)
            {
                return;
            }

            var name = string.IsNullOrEmpty(ctag) ? opt.Identifier.SystemName : ctag;
            bj.Links.Add(name, GetPropertyObject(opt));
        }

        /// <summary>
        /// Maps each signal's UId to the name of its ObjectType enum value.
        /// </summary>
        public void AddSignals(BaseJson bj, IFunction iFun)
        {
            if (bj == null || iFun == null)
            {
                return;
            }
            foreach (var sig in iFun.SignalList)
            {
                bj.Signals.Add(sig.Value.UId, sig.Value.ObjectType.ToString());
            }
        }

        /// <summary>
        /// Tries the signal, module and function option bases in that order and returns the
        /// serialized parameter of the first match. Any other option type, or null, gives null.
        /// </summary>
        public JSonParameter GetPropertyObject(OptionBase opt)
        {
            if (opt != null)
            {
                if (opt is FENTATIA.ObjectModel.OptionModels.Signals.SignalOptionBase)
                {
                    return (opt as FENTATIA.ObjectModel.OptionModels.Signals.SignalOptionBase).GetSerializedParameter();
                }
                if (opt is FENTATIA.ObjectModel.OptionModels.Modules.ModuleOptionBase)
                {
                    return (opt as FENTATIA.ObjectModel.OptionModels.Modules.ModuleOptionBase).GetSerializedParameter();
                }
                if (opt is FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptionBase)
                {
                    return (opt as FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptionBase).GetSerializedParameter();
                }
            }
            return null;
        }

        /// <summary>
        /// Hands out the text built by CreateFileJsonFunctions once, the same way GetFileJson does.
        /// </summary>
        public string GetFileJsonFunctions()
        {
            var s = _funJson?.ToString();
            if (_funJson != null)
            {
                s = _funJson.ToString();
                _funJson.Clear();
            }
            return s;
        }

        /// <summary>
        /// Builds the functions document: the SystemFunction as FjSystem, plus one typed serializer
        /// per function chosen by part number. A function whose part number has no case is left out
        /// of the document without any notice. SystemFunction must be set, because its UId is read
        /// directly.
        /// </summary>
        public void CreateFileJsonFunctions()
        {
            var o = new FunctionsJson();

            // Add system function
            o.Functions.Add(SystemFunction.UId, new FjSystem(SystemFunction));
            foreach (var f in AllFunctions)
            {
                switch (f.GetPartNumber())
                {
                    case "FxAlarm":
                        o.Functions.Add(f.UId, new FjAlarm(f));
                        break;

                    case "FxAnalogOutput10V":
                        o.Functions.Add(f.UId, new FjAnalogOutput10V(f));
                        break;

                    case "FxAstronomicalClock":
                        o.Functions.Add(f.UId, new FjAstronomicalClock(f));
                        break;

                    case "FxMotor":
                        o.Functions.Add(f.UId, new FjMotor(f));
                        break;

                    case "FxCalendar":
                        o.Functions.Add(f.UId, new FjCalendar(f));
                        break;

                    case "FxCarHeating":
                        o.Functions.Add(f.UId, new FjCarHeating(f));
                        break;

                    case "FxComparator":
                        o.Functions.Add(f.UId, new FjComparator(f));
                        break;

                    case "FxCounter":
                        o.Functions.Add(f.UId, new FjCounter(f));
                        break;

                    case "FxCounterAlarm":
                        o.Functions.Add(f.UId, new FjCounterAlarm(f));
                        break;

                    case "FxDctOutputAnalog":
                        o.Functions.Add(f.UId, new FjDctOutputAnalog(f));
                        break;

                    case "FxDctOutputDigital":
                        o.Functions.Add(f.UId, new FjDctOutputDigital(f));
                        break;

                    case "FxDctOutputMultistate":
                        o.Functions.Add(f.UId, new FjDctOutputMultistate(f));
                        break;

                    case "FxHourCounter":
                        o.Functions.Add(f.UId, new FjHourCounter(f));
                        break;

                    case "FxIntruderMain":
                        o.Functions.Add(f.UId, new FjIntruderMain(f));
                        break;

                    case "FxIntruderZone":
                        o.Functions.Add(f.UId, new FjIntruderZone(f));
                        break;

                    case "FxMath":
                        o.Functions.Add(f.UId, new FjMath(f));
                        break;

                    case "FxMultigate":
                        o.Functions.Add(f.UId, new FjMultigate(f));
                        break;

                    case "FxSmsMail":
                        o.Functions.Add(f.UId, new FjSmsMail(f));
                        break;

                    case "FxSequence":
                        o.Functions.Add(f.UId, new FjSequence(f));
                        break;

                    case "FxSiren":
                        o.Functions.Add(f.UId, new FjSiren(f));
                        break;

                    case "FxSmartCalendar":
                        o.Functions.Add(f.UId, new FjSmartCalendar(f));
                        break;

                    case "FxSmartLight":
                        o.Functions.Add(f.UId, new FjSmartLight(f));
                        break;

                    case "FxSwitch":
                        o.Functions.Add(f.UId, new FjSwitch(f));
                        break;

                    case "FxTemperatureSystem":
                        o.Functions.Add(f.UId, new FjTemperatureSystem(f));
                        break;

                    case "FxTemperatureZone":
                        o.Functions.Add(f.UId, new FjTemperatureZone(f));
                        break;

                    case "FxTimerDelay":
                        o.Functions.Add(f.UId, new FjTimerDelay(f));
                        break;

                    case "FxTimerInterval":
                        o.Functions.Add(f.UId, new FjTimerInterval(f));
                        break;

                    case "FxTimerRecycle":
                        o.Functions.Add(f.UId, new FjTimerRecycle(f));
                        break;
                }
            }

            //Serialize JSon configuration file
            _funJson = new StringBuilder();
            // As in CreateFileJson, the new builder replaces any earlier output that was never
            // fetched.
            var settings = new Newtonsoft.Json.JsonSerializerSettings();
            settings.Formatting = Newtonsoft.Json.Formatting.Indented;
            _funJson.Append(Newtonsoft.Json.JsonConvert.SerializeObject(o, settings));
        }

        #endregion

        #region Queries

        /// <summary>
        /// Get *ANY* element from identifier
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IElement GetElement(int id)
        {
            // Part one: Locations
            var iLoc = GetLocation(id);
            // The kinds are tried in a fixed order (location, function, module, group, signal), so
            // if one id were indexed under two kinds, the earlier kind wins. A SystemFunction set
            // through Insert is held outside the indexes and is not found here.
            if (iLoc != null)
            {
                return iLoc;
            }
            // Part two: Functions
            var iFun = GetFunction(id);
            if (iFun != null)
            {
                return iFun;
            }
            // Part three: Modules
            var iMod = GetModule(id);
            if (iMod != null)
            {
                return iMod;
            }
            // Part four: Groups
            var iGrp = GetGroup(id);
            if (iGrp != null)
            {
                return iGrp;
            }
            // Part five: Signals
            var iSig = GetSignal(id);
            if (iSig != null)
            {
                return iSig;
            }

            return null;
        }

        #endregion

        #region IC Properties implementation

        /// <summary>
        /// Indexer over all kinds, with the same lookup order and null result as GetElement.
        /// </summary>
        public IElement this[int idx] => GetElement(idx);

        /// <summary>
        /// Set by Insert, SaveDataAccessToDb or RestoreElements. Both JSON builders read its UId
        /// and fail when it is null.
        /// </summary>
        public IFunction SystemFunction { get; set; }

        /// <summary>
        /// Locations list
        /// </summary>
        public HashSet<ILocation> AllLocations { get; private set; }

        /// <summary>
        /// Functions list
        /// </summary>
        public HashSet<IFunction> AllFunctions { get; private set; }

        /// <summary>
        /// Modules list
        /// </summary>
        public HashSet<IModule> AllModules { get; private set; }

        /// <summary>
        /// Submasters list
        /// </summary>
        public HashSet<IModule> AllSubmasters { get; private set; }

        /// <summary>
        /// Groups list
        /// </summary>
        public HashSet<FENTATIA.Model.Core.Groups.IGroup> AllGroups { get; private set; }

        /// <summary>
        /// Signals list
        /// </summary>
        public HashSet<ISignal> AllSignals { get; private set; }

        /// <summary>
        /// Each Get* returns a new set holding the same element references, so a caller can Insert
        /// or Delete while iterating the copy. GetAllNetworks returns the submasters, and no group
        /// copy is offered.
        /// </summary>
        public HashSet<ILocation> GetAllLocations() => new HashSet<ILocation>(AllLocations);

        public HashSet<IFunction> GetAllFunctions() => new HashSet<IFunction>(AllFunctions);

        public HashSet<IModule> GetAllModules() => new HashSet<IModule>(AllModules);

        public HashSet<IModule> GetAllNetworks() => new HashSet<IModule>(AllSubmasters);

        public HashSet<ISignal> GetAllSignals() => new HashSet<ISignal>(AllSignals);
        #endregion

        #region Database

        /// <summary>
        /// The sets are not cleared here; elements whose UId is already indexed are skipped by the
        /// Insert routines.
        /// </summary>
        public void LoadRepositoryFromDb()
        {
            RestoreElements();
        }

        /// <summary>
        /// Rebuilds the repository's info list from the live sets and writes it through the
        /// repository. An ElementInfo is produced for the SystemFunction and for every location,
        /// function and module, and recursively for the signals and groups under functions, modules
        /// and groups; locations contribute no signals. A missing SystemFunction is created first,
        /// so the saved data includes one.
        /// </summary>
        public void SaveDataAccessToDb()
        {
            _dataAccessRepository.InfoList.Clear();

            if (SystemFunction == null)
            {
                SystemFunction = FunHelper.GetFunction("FxSystem");
                // A freshly created SystemFunction acts as its own parent module, parent location
                // and provider.
                SystemFunction.ParentMod = SystemFunction;
                SystemFunction.ParentLoc = SystemFunction;
                SystemFunction.Provider = SystemFunction;
            }

            ElementHelper.SaveParentReference(SystemFunction);
            ElementInfo infoSys = new ElementInfo()
            {
                Id = SystemFunction.UId,
                ObjectType = ElementEnum.ObjEnum.FUNCTION,
                Tool = SystemFunction.ToolElement
            };
            _dataAccessRepository.InfoList.Add(infoSys);
            foreach (var iSig in SystemFunction.SignalList)
            {
                AddSignal(iSig.Value);
            }

            foreach (var iLoc in AllLocations)
            {
                ElementHelper.SaveParentReference(iLoc);
                ElementInfo info = new ElementInfo()
                {
                    Id = iLoc.UId,
                    ObjectType = ElementEnum.ObjEnum.LOCATION,
                    Tool = iLoc.ToolElement
                };
                _dataAccessRepository.InfoList.Add(info);
            }

            foreach (var iFun in AllFunctions)
            {
                ElementHelper.SaveParentReference(iFun);
                ElementInfo info = new ElementInfo()
                {
                    Id = iFun.UId,
                    ObjectType = ElementEnum.ObjEnum.FUNCTION,
                    Tool = iFun.ToolElement
                };
                _dataAccessRepository.InfoList.Add(info);

                foreach (var iSig in iFun.SignalList)
                {
                    AddSignal(iSig.Value);
                }
            }

            foreach (var iMod in AllModules)
            {
                ElementHelper.SaveParentReference(iMod);

                // The parameter ids of the status and global properties are copied into
                // ToolElement so they are saved with the module. ToolElement must not be null when
                // either property exists.
                if (iMod.GetStatusProperty() != null)
                {
                    iMod.ToolElement.PropStatusId = iMod.GetStatusProperty().ParameterId.Value;
                }

                if (iMod.GetGlobalProperty() != null)
                {
                    iMod.ToolElement.PropGlobalId = iMod.GetGlobalProperty().ParameterId.Value;
                }

                ElementInfo info = new ElementInfo()
                {
                    Id = iMod.UId,
                    ObjectType = ElementEnum.ObjEnum.MODULE,
                    Tool = iMod.ToolElement
                };
                _dataAccessRepository.InfoList.Add(info);

                foreach (var iSig in iMod.SignalList)
                {
                    AddSignal(iSig.Value);
                }

                foreach (var iGrp in iMod.GroupList)
                {
                    AddGroup(iGrp.Value);
                }
            }

            // Everything above only filled InfoList in memory; this call hands it to the
            // repository for saving.
            _dataAccessElement.SaveElementObjects(_dataAccessRepository);
        }

        /// <summary>
        /// Records one signal. The signal property is read without a null check, so every signal
        /// that reaches here needs one; the advanced property is optional.
        /// </summary>
        private void AddSignal(ISignal iSig)
        {
            ElementHelper.SaveParentReference(iSig);

            iSig.ToolElement.PropGlobalId = (iSig.GetSignalProperty()).ParameterId.Value;

            if (iSig.GetSignalAdvanceProperty() != null)
            {
                iSig.ToolElement.PropAdvId = iSig.GetSignalAdvanceProperty().ParameterId.Value;
            }

            ElementInfo info = new ElementInfo()
            {
                Id = iSig.UId,
                ObjectType = ElementEnum.ObjEnum.SIGNAL,
                Tool = iSig.ToolElement
            };
            _dataAccessRepository.InfoList.Add(info);
        }

        /// <summary>
        /// Records a group, then its signals, then its subgroups recursively through GroupList.
        /// </summary>
        private void AddGroup(IGroup iGrp)
        {
            ElementHelper.SaveParentReference(iGrp);

            ElementInfo info = new ElementInfo()
            {
                Id = iGrp.UId,
                ObjectType = ElementEnum.ObjEnum.GROUP,
                Tool = iGrp.ToolElement
            };
            _dataAccessRepository.InfoList.Add(info);

            foreach (var iSig in iGrp.SignalList)
            {
                AddSignal(iSig.Value);
            }
            foreach (var iGrp2 in iGrp.GroupList)
            {
                AddGroup(iGrp2.Value);
            }
        }

        /// <summary>
        /// Linear search over InfoList, which only holds data after RestoreElements or
        /// SaveDataAccessToDb has filled it. Returns the first entry with the id, or null.
        /// </summary>
        public ElementInfo GetElementInfo(int id)
        {
            return _dataAccessRepository.InfoList.FirstOrDefault(o => o.Id == id);
        }

        /// <summary>
        /// Finds the group entry with ObjKey pn whose ParentModId is ownId. A null or empty pn
        /// returns null without searching.
        /// </summary>
        public ElementInfo GetElementInfoGroup(string pn, int ownId)
        {
            if (string.IsNullOrEmpty(pn))
            {
                return null;
            }

            return _dataAccessRepository.InfoList.FirstOrDefault(o => o.ObjectType == ElementEnum.ObjEnum.GROUP && o.Tool.ObjKey == pn && o.Tool.ParentModId == ownId);
        }

        /// <summary>
        /// Returns all group entries whose ParentModId is parId, in InfoList order, or an empty
        /// list when there are none.
        /// </summary>
        public List<ElementInfo> GetElementGroups(int parId)
        {
            return _dataAccessRepository.InfoList.Where(o => o.ObjectType == ElementEnum.ObjEnum.GROUP && o.Tool.ParentModId == parId).ToList();
        }
        /// <summary>
        /// Signal counterpart of GetElementGroups, filtered on the same ParentModId.
        /// </summary>
        public List<ElementInfo> GetElementSignals(int parId)
        {
            return _dataAccessRepository.InfoList.Where(o => o.ObjectType == ElementEnum.ObjEnum.SIGNAL && o.Tool.ParentModId == parId).ToList();
        }
        /// <summary>
        /// Signal counterpart of GetElementInfoGroup, matching ObjKey and ParentModId.
        /// </summary>
        public ElementInfo GetElementInfoSignal(string obj, int ownId)
        {
            if (string.IsNullOrEmpty(obj))
            {
                return null;
            }

            return _dataAccessRepository.InfoList.FirstOrDefault(o => o.ObjectType == ElementEnum.ObjEnum.SIGNAL && o.Tool.ObjKey == obj && o.Tool.ParentModId == ownId);
        }

        /// <summary>
        /// Rebuilds the project from the database in three timed phases, each announced by
        /// FileMonitorEvent Step and End events: load the info list, instantiate elements, then
        /// relink and name them. Elements are rebuilt with their stored ids while new id generation
        /// is switched off, and afterwards the id counter is restored from the MaxId in the global
        /// settings. Everything passes through Insert, so every restored id also lands in the New
        /// sets.
        /// </summary>
        public void RestoreElements()
        {
            // Created lazily because UpdateTimerPerformance and StopTimerPerformance dereference
            // it.
            if (_timerPerformance == null)
            {
                _timerPerformance = new Stopwatch();
            }

            UpdateTimerPerformance(true, "Start");

            EvtService.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S46_FindItems, -1, "", StatusEnum.Step, -1));
            // InfoList is emptied before loading so entries left by an earlier save or restore are
            // not mixed in.
            _dataAccessRepository.InfoList.Clear();
            _dataAccessElement.LoadElementObjects(_dataAccessRepository);
            EvtService.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S46_FindItems, -1, "", StatusEnum.End, UpdateTimerPerformance()));

            StopTimerPerformance();

            UpdateTimerPerformance(true, "Start");

            EvtService.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S47_RestoreItems, -1, "", StatusEnum.Step, -1));

            FENTATIA.Model.Project.IdHelper.GetInstance().AllowGeneratioNewId = false;

            var tot = _dataAccessRepository.InfoList.Count;
            var cnt = 0;
            var pro = 0;
            // Progress is published every fourth counted element: pro counts up and an event is
            // sent once it passes 3, so after cnt 4, 8, 12 when nothing fails. Locations and
            // functions only count successful creations, while the module loop counts every entry.
            // tot includes signal and group entries that are never counted, so the reported count
            // can stay below tot.
            foreach (var info in _dataAccessRepository.InfoList.Where(o => o.ObjectType == ElementEnum.ObjEnum.LOCATION))
            {
                var iLoc = FactoryMain.RestoreLocation(info);
                if (iLoc != null && iLoc.CreatedOk)
                {
                    Insert(iLoc);
                    ++cnt;
                    ++pro;
                    if (pro > 3)
                    {
                        EvtService.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S47_RestoreItems, tot, cnt));
                        pro = 0;
                    }
                }
            }
            foreach (var info in _dataAccessRepository.InfoList.Where(o => o.ObjectType == ElementEnum.ObjEnum.MODULE))
            {
                // Each module is tried first as a standard module, then as a DCT module, using the
                // stored part number and id. A module that neither factory builds, or one with
                // CreatedOk false, is skipped.
                var iMod = FactoryModule.GetNewModule(info.Tool.PartNumber, info.Id, null);
                if (iMod == null)
                {
                    iMod = FactoryModule.GetNewModuleDct(info.Tool.PartNumber, info.Id, null);
                }
                if (iMod != null && iMod.CreatedOk)
                {
                    Insert(iMod);
                }
                ++cnt;
                ++pro;
                if (pro > 3)
                {
                    EvtService.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S47_RestoreItems, tot, cnt));
                    pro = 0;
                }
            }

            foreach (var info in _dataAccessRepository.InfoList.Where(o => o.ObjectType == ElementEnum.ObjEnum.FUNCTION))
            {
                // A stored FxSystem function passes through Insert and becomes the SystemFunction,
                // so the fallback creation below only runs when none was restored.
                var iFun = FunHelper.GetFunction(info.Tool.PartNumber, info.Id);
                if (iFun != null && iFun.CreatedOk)
                {
                    Insert(iFun);
                    ++cnt;
                    ++pro;
                    if (pro > 3)
                    {
                        EvtService.Publish(new FileMonitorProgressEvent(FileMonitorEvent.StepEnum.S47_RestoreItems, tot, cnt));
                        pro = 0;
                    }
                }
            }
            // Runs once every stored element exists again, so the counter starts from the saved
            // maximum.
            FENTATIA.Model.Project.IdHelper.GetInstance().RestoreMaxId(WorkSpace.GetGlobalSettings().MaxId);

            EvtService.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S47_RestoreItems, -1, "", StatusEnum.End, UpdateTimerPerformance()));
            EvtService.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S48_CreateItems, -1, "", StatusEnum.Step, -1));

            // Options are restored only after all locations, modules and functions have been
            // created.
            OptionManager.Instance.RestoreItems();

            // Relinking iterates the copies returned by the Get* methods. Each location's parent
            // location is found first and then also serves as its parent module and provider.
            foreach (var iLoc in GetAllLocations())
            {
                // Find parent locations
                ElementHelper.FindParentLocation(iLoc);
                iLoc.ParentMod = iLoc.ParentLoc;
                iLoc.Provider = iLoc.ParentLoc;
                ElementHelper.RestoreName(iLoc);
            }

            //System function
            if (SystemFunction == null)
            {
                SystemFunction = FunHelper.GetFunction("FxSystem");
                SystemFunction.ParentMod = SystemFunction;
                SystemFunction.ParentLoc = SystemFunction;
                SystemFunction.Provider = SystemFunction;
            }
            // The SystemFunction keeps itself as parent module and provider, but its parent
            // location is looked up like any other element's. Its signals point to it for all
            // three links.
            ElementHelper.FindParentLocation(SystemFunction);
            SystemFunction.ParentMod = SystemFunction;
            SystemFunction.Provider = SystemFunction;
            ElementHelper.RestoreName(SystemFunction);
            foreach (var iSig in SystemFunction.SignalList)
            {
                iSig.Value.ParentLoc = SystemFunction;
                iSig.Value.ParentMod = SystemFunction;
                iSig.Value.Provider = SystemFunction;
                ElementHelper.RestoreName(iSig.Value);
            }

            // Functions provider
            foreach (var iFun in GetAllFunctions())
                {
                // Find parent locations
                ElementHelper.FindParentLocation(iFun);
                // Functions are their own parent module and provider, and their signals point to
                // the function for all three links.
                iFun.ParentMod = iFun;
                iFun.Provider = iFun;
                ElementHelper.RestoreName(iFun);
                foreach (var iSig in iFun.SignalList)
                {
                    iSig.Value.ParentLoc = iFun;
                    iSig.Value.ParentMod = iFun;
                    iSig.Value.Provider = iFun;
                    ElementHelper.RestoreName(iSig.Value);
                }
            }
            // Modules provider
            foreach (var iMod in GetAllModules())
            {
                // Find parent locations
                ElementHelper.FindParentLocation(iMod);
                // The parent module and provider are resolved from the stored ids, first among
                // modules, then among submasters, and fall back to the module itself when neither
                // search finds a match.
                iMod.ParentMod = AllModules.FirstOrDefault(o => o.UId == iMod.ToolElement.ParentModId);
                if (iMod.ParentMod == null)
                {
                    iMod.ParentMod = AllSubmasters.FirstOrDefault(o => o.UId == iMod.ToolElement.ParentModId);
                    if (iMod.ParentMod == null)
                    {
                        iMod.ParentMod = iMod;
                    }
                }
                iMod.Provider = AllModules.FirstOrDefault(o => o.UId == iMod.ToolElement.ProviderId);
                if (iMod.Provider == null)
                {
                    iMod.Provider = AllSubmasters.FirstOrDefault(o => o.UId == iMod.ToolElement.ProviderId);
                    if (iMod.Provider == null)
                    {
                        iMod.Provider = iMod;
                    }
                }
                ElementHelper.RestoreName(iMod);
                // Module signals use the module for parent location, parent module and provider.
                foreach (var iSig in iMod.SignalList)
                {
                    iSig.Value.ParentLoc = iMod;
                    iSig.Value.ParentMod = iMod;
                    iSig.Value.Provider = iMod;
                    ElementHelper.RestoreName(iSig.Value);
                }
                foreach (var iGrp in iMod.GroupList)
                {
                    // Each group takes the module both as parent and as provider, and
                    // RestoreGroups passes that provider down the group's whole subtree.
                    RestoreGroups(iGrp.Value, iMod, iMod);
                }
            }
            if (SystemFunction == null)
            {
                SystemFunction = FunHelper.GetFunction("FxSystem");
                SystemFunction.ParentMod = SystemFunction;
                SystemFunction.ParentLoc = SystemFunction;
                SystemFunction.Provider = SystemFunction;
            }
            // Runs last because it reads each module's Provider, which the loop above has just
            // set.
            BuildGwDali();
            EvtService.Publish(new FileMonitorEvent(FileMonitorEvent.StepEnum.S48_CreateItems, -1, "", StatusEnum.End, UpdateTimerPerformance()));
        }

        /// <summary>
        /// Links one group and everything below it under iParent: the group's parent location and
        /// parent module are iParent, its provider is the owning module, and its signals hang on
        /// the group while sharing that provider. Example: module M, group G and subgroup H give G
        /// parented by M, H parented by G, and M as provider of G, H and all their signals.
        /// </summary>
        private void RestoreGroups(ISignalProvider iProv, ISignalProvider iParent, ISignalProvider iProvider)
        {
            iProv.ParentLoc = iParent;
            iProv.ParentMod = iParent;
            iProv.Provider = iProvider;
            ElementHelper.RestoreName(iProv);
            foreach (var iSig in iProv.SignalList)
            {
                iSig.Value.ParentLoc = iProv;
                iSig.Value.ParentMod = iProv;
                iSig.Value.Provider = iProv.Provider;
                ElementHelper.RestoreName(iSig.Value);
            }
            foreach (var iGrp in iProv.GroupList)
            {
                RestoreGroups(iGrp.Value, iProv, iProvider);
            }
        }

        private void StopTimerPerformance()
        {
            _timerPerformance.Stop();
        }

        /// <summary>
        /// With start true, the stopwatch restarts and 0 is returned. Otherwise the time since the
        /// last restart is returned in seconds and a new interval begins; for example, 1500 ms
        /// gives 1.5. Elapsed time is read in whole milliseconds, so the result has millisecond
        /// resolution.
        /// </summary>
        public double UpdateTimerPerformance(bool start = false, string msg = "")
        {
            if (start)
            {
                _timerPerformance.Restart();
                return 0;
            }
            _timerPerformance.Stop();
            var ms = _timerPerformance.ElapsedMilliseconds;
            _timerPerformance.Restart();
            return ms / 1000.0;
        }

        #endregion

        #region Variable definition

        /// <summary>
        /// Repository that loads and saves _dataAccessRepository, whose InfoList is the table
        /// shared by save, restore and the GetElementInfo queries.
        /// </summary>
        private readonly DataAccess.Models.DbElement.IDbElementRepository _dataAccessElement;
        private readonly ObjectModel.Element.ElementModel _dataAccessRepository;
        /// <summary>
        /// Builders holding the last JSON output until the matching Get method reads and empties
        /// them.
        /// </summary>
        private StringBuilder _SerializedJson;
        private StringBuilder _funJson;
        private Stopwatch _timerPerformance;
        private static FENTATIA.Events.IEventService EvtService { get => FENTATIA.Events.FactoryEventService.GetEventService(); }
        #endregion

        /// <summary>
        /// Private, so the only instance is the one made by the static constructor. All sets start
        /// empty here and are only ever cleared later, since their setters are private and only
        /// this constructor assigns them.
        /// </summary>
        private Project()
        {
            _dataAccessElement = new DataAccess.Models.DbElement.DbElementRepository();
            _dataAccessRepository = new ObjectModel.Element.ElementModel();
            AllLocations = new HashSet<ILocation>();
            AllFunctions = new HashSet<IFunction>();
            AllModules = new HashSet<IModule>();
            AllSubmasters = new HashSet<IModule>();
            AllGroups = new HashSet<IGroup>();
            AllSignals = new HashSet<ISignal>();
            NewLocations = new HashSet<int>();
            NewFunctions = new HashSet<int>();
            NewModules = new HashSet<int>();
            NewGroups = new HashSet<int>();
            NewSignals = new HashSet<int>();
            RemovedLocations = new HashSet<int>();
            RemovedFunctions = new HashSet<int>();
            RemovedModules = new HashSet<int>();
            RemovedGroups = new HashSet<int>();
            RemovedSignals = new HashSet<int>();
            AllItemsToBeRefreshed = new HashSet<int>();
        }

    }
}
