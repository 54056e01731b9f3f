/*
 * Declares what the rest of the model asks of the object type catalogue. It covers lookups keyed
 * by ObjEnum or by integer object ids and types, and the lists of variable names, types, indexes,
 * modalities, DCT variables and locations. It also covers defaults for names, tags, part numbers,
 * icons and signal properties, derived from variable names, Modbus read functions and work modes.
 * The interface extends IObjectTypeManagerObjectModel, so an implementation also serves that
 * interface. Init sits among the getters, and the interface itself fixes no call order.
 */
using System;
using System.Collections.Generic;

using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Core.Locations;

using FENTATIA.ObjectModel.ModbusDriverEditor.Common;

using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;      
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;

namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    /// <summary>
    /// The object type catalogue as ObjectTypeManager.Instance hands it out.
    /// </summary>
    public interface IObjectTypeManager : FENTATIA.ObjectModel.Interfaces.IObjectTypeManagerObjectModel
    {
        /// <summary>
        /// Keyed by ObjEnum, while most lookups below take the object as an int id or type.
        /// </summary>
        IDictionary<ObjEnum, ObjectTypeInfo> GetObjDic();
        IList<ObjectLocationInfo> GetLocationInfos();
        void Init();
        IDictionary<int, string> GetLogTimeList();
        IList<ObjectTypeInfo> GetModuleTemplateList();
        string GetDefaultVarName(string varName, MODBUS_READ_FN modbusFunction);
        /// <summary>
        /// Gives three strings in one Tuple, from the same varName and Modbus read function that
        /// GetDefaultVarName takes.
        /// </summary>
        Tuple<string, string, string> GetDefaultVarTags(string varName, MODBUS_READ_FN modbusFunction);
        MODBUS_READ_FN GetVarNameBaseFunction(string varName);
        IList<Tags.VarNameItem> GetVarNameList();
        ObjectSignalInfo GetObjectSignalInfoFromVarName(string varname);
        /// <summary>
        /// Picks the signal info by the work mode number wm given for iSig.
        /// </summary>
        ObjectSignalInfo GetObjectSignalInfoFromWorkMode(ISignal iSig, int wm);
        IList<Tags.VarTypeItem> GetVarTypeList();
        IList<string> GetVarIndexList();
        IList<string> GetModalityList();
        IList<Tags.DctVarItem> GetDctVarList();
        ObjectTypeInfo GetObjectTypeInfo(int objId);
        int GetOrdinal(int objId);
        DefaultSettings GetPropertySignalDefaultSettings(int objId);
        /// <summary>
        /// GetPartNumber takes an object id and GetPartNumberName an object type, both as int.
        /// </summary>
        string GetPartNumber(int objId);
        string GetPartNumberName(int objType);
        bool CanChangeSignalTag1(ObjEnum obj);
        bool CanChangeSignalTag2(string varName);
        bool GetMultiWorkMode(ObjEnum obj);
        void UpdateSignalPropertyAccordingWorkMode(ISignal iSig);
        string GetDefaultNameFromVarNameVarType(string varName, string varType, string varIndex);
        /// <summary>
        /// Overloaded on its second argument: the DCT variable name is resolved with a Modbus read
        /// function here, and with a GroupType in the next overload.
        /// </summary>
        ObjEnum GetObjectTypeFromDctVarName(string varName, MODBUS_READ_FN fn);
        ObjEnum GetObjectTypeFromDctVarName(string varName, GroupType grp);
        bool GetIsVbusModule(IElement ele);
        string GetIconPathFromObjectEnum(int objType);
        string GetDefaultNameFromObjEnum(int objId);
        string GetDefaultNameFromElement(IElement iEle);
        string GetSignalDefaultName(int objId, SignalProperty sigProp);
        string GetSignalDescription(int objId, SignalProperty sigProp);
        bool GetIsFastInputRequired(ISignal iSig);
        bool GetIsFastOutputRequired(ISignal iSig);
        bool GetIsGroupAnalogOutputRequired(ISignal iSig);
        /// <summary>
        /// Returns a List, not the IList the other list getters return.
        /// </summary>
        List<ObjectLocationInfo> GetLocationList(LocIndexEnum index);
        string GetLocationDefaultNameFromIndex(int index);
    }
}
