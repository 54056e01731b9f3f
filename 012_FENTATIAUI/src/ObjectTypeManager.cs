/*
 * Gives the UI one object-type service: most queries are passed unchanged to the model-layer
 * object type manager singleton, and this class adds icon lookup for elements, object types, part
 * numbers and locations. Each icon is resolved to an SVG path, rendered at 20 by 20 and cached per
 * path. The path comes from the model's object dictionary, a meter's driver info or a predefined
 * function. The cache is created in Init, so Init must run before any icon method that goes
 * through LoadImage. Init also initialises the model and copies the Location entry's locations
 * into the model's location info list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using ResourceLoader.Images;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.ToolBehaviour.ObjectTypes;
using FENTATIA.Model.ToolBehaviour.Tags;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;

namespace FENTATIA.UI
{
    /// <summary>
    /// Implements the UI, model and object-model interfaces at once, so the same instance can be
    /// handed to callers of any of the three layers.
    /// </summary>
    public class ObjectTypeManager : IObjectTypeManager, FENTATIA.Model.ToolBehaviour.ObjectTypes.IObjectTypeManager, FENTATIA.ObjectModel.Interfaces.IObjectTypeManagerObjectModel
    {
        /// <summary>
        /// Bound to the model singleton when this object is constructed; every forwarding member
        /// reads through this reference, so results and side effects belong to that shared model
        /// instance.
        /// </summary>
        private readonly FENTATIA.Model.ToolBehaviour.ObjectTypes.IObjectTypeManager _objTypeManagerModel = Model.ToolBehaviour.ObjectTypes.ObjectTypeManager.Instance;
        /// <summary>
        /// Icon cache keyed by SVG path; null until Init runs and never cleared, so each distinct
        /// path is rendered once per Init.
        /// </summary>
        private IDictionary<string, ImageSource> _ObjIcons;

        #region ObjectTypeManagerObjectModel Members

        public void Init()
        {
            // The model goes first because FillLocationData reads the model's object dictionary
            // and appends to its location info list.
            _objTypeManagerModel.Init();
            // Replaces any existing cache, so calling Init again discards icons rendered earlier.
            _ObjIcons = new Dictionary<string, ImageSource>();
            FillLocationData();
        }

        /// <summary>
        /// This and the members through GetIsVbusModule only pass their arguments to the model
        /// manager and return its result unchanged; any validation or defaulting happens there.
        /// </summary>
        public IDictionary<ObjectTypes.ObjEnum, ObjectTypeInfo> GetObjDic()
        {
            return _objTypeManagerModel.GetObjDic();
        }

        public IList<ObjectLocationInfo> GetLocationInfos()
        {
            return _objTypeManagerModel.GetLocationInfos();
        }

        public IDictionary<int, string> GetLogTimeList()
        {
            return _objTypeManagerModel.GetLogTimeList();
        }

        public IList<ObjectTypeInfo> GetModuleTemplateList()
        {
            return _objTypeManagerModel.GetModuleTemplateList();
        }

        public string GetDefaultNameFromVarNameVarType(string varName, string varType, string varIndex)
        {
            return _objTypeManagerModel.GetDefaultNameFromVarNameVarType(varName, varType, varIndex);
        }

        public IList<VarNameItem> GetVarNameList()
        {
            return _objTypeManagerModel.GetVarNameList();
        }

        public ObjectSignalInfo GetObjectSignalInfoFromVarName(string varname)
        {
            return _objTypeManagerModel.GetObjectSignalInfoFromVarName(varname);
        }

        public ObjectSignalInfo GetObjectSignalInfoFromWorkMode(ISignal iSig, int wm)
        {
            return _objTypeManagerModel.GetObjectSignalInfoFromWorkMode(iSig, wm);
        }

        public IList<VarTypeItem> GetVarTypeList()
        {
            return _objTypeManagerModel.GetVarTypeList();
        }

        public IList<string> GetVarIndexList()
        {
            return _objTypeManagerModel.GetVarIndexList();
        }

        public IList<string> GetModalityList()
        {
            return _objTypeManagerModel.GetModalityList();
        }

        public IList<DctVarItem> GetDctVarList()
        {
            return _objTypeManagerModel.GetDctVarList();
        }

        public string GetDefaultVarName(string varName, MODBUS_READ_FN varModbusFunction)
        {
            return _objTypeManagerModel.GetDefaultVarName(varName, varModbusFunction);
        }

        public Tuple<string, string, string> GetDefaultVarTags(string varName, MODBUS_READ_FN modbusFunction)
        {
            return _objTypeManagerModel.GetDefaultVarTags(varName, modbusFunction);
        }

        public MODBUS_READ_FN GetVarNameBaseFunction(string varName)
        {
            return _objTypeManagerModel.GetVarNameBaseFunction(varName);
        }

        public ObjectTypeInfo GetObjectTypeInfo(int objId)
        {
            return _objTypeManagerModel.GetObjectTypeInfo(objId);
        }

        public ObjectTypes.ObjEnum GetObjectTypeFromDctVarName(string varName, GroupType grp)
        {
            return _objTypeManagerModel.GetObjectTypeFromDctVarName(varName, grp);
        }

        public ObjectTypes.ObjEnum GetObjectTypeFromDctVarName(string varName, MODBUS_READ_FN fn)
        {
            return _objTypeManagerModel.GetObjectTypeFromDctVarName(varName, fn);
        }

        public string GetPartNumberName(int objectType)
        {
            return _objTypeManagerModel.GetPartNumberName(objectType);
        }

        public string GetIconPathFromObjectEnum(int objectType)
        {
            return _objTypeManagerModel.GetIconPathFromObjectEnum(objectType);
        }

        public string GetLocationDefaultNameFromIndex(int index)
        {
            return _objTypeManagerModel.GetLocationDefaultNameFromIndex(index);
        }

        public string GetPartNumber(int objId)
        {
            return _objTypeManagerModel.GetPartNumber(objId);
        }

        public string GetSignalDefaultName(int objId, SignalProperty sigProp)
        {
            return _objTypeManagerModel.GetSignalDefaultName(objId, sigProp);
        }

        public string GetSignalDescription(int objId, SignalProperty sigProp)
        {
            return _objTypeManagerModel.GetSignalDescription(objId, sigProp);
        }

        public string GetDefaultNameFromObjEnum(int objId)
        {
            return _objTypeManagerModel.GetDefaultNameFromObjEnum(objId);
        }

        public string GetDefaultNameFromElement(IElement iEle)
        {
            return _objTypeManagerModel.GetDefaultNameFromElement(iEle);
        }

        /// <summary>
        /// Return the the ordinal of obj in the ObjectsDictionary
        /// </summary>
        public int GetOrdinal(int objId)
        {
            return _objTypeManagerModel.GetOrdinal(objId);
        }

        public DefaultSettings GetPropertySignalDefaultSettings(int objId)
        {
            return _objTypeManagerModel.GetPropertySignalDefaultSettings(objId);
        }

        public List<ObjectLocationInfo> GetLocationList(ObjectTypes.LocIndexEnum index)
        {
            return _objTypeManagerModel.GetLocationList(index);
        }

        public bool GetIsFastInputRequired(ISignal iSig)
        {
            return _objTypeManagerModel.GetIsFastInputRequired(iSig);
        }

        public bool GetIsFastOutputRequired(ISignal iSig)
        {
            return _objTypeManagerModel.GetIsFastOutputRequired(iSig);
        }

        public bool GetIsGroupAnalogOutputRequired(ISignal iSig)
        {
            return _objTypeManagerModel.GetIsGroupAnalogOutputRequired(iSig);
        }

        public void UpdateSignalPropertyAccordingWorkMode(ISignal iSig)
        {
            _objTypeManagerModel.UpdateSignalPropertyAccordingWorkMode(iSig);
        }

        public bool GetMultiWorkMode(ObjectTypes.ObjEnum obj)
        {
            return _objTypeManagerModel.GetMultiWorkMode(obj);
        }

        public bool CanChangeSignalTag1(ObjectTypes.ObjEnum obj)
        {
            return _objTypeManagerModel.CanChangeSignalTag1(obj);
        }

        public bool CanChangeSignalTag2(string varName)
        {
            return _objTypeManagerModel.CanChangeSignalTag2(varName);
        }

        public bool GetIsVbusModule(IElement ele)
        {
            return _objTypeManagerModel.GetIsVbusModule(ele);
        }

        #endregion

        #region Testing Helpers

        /// <summary>
        /// Testing only: override the singleton instance.
        /// </summary>
        internal static void SetTestingInstance(IObjectTypeManager newInstance)
        {
            // Instance only builds an object while the field is null, so setting it before the
            // first read keeps the real manager from being built, and setting null makes the next
            // read create a fresh one.
            _instance = newInstance;
        }

        #endregion

        #region ObjectTypeManagerUiModel Members

        private static IObjectTypeManager _instance;

        public static IObjectTypeManager Instance
        {
            // Created on the first read and reused afterwards; the new object is not initialised
            // here, so callers still need Init before icon lookups.
            get { return _instance ?? (_instance = new ObjectTypeManager()); }
        }

        /// <summary>
        /// To get Icon file for specified owner
        /// </summary>
        public ImageSource GetIconPath(IElement iEle)
        {
            // A null element gets the battery-error SVG rendered directly, outside the cache.
            if (iEle == null)
                return "MainPanel/ModuleStatus/ModuleStatusBatteryErr.svg".SvgToImage(20, 20);

            // Type tests run in this order, so an element implementing more than one interface
            // takes the first match, e.g. one that is both IModule and IGroup uses the module
            // rule.
            if (iEle is IFunction)
                return GetIconFunction(iEle as IFunction);

            if (iEle is IModule)
                return GetIconModule(iEle as IModule);

            if (iEle is IGroup)
                return GetIconGroup(iEle as IGroup);

            if (iEle is ISignal)
                return GetIconSignal(iEle as ISignal);

            return "MainPanel/ModuleStatus/ModuleStatusBatteryErr.svg".SvgToImage(20, 20);
        }

        private ImageSource GetIconFunction(IFunction iFun)
        {
            var iconPath = "MainPanel/ModuleStatus/ModuleStatusBatteryErr.svg";

            if (iFun != null)
            {
                // Only predefined functions supply their own icon, which goes through
                // CustomIconHelper rather than LoadImage and so is not stored in this class's
                // cache; any other function, or null, ends with the error icon.
                var predefFun = iFun.GetAsPredefinedFunction();
                if (predefFun != null)
                    return CustomIconHelper.GetIcon(predefFun.GetIconPath());
            }

            return LoadImage(iconPath);
        }

        private ImageSource GetIconModule(IModule iMod)
        {
            var iconPath = "MainPanel/ModuleStatus/ModuleStatusBatteryErr.svg";

            // A module with a meter uses the meter's driver icon and never consults the
            // dictionary; otherwise its object type must be a dictionary key or the error icon
            // stays. An empty path from either source makes LoadImage return null instead of an
            // icon.
            if (iMod != null)
            {
                // Get icon path of specific module
                if (iMod.Meter != null)
                    iconPath = iMod.Meter.DriverInfo.IconPath;
                else if (_objTypeManagerModel.GetObjDic().ContainsKey(iMod.ObjectType))
                    iconPath = _objTypeManagerModel.GetObjDic()[iMod.ObjectType].IconPath;
            }

            return LoadImage(iconPath);
        }

        private ImageSource GetIconGroup(IGroup iGrp)
        {
            var iconPath = "MainPanel/ModuleStatus/ModuleStatusBatteryErr.svg";

            if (iGrp != null)
            {
                // Groups take the icon of their object type's entry; an unknown type keeps the
                // error icon.
                if (_objTypeManagerModel.GetObjDic().ContainsKey(iGrp.ObjectType))
                    iconPath = _objTypeManagerModel.GetObjDic()[iGrp.ObjectType].IconPath;
            }

            return LoadImage(iconPath);
        }

        private ImageSource GetIconSignal(ISignal iSig)
        {
            var iconPath = "MainPanel/ModuleStatus/ModuleStatusBatteryErr.svg";

            // Signals whose provider is a function share the function's icon; other signals use
            // the signal property icon of the object mode at their work mode index.
            if (iSig != null)
            {
                // If parent is function getting function icon
                if (iSig.Provider is IFunction)
                    return GetIconFunction(iSig.Provider as IFunction);

                // generic signal, from associated parent
                if (_objTypeManagerModel.GetObjDic().ContainsKey(iSig.ObjectType) &&
                    _objTypeManagerModel.GetObjDic()[iSig.ObjectType].ObjecModes.Count > iSig.GetWorkModeIndex())
                {
                    // The check before this needs the mode count to exceed the work mode index,
                    // e.g. with two modes index 1 is used and index 2 keeps the error icon.
                    iconPath = _objTypeManagerModel.GetObjDic()[iSig.ObjectType].ObjecModes[iSig.GetWorkModeIndex()].sigProp.Icon;
                }
            }

            return LoadImage(iconPath);
        }

        /// <summary>
        /// To Get Icon file for a specified object type enum
        /// </summary>
        public ImageSource GetIconFromObjectEnum(int objType)
        {
            var objEnum = (ObjectTypes.ObjEnum) objType;
            // The int is cast straight to the enum, so a value with no dictionary entry falls
            // through to the uncached error icon.
            if (_objTypeManagerModel.GetObjDic().ContainsKey(objEnum))
            {
                return LoadImage(_objTypeManagerModel.GetObjDic()[objEnum].IconPath);
            }

            return "MainPanel/ModuleStatus/ModuleStatusBatteryErr.svg".SvgToImage(20, 20);
        }

        /// <summary>
        /// To Get image for the specified module part number
        /// </summary>
        public ImageSource GetIconFromModulePartNumber(string partNumber)
        {
            // When no entry has this part number, FirstOrDefault yields a default pair whose Value
            // is null, which the next check turns into the error icon; if several entries share a
            // part number, the first one enumerated is used.
            var info = _objTypeManagerModel.GetObjDic().FirstOrDefault(o => o.Value.PartNumber == partNumber).Value;
            if (info != null)
            {
                return LoadImage(info.IconPath);
            }

            return "MainPanel/ModuleStatus/ModuleStatusBatteryErr.svg".SvgToImage(20, 20);
        }

        /// <summary>
        /// To Get image for the specified module image path
        /// </summary>
        public ImageSource LoadImage(string iconPath)
        {
            // Null or empty paths return null without touching the cache.
            if (string.IsNullOrEmpty(iconPath))
                return null;

            /* Check for previously saved image */
            if (_ObjIcons.ContainsKey(iconPath))
                return _ObjIcons[iconPath];

            // Rendered at the same 20 by 20 size as the fallback icons, and stored under its path
            // so later requests return the same ImageSource.
            var img = iconPath.SvgToImage(20, 20);

            if (!_ObjIcons.ContainsKey(iconPath))
                _ObjIcons.Add(iconPath, img);

            return img;
        }

        /// <summary>
        /// To Get Icon file for a specified Location index
        /// </summary>
        public ImageSource GetLocationIconFromIndex(int index)
        {
            // Location icons come only from the Location entry's location list.
            if (_objTypeManagerModel.GetObjDic().ContainsKey(ObjectTypes.ObjEnum.Location))
            {
                // An index inside the Location list picks that entry and any larger one falls back
                // to the first, e.g. with three locations index 1 gives the second icon and index
                // 7 the first; that fallback needs at least one location.
                if (_objTypeManagerModel.GetObjDic()[ObjectTypes.ObjEnum.Location].Locations.Count > index)
                    return LoadImage(_objTypeManagerModel.GetObjDic()[ObjectTypes.ObjEnum.Location].Locations[index].IconPath);

                return LoadImage(_objTypeManagerModel.GetObjDic()[ObjectTypes.ObjEnum.Location].Locations[0].IconPath);
            }

            // With no Location entry in the dictionary a generic location SVG is used, not the
            // battery-error icon.
            return "Locations/LocDefault.svg".SvgToImage(20, 20);
        }

        private void FillLocationData()
        {
            ObjectTypeInfo objData;
            if (!_objTypeManagerModel.GetObjDic().TryGetValue(ObjectTypes.ObjEnum.Location, out objData))
                return;

            // Indices start at 0 and follow the Location list order, so each ObjectLocationInfo
            // index is the position GetLocationIconFromIndex reads, e.g. the third location gets
            // index 2.
            var i = 0;
            foreach (var info in objData.Locations)
            {
                _objTypeManagerModel.GetLocationInfos().Add(
                    new ObjectLocationInfo(i++, info.DefaultName, info.IconPath));
            }
        }

        #endregion
    }
}
