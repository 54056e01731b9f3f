/*
 * Serves object type metadata for the tool from one lazily created instance. Init loads the
 * variable-name, variable-type, index, modality and driver-variable tag lists and the object type
 * dictionary keyed by ObjEnum, then writes CSV reports from them. Most lookups read that
 * dictionary: each type entry holds a list of work-mode entries, and a signal's WorkMode value
 * picks one of them to supply default names, descriptions, default signal property values and fast
 * input/output flags. A second set of methods turns driver variable names (genvarN, multivarN,
 * digitvarN, ctrlvarN or meter quantity names) into ObjEnum values, choosing the variant from a
 * Modbus function code or an export group type. Init must run before any lookup, because the
 * fields stay null until then.
 */
using System;
using FENTATIA.EngUnit;
using FENTATIA.Extensions;
using FENTATIA.Remote;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using NLog;

using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.Core.Groups;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Signals;
using FENTATIA.Model.Core.Locations;

using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.DataAccess;

using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;      
using FENTATIA.ObjectModel.OptionModels.Signals.SignalProperty;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;



using FENTATIA.Assets;
using static FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes;


namespace FENTATIA.Model.ToolBehaviour.ObjectTypes
{
    /// <summary>
    /// Keeps all its state in instance fields that Init assigns. Apart from the singleton backing
    /// field, nothing here is static. Of the shown methods, only
    /// UpdateSignalPropertyAccordingWorkMode writes to an object it is handed; the others only read
    /// the dictionary and lists or build new return values.
    /// </summary>
    public class ObjectTypeManager : IObjectTypeManager, FENTATIA.ObjectModel.Interfaces.IObjectTypeManagerObjectModel
    {
        #region singleton
        /// <summary>
        /// Backing field for Instance. It stays null until the first read of Instance, which
        /// creates the object but leaves its lists unloaded.
        /// </summary>
        private static IObjectTypeManager _instance;
        #endregion

        /// <summary>
        /// Tag lists that Init fills from the Tags helpers. The matching Get methods return these
        /// same list objects, so a caller that edits a returned list changes what every later
        /// lookup here sees.
        /// </summary>
        protected IList<Tags.DctVarItem> _DctVarList;
        /// <summary>
        /// Maps a small index to a readable logging interval label. Init fills it with keys 0
        /// through 17 in order.
        /// </summary>
        protected IDictionary<int, string> _logTimeList;
        protected IList<string> _ModalityList;
        /// <summary>
        /// Central per-type table that almost every lookup here reads. Entries carry the part
        /// number, icon path, ordinal, default name, the Tag1 flags and the ObjecModes list indexed
        /// by work mode.
        /// </summary>
        protected IDictionary<ObjEnum, ObjectTypeInfo> _ObjDic;
        protected IList<string> _VarIndexList;
        protected IList<Tags.VarNameItem> _VarNameList;
        protected IList<Tags.VarTypeItem> _VarTypeList;

        /// <summary>
        /// Public snapshot of every dictionary entry flagged IsModule, taken once in Init. Unlike
        /// GetModuleTemplateList, it keeps entries with an empty Tag1 and does not follow later
        /// changes to the dictionary.
        /// </summary>
        public IList<ObjectTypeInfo> ModuleTemplateList;
        /// <summary>
        /// Init sets this to an empty list, and nothing in this class adds entries.
        /// GetLocationInfos and GetLocationList therefore show only what other code adds.
        /// </summary>
        protected IList<ObjectLocationInfo> _LocationList;

        #region publics
        /// <summary>
        /// Reads the WorkSpace singleton again on every access and holds no reference of its own.
        /// </summary>
        protected static WorkSpace.WorkSpace WorkSpace { get { return Model.WorkSpace.WorkSpace.Instance; } }
        /// <summary>
        /// Creates the manager on first access without calling Init. The code that first obtains it
        /// must call Init before using any lookup, or the dictionary-based methods meet null
        /// fields.
        /// </summary>
        public static IObjectTypeManager Instance { get { if (_instance == null) _instance = new ObjectTypeManager(); return _instance; } }

        #region methods
        /// <summary>
        /// Returns the live dictionary rather than a copy. Adding or removing entries through it
        /// changes the results of every lookup in this class.
        /// </summary>
        public IDictionary<ObjEnum, ObjectTypeInfo> GetObjDic()
        {
            return _ObjDic;
        }

        /// <summary>
        /// Returns the list field itself, so a caller that adds to it changes what GetLocationList
        /// copies later.
        /// </summary>
        public IList<ObjectLocationInfo> GetLocationInfos()
        {
            return _LocationList;
        }

        /// <summary>
        /// Loads every lookup table and then writes the CSV reports. Calling it again replaces all
        /// fields with freshly built objects and writes the reports again, while references handed
        /// out earlier keep pointing at the old lists.
        /// </summary>
        public void Init()
        {
            // The tag lists are loaded first because the variable-name and variable-type reports
            // further down read them.
            _VarNameList = Tags.VarNameHelper.GetVarNameList();
            _VarTypeList = Tags.VarTypeHelper.GetVarTypeList();
            _VarIndexList = Tags.VarIndexHelper.GetVarIndexList();
            _ModalityList = Tags.ModalityHelper.GetModalityList();
            _DctVarList = Tags.DctVarHelper.GetDctVarList();

            // The keys run from 0 to 17 with no gaps, so each key also equals the entry's
            // position. For example, a stored value of 3 is shown as "5 min" and 10 as "1 hour". A
            // new interval inserted in the middle would shift the meaning of every higher stored
            // value.
            _logTimeList = new Dictionary<int, string>();
            _logTimeList.Add(0, "1 min");
            _logTimeList.Add(1, "2 min");
            _logTimeList.Add(2, "3 min");
            _logTimeList.Add(3, "5 min");
            _logTimeList.Add(4, "6 min");
            _logTimeList.Add(5, "10 min");
            _logTimeList.Add(6, "12 min");
            _logTimeList.Add(7, "15 min");
            _logTimeList.Add(8, "20 min");
            _logTimeList.Add(9, "30 min");
            _logTimeList.Add(10, "1 hour");
            _logTimeList.Add(11, "2 hours");
            _logTimeList.Add(12, "3 hours");
            _logTimeList.Add(13, "4 hours");
            _logTimeList.Add(14, "6 hours");
            _logTimeList.Add(15, "8 hours");
            _logTimeList.Add(16, "12 hours");
            _logTimeList.Add(17, "24 hours");

            // Must come before the template list and the location, function, module and signal
            // reports, because all of them read _ObjDic.
            _ObjDic = ObjectTypeDictionary.FillDictionary();
            // Starts as an empty list and is not filled from the dictionary here.
            _LocationList = new List<ObjectLocationInfo>();

            // Keeps the dictionary's enumeration order and takes only the values, so the keys are
            // not needed to read the template list.
            ModuleTemplateList = _ObjDic.Where(o => o.Value.IsModule).Select(o => o.Value).ToList();

            // report create label unit csv
            Report.ReportLabelUnitCsv.CreateReportLabelUnitCsv(EngUnit.EngUnit.Instance.GetItemList());
            // Each report call receives the fully loaded source it writes. The last four all take
            // the whole type dictionary and presumably pick their own subset from it.
            Report.ReportVarNameCsv.CreateReportVarNameCsv(_VarNameList);
            Report.ReportVarTypeCsv.CreateReportVarTypeCsv(_VarTypeList);
            Report.ReportLocationCsv.CreateReportLocationCsv(_ObjDic);
            Report.ReportFunctionCsv.CreateReportFunctionCsv(_ObjDic);
            Report.ReportModuleCsv.CreateReportModuleCsv(_ObjDic);
            Report.ReportSignalCsv.CreateReportSignalCsv(_ObjDic);
        }

        /// <summary>
        /// Returns the dictionary built in Init, or null before Init has run.
        /// </summary>
        public IDictionary<int, string> GetLogTimeList()
        {
            return _logTimeList;
        }

        /// <summary>
        /// Rebuilds the list on each call and, unlike the ModuleTemplateList field, leaves out
        /// module entries whose Tag1 is null or empty. A module type with no Tag1 therefore appears
        /// in the field but not in this result.
        /// </summary>
        public IList<ObjectTypeInfo> GetModuleTemplateList()
        {
            return _ObjDic.Where(o => o.Value.IsModule && !String.IsNullOrEmpty(o.Value.Tag1)).Select(o => o.Value).ToList();
        }

        /// <summary>
        /// Produces a display name for a driver variable. Control variables are handled by text;
        /// all other names are mapped to an ObjEnum first and then take that type's default name.
        /// Null or empty input gives an empty string, not the fallback text.
        /// </summary>
        public string GetDefaultVarName(string varName, MODBUS_READ_FN modbusFunction)
        {
            if (varName.IsNullOrEmpty())
            {
                return String.Empty;
            }

            string name;

            // The test uses Contains, not StartsWith, so any name with "ctrlvar" anywhere takes
            // this path, whatever Modbus function is passed.
            if (varName.Contains("ctrlvar"))
            {
                // Collects every digit in the whole name, in order, and pads the result to at
                // least two characters. For example, "ctrlvar3" gives "03" and the name "Control
                // Var 03", while "ctrlvar12" gives "12". A name with no digits gives "00".
                string indexOf = new String((varName.Where(Char.IsDigit)).ToArray()).PadLeft(2, '0');
                name = "Control Var " + indexOf;
                return name;
            }
            else
            {
                // The first attempt uses the caller's function code, which picks the input,
                // output, digital or register branch of the mapping.
                ObjEnum obj = GetObjectTypeFromDctVarName(varName, modbusFunction);

                // A miss with the given function is retried with a function derived from the name
                // prefix. For example, "digitvar5" with READ_HOLDING_REGISTERS falls to the
                // register branch, which has no digitvar cases, and returns Default. The retry
                // uses READ_COILS and yields DctInDig05.
                if (obj == ObjEnum.Default)
                {
                    modbusFunction = GetVarNameBaseFunction(varName);
                    obj = GetObjectTypeFromDctVarName(varName, modbusFunction);
                }

                // If the retry also gives Default, the name comes from the dictionary entry for
                // Default when one exists, otherwise from the fixed "Default name is missing" text
                // in GetDefaultNameFromObjEnum.
                name = GetDefaultNameFromObjEnum((int)obj);
            }

            return name;
        }

        /// <summary>
        /// Returns the name, type and index tags that describe a driver variable, resolved the same
        /// way as GetDefaultVarName: control variables by text, and everything else through the
        /// ObjEnum mapping with the prefix-based retry.
        /// </summary>
        public Tuple<string, string, string> GetDefaultVarTags(string varName, MODBUS_READ_FN modbusFunction)
        {
            string varNameTag = String.Empty;
            string varTypeTag = String.Empty;
            string varIndexTag = String.Empty;

            // Null or empty input gives three empty strings.
            if (varName.IsNullOrEmpty())
            {
                return new Tuple<string, string, string>(String.Empty, String.Empty, String.Empty);
            }

            // Uses the same Contains test as GetDefaultVarName. The type tag is an empty string,
            // and the index tag is the padded digit string, so "ctrlvar7" gives ("CtrlVar", "",
            // "07").
            if (varName.Contains("ctrlvar"))
            {
                varNameTag = "CtrlVar";
                varTypeTag = "";
                // Same digit extraction as in GetDefaultVarName: every digit of the name, padded
                // on the left to two characters.
                varIndexTag = new String((varName.Where(Char.IsDigit)).ToArray()).PadLeft(2, '0');

                return new Tuple<string, string, string>(varNameTag, varTypeTag, varIndexTag);
            }
            else
            {
                // Same two-step resolution as GetDefaultVarName: the caller's function first, then
                // the function that GetVarNameBaseFunction derives from the prefix when the first
                // attempt returns Default.
                var obj = GetObjectTypeFromDctVarName(varName, modbusFunction);

                if (obj == ObjEnum.Default)
                {
                    modbusFunction = GetVarNameBaseFunction(varName);
                    obj = GetObjectTypeFromDctVarName(varName, modbusFunction);
                }

                // When the resolved type has no dictionary entry, the null-conditional reads yield
                // null for all three tags. This case therefore returns nulls, not the empty
                // strings returned for empty input.
                var info = GetObjectTypeInfo((int)obj);
                // The tags always come from the first work mode's signal property, whatever work
                // mode a signal of this type may later use.
                varNameTag = info?.ObjecModes[0].sigProp.SignalVarName;
                varTypeTag = info?.ObjecModes[0].sigProp.SignalVarType;
                varIndexTag = info?.ObjecModes[0].sigProp.SignalVarIndex;

                return new Tuple<string, string, string>(varNameTag, varTypeTag, varIndexTag);
            }
        }

        /// <summary>
        /// Chooses the function used when retrying a name lookup. READ_COILS sends the lookup into
        /// the discrete input branch, the only read branch with digitvar cases.
        /// READ_HOLDING_REGISTERS sends it into the register branch, which covers genvar, multivar
        /// and the meter quantities.
        /// </summary>
        public MODBUS_READ_FN GetVarNameBaseFunction(string varName)
        {
            if (varName.StartsWith("genvar"))
            {
                return MODBUS_READ_FN.READ_HOLDING_REGISTERS;
            }
            else if (varName.StartsWith("multivar"))
            {
                return MODBUS_READ_FN.READ_HOLDING_REGISTERS;
            }
            else if (varName.StartsWith("digitvar"))
            {
                return MODBUS_READ_FN.READ_COILS;
            }
            // Any other prefix, including meter quantity names, falls back to
            // READ_HOLDING_REGISTERS, the same result as genvar and multivar.
            return MODBUS_READ_FN.READ_HOLDING_REGISTERS;
        }

        public IList<Tags.VarNameItem> GetVarNameList()
        {
            return _VarNameList;
        }

        /// <summary>
        /// Builds a new ObjectSignalInfo from the variable-name list entry whose Key equals the
        /// given name. The result is never null. When the name is unknown or the entry has no
        /// SignalInfo, its signal property keeps whatever values the ObjectSignalInfo constructor
        /// gives it.
        /// </summary>
        public ObjectSignalInfo GetObjectSignalInfoFromVarName(string varname)
        {
            ObjectSignalInfo objectSignalInfo = new ObjectSignalInfo();

            // Matching is exact and case-sensitive, and only the first entry with that key is
            // used.
            var vni = _VarNameList.FirstOrDefault(o => o.Key == varname);

            if (vni != null)
            {
                if (vni.SignalInfo != null)
                {
                    // The variable name is set from the argument, which equals the entry's Key,
                    // rather than copied from the template's own signal property.
                    objectSignalInfo.sigProp.SignalVarName = varname;
                    objectSignalInfo.sigProp.TypeFlag = vni.SignalInfo.sigProp.TypeFlag;
                    objectSignalInfo.sigProp.LabelUnit = vni.SignalInfo.sigProp.LabelUnit;
                    objectSignalInfo.sigProp.Resolution = vni.SignalInfo.sigProp.Resolution;
                    objectSignalInfo.sigProp.WhenInvalid = vni.SignalInfo.sigProp.WhenInvalid;
                    objectSignalInfo.sigProp.ValueMin = vni.SignalInfo.sigProp.ValueMin;
                    objectSignalInfo.sigProp.ValueMax = vni.SignalInfo.sigProp.ValueMax;
                    objectSignalInfo.sigProp.Modality = vni.SignalInfo.sigProp.Modality;
                    objectSignalInfo.sigProp.Icon = vni.SignalInfo.sigProp.Icon;

                    // The labels go into a new dictionary, one pair at a time, so adding or
                    // removing labels on the returned object leaves the list entry's dictionary
                    // unchanged. When the template has no labels, the result keeps its constructor
                    // value for StateLabels.
                    if (vni.SignalInfo.sigProp.StateLabels != null)
                    {
                        objectSignalInfo.sigProp.StateLabels = new Dictionary<int, string>();

                        foreach (var sl in vni.SignalInfo.sigProp.StateLabels)
                        {
                            objectSignalInfo.sigProp.StateLabels.Add(sl);
                        }
                    }
                }
            }

            return objectSignalInfo;
        }

        /// <summary>
        /// Returns the work-mode entry at position wm for the signal's object type. It returns null
        /// for a null signal, an unknown type, a type with no mode list, or a wm at or beyond the
        /// mode count. For example, with two modes, wm 1 returns the second entry and wm 2 returns
        /// null.
        /// </summary>
        public ObjectSignalInfo GetObjectSignalInfoFromWorkMode(ISignal iSig, int wm)
        {
            if (iSig == null)
            {
                return null;
            }

            var objectInfo = GetObjectTypeInfo((int)iSig.ObjectType);

            if (objectInfo == null)
            {
                return null;
            }

            if (objectInfo.ObjecModes == null)
            {
                return null;
            }

            // Count() here is the LINQ extension, so this works on any enumerable ObjecModes
            // collection that also supports indexing.
            if (wm < objectInfo.ObjecModes.Count())
            {
                return objectInfo.ObjecModes[wm];
            }

            return null;
        }

        public IList<Tags.VarTypeItem> GetVarTypeList()
        {
            return _VarTypeList;
        }

        public IList<string> GetVarIndexList()
        {
            return _VarIndexList;
        }

        public IList<string> GetModalityList()
        {
            return _ModalityList;
        }

        /// <summary>
        /// Returns the driver variable list loaded in Init, or null before Init has run.
        /// </summary>
        public IList<Tags.DctVarItem> GetDctVarList()
        {
            return _DctVarList;
        }
        #endregion

        /// <summary>
        /// Casts the integer to ObjEnum without checking that the value is defined. An undefined
        /// number simply finds no entry and returns null. This and GetLocationDefaultNameFromIndex
        /// are the only methods here that also return their fallback when Init has not run.
        /// </summary>
        public ObjectTypeInfo GetObjectTypeInfo(int objId)
        {
            var obj = (ObjEnum)objId;

            if (_ObjDic != null && _ObjDic.ContainsKey(obj))
            {
                return _ObjDic[obj];
            }

            return null;
        }

        /// <summary>
        /// Returns the type's Ordinal, or 0 for a type without an entry. A caller cannot tell a
        /// missing type apart from one whose ordinal really is 0.
        /// </summary>
        public int GetOrdinal(int objId)
        {
            var obj = (ObjEnum)objId;
            if (_ObjDic.ContainsKey(obj))
            {
                return _ObjDic[obj].Ordinal;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Gives the default signal property values of the first work mode. It returns null for an
        /// unknown type or a type with a null or empty mode list.
        /// </summary>
        public DefaultSettings GetPropertySignalDefaultSettings(int objId)
        {
            var obj = (ObjEnum)objId;
            if (_ObjDic.ContainsKey(obj))
            {
                if ((_ObjDic[obj].ObjecModes != null) && (_ObjDic[obj].ObjecModes.Count > 0))
                {
                    return _ObjDic[obj].ObjecModes[0].sigProp;
                }
            }
            return null;
        }

        /// <summary>
        /// Unknown types give the literal text "Unknown" instead of null, so callers can display
        /// the result directly.
        /// </summary>
        public string GetPartNumber(int objId)
        {
            var obj = (ObjEnum)objId;

            if (_ObjDic.ContainsKey(obj))
            {
                return _ObjDic[obj].PartNumber;
            }

            return "Unknown";
        }

        /// <summary>
        /// Maps function object types to display names, mostly with spaces between words. This
        /// lookup does not use the dictionary, so it works even before Init.
        /// </summary>
        public string GetPartNumberName(int objType)
        {
            var obj = (ObjEnum)objType;

            switch (obj)
            {
                case ObjEnum.FnAlarm:
                    return "Alarm";

                case ObjEnum.FnAstronomicalClock:
                    return "Astronomical Clock";

                case ObjEnum.FnCalendar:
                    return "Calendar";

                case ObjEnum.FnCarHeating:
                    return "CarHeating";

                case ObjEnum.FnComparator:
                    return "Comparator";

                case ObjEnum.FnCounter:
                    return "Counter";

                case ObjEnum.FnHourCounter: 
                    return "Hour Counter";

                case ObjEnum.FnIntruderMain:
                    return "Intruder Main";                    

                case ObjEnum.FnIntruderZone: 
                     return "Intruder Zone";

                case ObjEnum.FnMath:
                    return "Math";

                case ObjEnum.FnMultigate:
                    return "Multigate";


                case ObjEnum.FnProgram:
                        return "Program";

                case ObjEnum.FnSequence:
                    return "Sequence";

                case ObjEnum.FnSiren:
                    return "Siren";

                case ObjEnum.FnSmartLight:
                    return "Smart Light";

                case ObjEnum.FnSwitch:
                    return "Switch";

                case ObjEnum.FnTimerDelay:
                    return "Timer Delay";
                    
                case ObjEnum.FnTimerInterval:
                    return "Timer Interval";                   


                case ObjEnum.FnTimerRecycle:
                    return "Timer Recycle";

                // Every other value, including modules and signals, falls back to the enum
                // member's own name. For example, ObjEnum.Location gives "Location", and an
                // undefined number gives its digits as text.
                default:
                     return obj.ToString();          
            }
        }

        /// <summary>
        /// Returns false for types with no entry, so unknown types never allow the change.
        /// </summary>
        public bool CanChangeSignalTag1(ObjEnum obj)
        {
            return _ObjDic.ContainsKey(obj) && _ObjDic[obj].CanChangeSignalTag1;
        }

        /// <summary>
        /// Unlike the Tag1 check, this one is keyed by the variable name in the variable-name list,
        /// not by object type. It returns false when no entry has that Key.
        /// </summary>
        public bool CanChangeSignalTag2(string varName)
        {
            var varNameItem = _VarNameList.FirstOrDefault(o => o.Key == varName);

            if (varNameItem != null)
            {
                return varNameItem.CanChangeTag2;
            }

            return false;
        }

        /// <summary>
        /// Returns true only when the type's entry has more than one work mode. It returns false
        /// for types with one mode or no entry.
        /// </summary>
        public bool GetMultiWorkMode(ObjEnum obj)
        {
            if (_ObjDic.ContainsKey(obj))
            {
                if (_ObjDic[obj].ObjecModes.Count() > 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Copies six default values (type flag, priority, min, max, label unit and resolution)
        /// from the work-mode entry matching the signal's current WorkMode into the signal's own
        /// property values, replacing what was there. Call it after WorkMode changes, so the signal
        /// follows its new mode's defaults.
        /// </summary>
        public void UpdateSignalPropertyAccordingWorkMode(ISignal iSig)
        {
            if (iSig == null)
            {
                return;
            }

            var objectInfo = GetObjectTypeInfo((int)iSig.ObjectType);
           

            if (objectInfo == null)
            {
                return;
            }

            // The work mode is read once before the copy, so the values come from a single mode
            // entry even though GetSignalProperty is called again for each field.
            var wm = iSig.GetSignalProperty().WorkMode.Value;           

            // A work mode at or beyond the mode count leaves the signal's properties unchanged,
            // with no error and no reset.
            if (wm < objectInfo.ObjecModes.Count())
            {
                iSig.GetSignalProperty().TypeFlag.Value = objectInfo.ObjecModes[wm].sigProp.TypeFlag;
                iSig.GetSignalProperty().Priority.Value = objectInfo.ObjecModes[wm].sigProp.Priority;
                iSig.GetSignalProperty().ValueMin.Value = objectInfo.ObjecModes[wm].sigProp.ValueMin;
                iSig.GetSignalProperty().ValueMax.Value = objectInfo.ObjecModes[wm].sigProp.ValueMax;
                iSig.GetSignalProperty().LabelUnit.Value = objectInfo.ObjecModes[wm].sigProp.LabelUnit;
                iSig.GetSignalProperty().Resolution.Value = objectInfo.ObjecModes[wm].sigProp.Resolution;               
            }
        }

        /// <summary>
        /// Joins the display names of a variable-name item and a variable-type item with a raw
        /// index string, each separated by one space. For example, names "Pump" and "Speed" with
        /// index "02" give "Pump Speed 02".
        /// </summary>
        public string GetDefaultNameFromVarNameVarType(string varName, string varType, string varIndex)
        {
            string name = String.Empty;

            var varNameItem = _VarNameList.FirstOrDefault(o => o.Key == varName);
            var varTypeItem = _VarTypeList.FirstOrDefault(o => o.Key == varType);

            // A missing or unnamed variable-name item is skipped without adjusting spacing, so a
            // type-only result starts with a space, for example " Speed 02".
            if (varNameItem != null && !String.IsNullOrEmpty(varNameItem.Name))
            {
                name += varNameItem.Name;
            }

            // The type is looked up by Key in the variable-type list with exact matching. An
            // unknown type or one with an empty Name adds nothing.
            if (varTypeItem != null && !String.IsNullOrEmpty(varTypeItem.Name))
            {
                name += " " + varTypeItem.Name;
            }

            // The index is appended exactly as given. Unlike GetDefaultVarTags, no padding is
            // applied, so "2" stays "2".
            if (!String.IsNullOrEmpty(varIndex))
            {
                name += " " + varIndex;
            }

            return name;
        }

        /// <summary>
        /// Maps a driver variable name to an ObjEnum by exact, case-sensitive text, with the Modbus
        /// function choosing one of four tables. Both write-register functions give the output
        /// variable and output enum types. Both write-coil functions give the digital output types.
        /// Discrete input and coil reads give the input variable and digital input types. Every
        /// other function gives the meter quantities plus input variables and input enums.
        /// </summary>
        public ObjEnum GetObjectTypeFromDctVarName(string varName, MODBUS_READ_FN fn)
        {
            // genvar and multivar names are recognised from 1 to 25 in every table that has them,
            // and digitvar names from 1 to 64. A higher number, such as "genvar26", falls through
            // to Default at the end.
            if ((fn == MODBUS_READ_FN.READWRITE_MULTIPLE_HOLDING_REGISTERS) || (fn == MODBUS_READ_FN.READWRITE_SINGLE_HOLDING_REGISTERS))
            {
                switch (varName)
                {
                    case "genvar1": return ObjEnum.DctOutVar01;
                    case "genvar2": return ObjEnum.DctOutVar02;
                    case "genvar3": return ObjEnum.DctOutVar03;
                    case "genvar4": return ObjEnum.DctOutVar04;
                    case "genvar5": return ObjEnum.DctOutVar05;
                    case "genvar6": return ObjEnum.DctOutVar06;
                    case "genvar7": return ObjEnum.DctOutVar07;
                    case "genvar8": return ObjEnum.DctOutVar08;
                    case "genvar9": return ObjEnum.DctOutVar09;
                    case "genvar10": return ObjEnum.DctOutVar10;
                    case "genvar11": return ObjEnum.DctOutVar11;
                    case "genvar12": return ObjEnum.DctOutVar12;
                    case "genvar13": return ObjEnum.DctOutVar13;
                    case "genvar14": return ObjEnum.DctOutVar14;
                    case "genvar15": return ObjEnum.DctOutVar15;
                    case "genvar16": return ObjEnum.DctOutVar16;
                    case "genvar17": return ObjEnum.DctOutVar17;
                    case "genvar18": return ObjEnum.DctOutVar18;
                    case "genvar19": return ObjEnum.DctOutVar19;
                    case "genvar20": return ObjEnum.DctOutVar20;
                    case "genvar21": return ObjEnum.DctOutVar21;
                    case "genvar22": return ObjEnum.DctOutVar22;
                    case "genvar23": return ObjEnum.DctOutVar23;
                    case "genvar24": return ObjEnum.DctOutVar24;
                    case "genvar25": return ObjEnum.DctOutVar25;

                    case "multivar1": return ObjEnum.DctOutEnum01;
                    case "multivar2": return ObjEnum.DctOutEnum02;
                    case "multivar3": return ObjEnum.DctOutEnum03;
                    case "multivar4": return ObjEnum.DctOutEnum04;
                    case "multivar5": return ObjEnum.DctOutEnum05;
                    case "multivar6": return ObjEnum.DctOutEnum06;
                    case "multivar7": return ObjEnum.DctOutEnum07;
                    case "multivar8": return ObjEnum.DctOutEnum08;
                    case "multivar9": return ObjEnum.DctOutEnum09;
                    case "multivar10": return ObjEnum.DctOutEnum10;
                    case "multivar11": return ObjEnum.DctOutEnum11;
                    case "multivar12": return ObjEnum.DctOutEnum12;
                    case "multivar13": return ObjEnum.DctOutEnum13;
                    case "multivar14": return ObjEnum.DctOutEnum14;
                    case "multivar15": return ObjEnum.DctOutEnum15;
                    case "multivar16": return ObjEnum.DctOutEnum16;
                    case "multivar17": return ObjEnum.DctOutEnum17;
                    case "multivar18": return ObjEnum.DctOutEnum18;
                    case "multivar19": return ObjEnum.DctOutEnum19;
                    case "multivar20": return ObjEnum.DctOutEnum20;
                    case "multivar21": return ObjEnum.DctOutEnum21;
                    case "multivar22": return ObjEnum.DctOutEnum22;
                    case "multivar23": return ObjEnum.DctOutEnum23;
                    case "multivar24": return ObjEnum.DctOutEnum24;
                    case "multivar25": return ObjEnum.DctOutEnum25;
                }
            }

            else if ((fn == MODBUS_READ_FN.READWRITE_MULTIPLE_COIL_STATUS) || (fn == MODBUS_READ_FN.READWRITE_SINGLE_COIL_STATUS))
            {
                // In this write-coil table, genvar names map to the DctOutVarDig members, separate
                // from the DctOutVar members used by the write-register table. digitvar names map
                // to DctOutDig.
                switch (varName)
                {
                    case "genvar1": return ObjEnum.DctOutVarDig01;
                    case "genvar2": return ObjEnum.DctOutVarDig02;
                    case "genvar3": return ObjEnum.DctOutVarDig03;
                    case "genvar4": return ObjEnum.DctOutVarDig04;
                    case "genvar5": return ObjEnum.DctOutVarDig05;
                    case "genvar6": return ObjEnum.DctOutVarDig06;
                    case "genvar7": return ObjEnum.DctOutVarDig07;
                    case "genvar8": return ObjEnum.DctOutVarDig08;
                    case "genvar9": return ObjEnum.DctOutVarDig09;
                    case "genvar10": return ObjEnum.DctOutVarDig10;
                    case "genvar11": return ObjEnum.DctOutVarDig11;
                    case "genvar12": return ObjEnum.DctOutVarDig12;
                    case "genvar13": return ObjEnum.DctOutVarDig13;
                    case "genvar14": return ObjEnum.DctOutVarDig14;
                    case "genvar15": return ObjEnum.DctOutVarDig15;
                    case "genvar16": return ObjEnum.DctOutVarDig16;
                    case "genvar17": return ObjEnum.DctOutVarDig17;
                    case "genvar18": return ObjEnum.DctOutVarDig18;
                    case "genvar19": return ObjEnum.DctOutVarDig19;
                    case "genvar20": return ObjEnum.DctOutVarDig20;
                    case "genvar21": return ObjEnum.DctOutVarDig21;
                    case "genvar22": return ObjEnum.DctOutVarDig22;
                    case "genvar23": return ObjEnum.DctOutVarDig23;
                    case "genvar24": return ObjEnum.DctOutVarDig24;
                    case "genvar25": return ObjEnum.DctOutVarDig25;

                    case "digitvar1": return ObjEnum.DctOutDig01;
                    case "digitvar2": return ObjEnum.DctOutDig02;
                    case "digitvar3": return ObjEnum.DctOutDig03;
                    case "digitvar4": return ObjEnum.DctOutDig04;
                    case "digitvar5": return ObjEnum.DctOutDig05;
                    case "digitvar6": return ObjEnum.DctOutDig06;
                    case "digitvar7": return ObjEnum.DctOutDig07;
                    case "digitvar8": return ObjEnum.DctOutDig08;
                    case "digitvar9": return ObjEnum.DctOutDig09;
                    case "digitvar10": return ObjEnum.DctOutDig10;
                    case "digitvar11": return ObjEnum.DctOutDig11;
                    case "digitvar12": return ObjEnum.DctOutDig12;
                    case "digitvar13": return ObjEnum.DctOutDig13;
                    case "digitvar14": return ObjEnum.DctOutDig14;
                    case "digitvar15": return ObjEnum.DctOutDig15;
                    case "digitvar16": return ObjEnum.DctOutDig16;
                    case "digitvar17": return ObjEnum.DctOutDig17;
                    case "digitvar18": return ObjEnum.DctOutDig18;
                    case "digitvar19": return ObjEnum.DctOutDig19;
                    case "digitvar20": return ObjEnum.DctOutDig20;
                    case "digitvar21": return ObjEnum.DctOutDig21;
                    case "digitvar22": return ObjEnum.DctOutDig22;
                    case "digitvar23": return ObjEnum.DctOutDig23;
                    case "digitvar24": return ObjEnum.DctOutDig24;
                    case "digitvar25": return ObjEnum.DctOutDig25;
                    case "digitvar26": return ObjEnum.DctOutDig26;
                    case "digitvar27": return ObjEnum.DctOutDig27;
                    case "digitvar28": return ObjEnum.DctOutDig28;
                    case "digitvar29": return ObjEnum.DctOutDig29;
                    case "digitvar30": return ObjEnum.DctOutDig30;
                    case "digitvar31": return ObjEnum.DctOutDig31;
                    case "digitvar32": return ObjEnum.DctOutDig32;
                    case "digitvar33": return ObjEnum.DctOutDig33;
                    case "digitvar34": return ObjEnum.DctOutDig34;
                    case "digitvar35": return ObjEnum.DctOutDig35;
                    case "digitvar36": return ObjEnum.DctOutDig36;
                    case "digitvar37": return ObjEnum.DctOutDig37;
                    case "digitvar38": return ObjEnum.DctOutDig38;
                    case "digitvar39": return ObjEnum.DctOutDig39;
                    case "digitvar40": return ObjEnum.DctOutDig40;
                    case "digitvar41": return ObjEnum.DctOutDig41;
                    case "digitvar42": return ObjEnum.DctOutDig42;
                    case "digitvar43": return ObjEnum.DctOutDig43;
                    case "digitvar44": return ObjEnum.DctOutDig44;
                    case "digitvar45": return ObjEnum.DctOutDig45;
                    case "digitvar46": return ObjEnum.DctOutDig46;
                    case "digitvar47": return ObjEnum.DctOutDig47;
                    case "digitvar48": return ObjEnum.DctOutDig48;
                    case "digitvar49": return ObjEnum.DctOutDig49;
                    case "digitvar50": return ObjEnum.DctOutDig50;
                    case "digitvar51": return ObjEnum.DctOutDig51;
                    case "digitvar52": return ObjEnum.DctOutDig52;
                    case "digitvar53": return ObjEnum.DctOutDig53;
                    case "digitvar54": return ObjEnum.DctOutDig54;
                    case "digitvar55": return ObjEnum.DctOutDig55;
                    case "digitvar56": return ObjEnum.DctOutDig56;
                    case "digitvar57": return ObjEnum.DctOutDig57;
                    case "digitvar58": return ObjEnum.DctOutDig58;
                    case "digitvar59": return ObjEnum.DctOutDig59;
                    case "digitvar60": return ObjEnum.DctOutDig60;
                    case "digitvar61": return ObjEnum.DctOutDig61;
                    case "digitvar62": return ObjEnum.DctOutDig62;
                    case "digitvar63": return ObjEnum.DctOutDig63;
                    case "digitvar64": return ObjEnum.DctOutDig64;
                }
            }

            else if (fn == MODBUS_READ_FN.READ_DISCRETE_INPUTS || fn == MODBUS_READ_FN.READ_COILS)
            {
                // multivar names are absent from this read table, so "multivar3" with READ_COILS
                // returns Default. GetDefaultVarName then retries it with READ_HOLDING_REGISTERS
                // and reaches the register table below.
                switch (varName)
                {
                    case "genvar1": return ObjEnum.DctInVar01;
                    case "genvar2": return ObjEnum.DctInVar02;
                    case "genvar3": return ObjEnum.DctInVar03;
                    case "genvar4": return ObjEnum.DctInVar04;
                    case "genvar5": return ObjEnum.DctInVar05;
                    case "genvar6": return ObjEnum.DctInVar06;
                    case "genvar7": return ObjEnum.DctInVar07;
                    case "genvar8": return ObjEnum.DctInVar08;
                    case "genvar9": return ObjEnum.DctInVar09;
                    case "genvar10": return ObjEnum.DctInVar10;
                    case "genvar11": return ObjEnum.DctInVar11;
                    case "genvar12": return ObjEnum.DctInVar12;
                    case "genvar13": return ObjEnum.DctInVar13;
                    case "genvar14": return ObjEnum.DctInVar14;
                    case "genvar15": return ObjEnum.DctInVar15;
                    case "genvar16": return ObjEnum.DctInVar16;
                    case "genvar17": return ObjEnum.DctInVar17;
                    case "genvar18": return ObjEnum.DctInVar18;
                    case "genvar19": return ObjEnum.DctInVar19;
                    case "genvar20": return ObjEnum.DctInVar20;
                    case "genvar21": return ObjEnum.DctInVar21;
                    case "genvar22": return ObjEnum.DctInVar22;
                    case "genvar23": return ObjEnum.DctInVar23;
                    case "genvar24": return ObjEnum.DctInVar24;
                    case "genvar25": return ObjEnum.DctInVar25;

                    case "digitvar1": return ObjEnum.DctInDig01;
                    case "digitvar2": return ObjEnum.DctInDig02;
                    case "digitvar3": return ObjEnum.DctInDig03;
                    case "digitvar4": return ObjEnum.DctInDig04;
                    case "digitvar5": return ObjEnum.DctInDig05;
                    case "digitvar6": return ObjEnum.DctInDig06;
                    case "digitvar7": return ObjEnum.DctInDig07;
                    case "digitvar8": return ObjEnum.DctInDig08;
                    case "digitvar9": return ObjEnum.DctInDig09;
                    case "digitvar10": return ObjEnum.DctInDig10;
                    case "digitvar11": return ObjEnum.DctInDig11;
                    case "digitvar12": return ObjEnum.DctInDig12;
                    case "digitvar13": return ObjEnum.DctInDig13;
                    case "digitvar14": return ObjEnum.DctInDig14;
                    case "digitvar15": return ObjEnum.DctInDig15;
                    case "digitvar16": return ObjEnum.DctInDig16;
                    case "digitvar17": return ObjEnum.DctInDig17;
                    case "digitvar18": return ObjEnum.DctInDig18;
                    case "digitvar19": return ObjEnum.DctInDig19;
                    case "digitvar20": return ObjEnum.DctInDig20;
                    case "digitvar21": return ObjEnum.DctInDig21;
                    case "digitvar22": return ObjEnum.DctInDig22;
                    case "digitvar23": return ObjEnum.DctInDig23;
                    case "digitvar24": return ObjEnum.DctInDig24;
                    case "digitvar25": return ObjEnum.DctInDig25;
                    case "digitvar26": return ObjEnum.DctInDig26;
                    case "digitvar27": return ObjEnum.DctInDig27;
                    case "digitvar28": return ObjEnum.DctInDig28;
                    case "digitvar29": return ObjEnum.DctInDig29;
                    case "digitvar30": return ObjEnum.DctInDig30;
                    case "digitvar31": return ObjEnum.DctInDig31;
                    case "digitvar32": return ObjEnum.DctInDig32;
                    case "digitvar33": return ObjEnum.DctInDig33;
                    case "digitvar34": return ObjEnum.DctInDig34;
                    case "digitvar35": return ObjEnum.DctInDig35;
                    case "digitvar36": return ObjEnum.DctInDig36;
                    case "digitvar37": return ObjEnum.DctInDig37;
                    case "digitvar38": return ObjEnum.DctInDig38;
                    case "digitvar39": return ObjEnum.DctInDig39;
                    case "digitvar40": return ObjEnum.DctInDig40;
                    case "digitvar41": return ObjEnum.DctInDig41;
                    case "digitvar42": return ObjEnum.DctInDig42;
                    case "digitvar43": return ObjEnum.DctInDig43;
                    case "digitvar44": return ObjEnum.DctInDig44;
                    case "digitvar45": return ObjEnum.DctInDig45;
                    case "digitvar46": return ObjEnum.DctInDig46;
                    case "digitvar47": return ObjEnum.DctInDig47;
                    case "digitvar48": return ObjEnum.DctInDig48;
                    case "digitvar49": return ObjEnum.DctInDig49;
                    case "digitvar50": return ObjEnum.DctInDig50;
                    case "digitvar51": return ObjEnum.DctInDig51;
                    case "digitvar52": return ObjEnum.DctInDig52;
                    case "digitvar53": return ObjEnum.DctInDig53;
                    case "digitvar54": return ObjEnum.DctInDig54;
                    case "digitvar55": return ObjEnum.DctInDig55;
                    case "digitvar56": return ObjEnum.DctInDig56;
                    case "digitvar57": return ObjEnum.DctInDig57;
                    case "digitvar58": return ObjEnum.DctInDig58;
                    case "digitvar59": return ObjEnum.DctInDig59;
                    case "digitvar60": return ObjEnum.DctInDig60;
                    case "digitvar61": return ObjEnum.DctInDig61;
                    case "digitvar62": return ObjEnum.DctInDig62;
                    case "digitvar63": return ObjEnum.DctInDig63;
                    case "digitvar64": return ObjEnum.DctInDig64;
                }
            }

            else
            {
                // Used for any function not named above, including plain register reads. Meter
                // quantity names map to their Dct members; the bare names "A", "V", "kW" and "kWh"
                // map to the members ending in dc, and "kWhntotdc" maps to DctkWhndc. genvar and
                // multivar names map to the input variable and input enum types.
                switch (varName)
                {
                    case "Ah": return ObjEnum.DctAh;
                    case "Ahn": return ObjEnum.DctAhn;
                    case "kWhacpar": return ObjEnum.DctkWhacpar;
                    case "kWhacnpar": return ObjEnum.DctkWhacnpar;
                    case "Ahpar": return ObjEnum.DctAhpar;
                    case "Ahnpar": return ObjEnum.DctAhnpar;
                    case "kWhpardc": return ObjEnum.DctkWhpardc;
                    case "kWhnpardc": return ObjEnum.DctkWhnpardc;
                    case "kWhntotdc": return ObjEnum.DctkWhndc;
                    case "kWhac": return ObjEnum.DctkWhac;
                    case "kWhacn": return ObjEnum.DctkWhacn;
                    case "Vlnsys": return ObjEnum.DctVlnsys;
                    case "Vl1n": return ObjEnum.DctVl1n;
                    case "Vl2n": return ObjEnum.DctVl2n;
                    case "Vl3n": return ObjEnum.DctVl3n;
                    case "Vllsys": return ObjEnum.DctVllsys;
                    case "Vl1l2": return ObjEnum.DctVl1l2;
                    case "Vl2l3": return ObjEnum.DctVl2l3;
                    case "Vl3l1": return ObjEnum.DctVl3l1;
                    case "Al1": return ObjEnum.DctAl1;
                    case "Al2": return ObjEnum.DctAl2;
                    case "Al3": return ObjEnum.DctAl3;
                    case "kWsys": return ObjEnum.DctkWsys;
                    case "kWl1": return ObjEnum.DctkWl1;
                    case "kWl2": return ObjEnum.DctkWl2;
                    case "kWl3": return ObjEnum.DctkWl3;
                    case "kvarsys": return ObjEnum.Dctkvarsys;
                    case "kvarl1": return ObjEnum.Dctkvarl1;
                    case "kvarl2": return ObjEnum.Dctkvarl2;
                    case "kvarl3": return ObjEnum.Dctkvarl3;
                    case "kVAsys": return ObjEnum.DctkVAsys;
                    case "kVAl1": return ObjEnum.DctkVAl1;
                    case "kVAl2": return ObjEnum.DctkVAl2;
                    case "kVAl3": return ObjEnum.DctkVAl3;
                    case "PFsys": return ObjEnum.DctPFsys;
                    case "PFl1": return ObjEnum.DctPFl1;
                    case "PFl2": return ObjEnum.DctPFl2;
                    case "PFl3": return ObjEnum.DctPFl3;
                    case "PSeq": return ObjEnum.DctPSeq;
                    case "Hz": return ObjEnum.DctHz;
                    case "THDAl1": return ObjEnum.DctTHDAl1;
                    case "THDAl2": return ObjEnum.DctTHDAl2;
                    case "THDAl3": return ObjEnum.DctTHDAl3;
                    case "THDVl1n": return ObjEnum.DctTHDVl1n;
                    case "THDVl2n": return ObjEnum.DctTHDVl2n;
                    case "THDVl3n": return ObjEnum.DctTHDVl3n;
                    case "kvarh": return ObjEnum.Dctkvarh;
                    case "kvarhn": return ObjEnum.Dctkvarhn;
                    case "kvarhacC": return ObjEnum.DctkvarhacC;
                    case "kvarhacL": return ObjEnum.DctkvarhacL;
                    case "kWhl1": return ObjEnum.DctkWhl1;
                    case "kWhl2": return ObjEnum.DctkWhl2;
                    case "kWhl3": return ObjEnum.DctkWhl3;
                    case "kWhnl1": return ObjEnum.DctkWhnl1;
                    case "kWhnl2": return ObjEnum.DctkWhnl2;
                    case "kWhnl3": return ObjEnum.DctkWhnl3;
                    case "counter1": return ObjEnum.DctCounter1;
                    case "counter2": return ObjEnum.DctCounter2;
                    case "counter3": return ObjEnum.DctCounter3;
                    case "An": return ObjEnum.DctAn;
                    case "Hour": return ObjEnum.DctHour;
                    case "Hourn": return ObjEnum.DctHourn;
                    case "Alsys": return ObjEnum.DctAlsys;
                    case "kvarhl1": return ObjEnum.Dctkvarhl1;
                    case "kvarhl2": return ObjEnum.Dctkvarhl2;
                    case "kvarhl3": return ObjEnum.Dctkvarhl3;
                    case "kvarhnl1": return ObjEnum.Dctkvarhnl1;
                    case "kvarhnl2": return ObjEnum.Dctkvarhnl2;
                    case "kvarhnl3": return ObjEnum.Dctkvarhnl3;
                    case "kVAh": return ObjEnum.DctkVAh;
                    case "kVAhl1": return ObjEnum.DctkVAhl1;
                    case "kVAhl2": return ObjEnum.DctkVAhl2;
                    case "kVAhl3": return ObjEnum.DctkVAhl3;
                    case "Wdmd": return ObjEnum.DctWdmd;
                    case "Vardmd": return ObjEnum.DctVardmd;
                    case "VAdmd": return ObjEnum.DctVAdmd;
                    case "A": return ObjEnum.DctAdc;
                    case "V": return ObjEnum.DctVdc;
                    case "kW": return ObjEnum.DctkWdc;
                    case "kWh": return ObjEnum.DctkWhdc;

                    case "genvar1": return ObjEnum.DctInVar01;
                    case "genvar2": return ObjEnum.DctInVar02;
                    case "genvar3": return ObjEnum.DctInVar03;
                    case "genvar4": return ObjEnum.DctInVar04;
                    case "genvar5": return ObjEnum.DctInVar05;
                    case "genvar6": return ObjEnum.DctInVar06;
                    case "genvar7": return ObjEnum.DctInVar07;
                    case "genvar8": return ObjEnum.DctInVar08;
                    case "genvar9": return ObjEnum.DctInVar09;
                    case "genvar10": return ObjEnum.DctInVar10;
                    case "genvar11": return ObjEnum.DctInVar11;
                    case "genvar12": return ObjEnum.DctInVar12;
                    case "genvar13": return ObjEnum.DctInVar13;
                    case "genvar14": return ObjEnum.DctInVar14;
                    case "genvar15": return ObjEnum.DctInVar15;
                    case "genvar16": return ObjEnum.DctInVar16;
                    case "genvar17": return ObjEnum.DctInVar17;
                    case "genvar18": return ObjEnum.DctInVar18;
                    case "genvar19": return ObjEnum.DctInVar19;
                    case "genvar20": return ObjEnum.DctInVar20;
                    case "genvar21": return ObjEnum.DctInVar21;
                    case "genvar22": return ObjEnum.DctInVar22;
                    case "genvar23": return ObjEnum.DctInVar23;
                    case "genvar24": return ObjEnum.DctInVar24;
                    case "genvar25": return ObjEnum.DctInVar25;

                    case "multivar1": return ObjEnum.DctInEnum01;
                    case "multivar2": return ObjEnum.DctInEnum02;
                    case "multivar3": return ObjEnum.DctInEnum03;
                    case "multivar4": return ObjEnum.DctInEnum04;
                    case "multivar5": return ObjEnum.DctInEnum05;
                    case "multivar6": return ObjEnum.DctInEnum06;
                    case "multivar7": return ObjEnum.DctInEnum07;
                    case "multivar8": return ObjEnum.DctInEnum08;
                    case "multivar9": return ObjEnum.DctInEnum09;
                    case "multivar10": return ObjEnum.DctInEnum10;
                    case "multivar11": return ObjEnum.DctInEnum11;
                    case "multivar12": return ObjEnum.DctInEnum12;
                    case "multivar13": return ObjEnum.DctInEnum13;
                    case "multivar14": return ObjEnum.DctInEnum14;
                    case "multivar15": return ObjEnum.DctInEnum15;
                    case "multivar16": return ObjEnum.DctInEnum16;
                    case "multivar17": return ObjEnum.DctInEnum17;
                    case "multivar18": return ObjEnum.DctInEnum18;
                    case "multivar19": return ObjEnum.DctInEnum19;
                    case "multivar20": return ObjEnum.DctInEnum20;
                    case "multivar21": return ObjEnum.DctInEnum21;
                    case "multivar22": return ObjEnum.DctInEnum22;
                    case "multivar23": return ObjEnum.DctInEnum23;
                    case "multivar24": return ObjEnum.DctInEnum24;
                    case "multivar25": return ObjEnum.DctInEnum25;
                }
            }

            // Reached when the chosen table has no case for the name. Callers such as
            // GetDefaultVarName treat Default as "not found" and retry with another function.
            return ObjEnum.Default;
        }

        /// <summary>
        /// Same name mapping as the function-code overload, but the table is chosen by the group a
        /// variable belongs to. The tables differ in places. The export-output group knows only
        /// genvar names. The output-enum group maps multivar to output enums and digitvar to
        /// digital outputs. The input-enum group maps multivar to input enums and digitvar to
        /// digital inputs.
        /// </summary>
        public ObjEnum GetObjectTypeFromDctVarName(string varName, GroupType grp)
        {
            // genvar names are accepted only in this output branch and the fallback branch. The
            // same name in either enum group returns Default.
            if (grp == GroupType.ModbusDriverExportOutput)
            {
                switch (varName)
                {
                    case "genvar1": return ObjEnum.DctOutVar01;
                    case "genvar2": return ObjEnum.DctOutVar02;
                    case "genvar3": return ObjEnum.DctOutVar03;
                    case "genvar4": return ObjEnum.DctOutVar04;
                    case "genvar5": return ObjEnum.DctOutVar05;
                    case "genvar6": return ObjEnum.DctOutVar06;
                    case "genvar7": return ObjEnum.DctOutVar07;
                    case "genvar8": return ObjEnum.DctOutVar08;
                    case "genvar9": return ObjEnum.DctOutVar09;
                    case "genvar10": return ObjEnum.DctOutVar10;
                    case "genvar11": return ObjEnum.DctOutVar11;
                    case "genvar12": return ObjEnum.DctOutVar12;
                    case "genvar13": return ObjEnum.DctOutVar13;
                    case "genvar14": return ObjEnum.DctOutVar14;
                    case "genvar15": return ObjEnum.DctOutVar15;
                    case "genvar16": return ObjEnum.DctOutVar16;
                    case "genvar17": return ObjEnum.DctOutVar17;
                    case "genvar18": return ObjEnum.DctOutVar18;
                    case "genvar19": return ObjEnum.DctOutVar19;
                    case "genvar20": return ObjEnum.DctOutVar20;
                    case "genvar21": return ObjEnum.DctOutVar21;
                    case "genvar22": return ObjEnum.DctOutVar22;
                    case "genvar23": return ObjEnum.DctOutVar23;
                    case "genvar24": return ObjEnum.DctOutVar24;
                    case "genvar25": return ObjEnum.DctOutVar25;
                }
            }
            else if (grp == GroupType.ModbusDriverExportOutputEnum)
            {
                switch (varName)
                {
                    case "multivar1": return ObjEnum.DctOutEnum01;
                    case "multivar2": return ObjEnum.DctOutEnum02;
                    case "multivar3": return ObjEnum.DctOutEnum03;
                    case "multivar4": return ObjEnum.DctOutEnum04;
                    case "multivar5": return ObjEnum.DctOutEnum05;
                    case "multivar6": return ObjEnum.DctOutEnum06;
                    case "multivar7": return ObjEnum.DctOutEnum07;
                    case "multivar8": return ObjEnum.DctOutEnum08;
                    case "multivar9": return ObjEnum.DctOutEnum09;
                    case "multivar10": return ObjEnum.DctOutEnum10;
                    case "multivar11": return ObjEnum.DctOutEnum11;
                    case "multivar12": return ObjEnum.DctOutEnum12;
                    case "multivar13": return ObjEnum.DctOutEnum13;
                    case "multivar14": return ObjEnum.DctOutEnum14;
                    case "multivar15": return ObjEnum.DctOutEnum15;
                    case "multivar16": return ObjEnum.DctOutEnum16;
                    case "multivar17": return ObjEnum.DctOutEnum17;
                    case "multivar18": return ObjEnum.DctOutEnum18;
                    case "multivar19": return ObjEnum.DctOutEnum19;
                    case "multivar20": return ObjEnum.DctOutEnum20;
                    case "multivar21": return ObjEnum.DctOutEnum21;
                    case "multivar22": return ObjEnum.DctOutEnum22;
                    case "multivar23": return ObjEnum.DctOutEnum23;
                    case "multivar24": return ObjEnum.DctOutEnum24;
                    case "multivar25": return ObjEnum.DctOutEnum25;

                    case "digitvar1": return ObjEnum.DctOutDig01;
                    case "digitvar2": return ObjEnum.DctOutDig02;
                    case "digitvar3": return ObjEnum.DctOutDig03;
                    case "digitvar4": return ObjEnum.DctOutDig04;
                    case "digitvar5": return ObjEnum.DctOutDig05;
                    case "digitvar6": return ObjEnum.DctOutDig06;
                    case "digitvar7": return ObjEnum.DctOutDig07;
                    case "digitvar8": return ObjEnum.DctOutDig08;
                    case "digitvar9": return ObjEnum.DctOutDig09;
                    case "digitvar10": return ObjEnum.DctOutDig10;
                    case "digitvar11": return ObjEnum.DctOutDig11;
                    case "digitvar12": return ObjEnum.DctOutDig12;
                    case "digitvar13": return ObjEnum.DctOutDig13;
                    case "digitvar14": return ObjEnum.DctOutDig14;
                    case "digitvar15": return ObjEnum.DctOutDig15;
                    case "digitvar16": return ObjEnum.DctOutDig16;
                    case "digitvar17": return ObjEnum.DctOutDig17;
                    case "digitvar18": return ObjEnum.DctOutDig18;
                    case "digitvar19": return ObjEnum.DctOutDig19;
                    case "digitvar20": return ObjEnum.DctOutDig20;
                    case "digitvar21": return ObjEnum.DctOutDig21;
                    case "digitvar22": return ObjEnum.DctOutDig22;
                    case "digitvar23": return ObjEnum.DctOutDig23;
                    case "digitvar24": return ObjEnum.DctOutDig24;
                    case "digitvar25": return ObjEnum.DctOutDig25;
                    case "digitvar26": return ObjEnum.DctOutDig26;
                    case "digitvar27": return ObjEnum.DctOutDig27;
                    case "digitvar28": return ObjEnum.DctOutDig28;
                    case "digitvar29": return ObjEnum.DctOutDig29;
                    case "digitvar30": return ObjEnum.DctOutDig30;
                    case "digitvar31": return ObjEnum.DctOutDig31;
                    case "digitvar32": return ObjEnum.DctOutDig32;
                    case "digitvar33": return ObjEnum.DctOutDig33;
                    case "digitvar34": return ObjEnum.DctOutDig34;
                    case "digitvar35": return ObjEnum.DctOutDig35;
                    case "digitvar36": return ObjEnum.DctOutDig36;
                    case "digitvar37": return ObjEnum.DctOutDig37;
                    case "digitvar38": return ObjEnum.DctOutDig38;
                    case "digitvar39": return ObjEnum.DctOutDig39;
                    case "digitvar40": return ObjEnum.DctOutDig40;
                    case "digitvar41": return ObjEnum.DctOutDig41;
                    case "digitvar42": return ObjEnum.DctOutDig42;
                    case "digitvar43": return ObjEnum.DctOutDig43;
                    case "digitvar44": return ObjEnum.DctOutDig44;
                    case "digitvar45": return ObjEnum.DctOutDig45;
                    case "digitvar46": return ObjEnum.DctOutDig46;
                    case "digitvar47": return ObjEnum.DctOutDig47;
                    case "digitvar48": return ObjEnum.DctOutDig48;
                    case "digitvar49": return ObjEnum.DctOutDig49;
                    case "digitvar50": return ObjEnum.DctOutDig50;
                    case "digitvar51": return ObjEnum.DctOutDig51;
                    case "digitvar52": return ObjEnum.DctOutDig52;
                    case "digitvar53": return ObjEnum.DctOutDig53;
                    case "digitvar54": return ObjEnum.DctOutDig54;
                    case "digitvar55": return ObjEnum.DctOutDig55;
                    case "digitvar56": return ObjEnum.DctOutDig56;
                    case "digitvar57": return ObjEnum.DctOutDig57;
                    case "digitvar58": return ObjEnum.DctOutDig58;
                    case "digitvar59": return ObjEnum.DctOutDig59;
                    case "digitvar60": return ObjEnum.DctOutDig60;
                    case "digitvar61": return ObjEnum.DctOutDig61;
                    case "digitvar62": return ObjEnum.DctOutDig62;
                    case "digitvar63": return ObjEnum.DctOutDig63;
                    case "digitvar64": return ObjEnum.DctOutDig64;
                }
            }
            else if (grp == GroupType.ModbusDriverExportInputEnum)
            {
                // Input digital variables are resolved from this group only. In the fallback
                // branch, a digitvar name returns Default.
                switch (varName)
                {
                    case "multivar1": return ObjEnum.DctInEnum01;
                    case "multivar2": return ObjEnum.DctInEnum02;
                    case "multivar3": return ObjEnum.DctInEnum03;
                    case "multivar4": return ObjEnum.DctInEnum04;
                    case "multivar5": return ObjEnum.DctInEnum05;
                    case "multivar6": return ObjEnum.DctInEnum06;
                    case "multivar7": return ObjEnum.DctInEnum07;
                    case "multivar8": return ObjEnum.DctInEnum08;
                    case "multivar9": return ObjEnum.DctInEnum09;
                    case "multivar10": return ObjEnum.DctInEnum10;
                    case "multivar11": return ObjEnum.DctInEnum11;
                    case "multivar12": return ObjEnum.DctInEnum12;
                    case "multivar13": return ObjEnum.DctInEnum13;
                    case "multivar14": return ObjEnum.DctInEnum14;
                    case "multivar15": return ObjEnum.DctInEnum15;
                    case "multivar16": return ObjEnum.DctInEnum16;
                    case "multivar17": return ObjEnum.DctInEnum17;
                    case "multivar18": return ObjEnum.DctInEnum18;
                    case "multivar19": return ObjEnum.DctInEnum19;
                    case "multivar20": return ObjEnum.DctInEnum20;
                    case "multivar21": return ObjEnum.DctInEnum21;
                    case "multivar22": return ObjEnum.DctInEnum22;
                    case "multivar23": return ObjEnum.DctInEnum23;
                    case "multivar24": return ObjEnum.DctInEnum24;
                    case "multivar25": return ObjEnum.DctInEnum25;

                    case "digitvar1": return ObjEnum.DctInDig01;
                    case "digitvar2": return ObjEnum.DctInDig02;
                    case "digitvar3": return ObjEnum.DctInDig03;
                    case "digitvar4": return ObjEnum.DctInDig04;
                    case "digitvar5": return ObjEnum.DctInDig05;
                    case "digitvar6": return ObjEnum.DctInDig06;
                    case "digitvar7": return ObjEnum.DctInDig07;
                    case "digitvar8": return ObjEnum.DctInDig08;
                    case "digitvar9": return ObjEnum.DctInDig09;
                    case "digitvar10": return ObjEnum.DctInDig10;
                    case "digitvar11": return ObjEnum.DctInDig11;
                    case "digitvar12": return ObjEnum.DctInDig12;
                    case "digitvar13": return ObjEnum.DctInDig13;
                    case "digitvar14": return ObjEnum.DctInDig14;
                    case "digitvar15": return ObjEnum.DctInDig15;
                    case "digitvar16": return ObjEnum.DctInDig16;
                    case "digitvar17": return ObjEnum.DctInDig17;
                    case "digitvar18": return ObjEnum.DctInDig18;
                    case "digitvar19": return ObjEnum.DctInDig19;
                    case "digitvar20": return ObjEnum.DctInDig20;
                    case "digitvar21": return ObjEnum.DctInDig21;
                    case "digitvar22": return ObjEnum.DctInDig22;
                    case "digitvar23": return ObjEnum.DctInDig23;
                    case "digitvar24": return ObjEnum.DctInDig24;
                    case "digitvar25": return ObjEnum.DctInDig25;
                    case "digitvar26": return ObjEnum.DctInDig26;
                    case "digitvar27": return ObjEnum.DctInDig27;
                    case "digitvar28": return ObjEnum.DctInDig28;
                    case "digitvar29": return ObjEnum.DctInDig29;
                    case "digitvar30": return ObjEnum.DctInDig30;
                    case "digitvar31": return ObjEnum.DctInDig31;
                    case "digitvar32": return ObjEnum.DctInDig32;
                    case "digitvar33": return ObjEnum.DctInDig33;
                    case "digitvar34": return ObjEnum.DctInDig34;
                    case "digitvar35": return ObjEnum.DctInDig35;
                    case "digitvar36": return ObjEnum.DctInDig36;
                    case "digitvar37": return ObjEnum.DctInDig37;
                    case "digitvar38": return ObjEnum.DctInDig38;
                    case "digitvar39": return ObjEnum.DctInDig39;
                    case "digitvar40": return ObjEnum.DctInDig40;
                    case "digitvar41": return ObjEnum.DctInDig41;
                    case "digitvar42": return ObjEnum.DctInDig42;
                    case "digitvar43": return ObjEnum.DctInDig43;
                    case "digitvar44": return ObjEnum.DctInDig44;
                    case "digitvar45": return ObjEnum.DctInDig45;
                    case "digitvar46": return ObjEnum.DctInDig46;
                    case "digitvar47": return ObjEnum.DctInDig47;
                    case "digitvar48": return ObjEnum.DctInDig48;
                    case "digitvar49": return ObjEnum.DctInDig49;
                    case "digitvar50": return ObjEnum.DctInDig50;
                    case "digitvar51": return ObjEnum.DctInDig51;
                    case "digitvar52": return ObjEnum.DctInDig52;
                    case "digitvar53": return ObjEnum.DctInDig53;
                    case "digitvar54": return ObjEnum.DctInDig54;
                    case "digitvar55": return ObjEnum.DctInDig55;
                    case "digitvar56": return ObjEnum.DctInDig56;
                    case "digitvar57": return ObjEnum.DctInDig57;
                    case "digitvar58": return ObjEnum.DctInDig58;
                    case "digitvar59": return ObjEnum.DctInDig59;
                    case "digitvar60": return ObjEnum.DctInDig60;
                    case "digitvar61": return ObjEnum.DctInDig61;
                    case "digitvar62": return ObjEnum.DctInDig62;
                    case "digitvar63": return ObjEnum.DctInDig63;
                    case "digitvar64": return ObjEnum.DctInDig64;
                }
            }
            else
            {
                // Covers every group not tested above. It has the meter quantities and genvar
                // input names, but unlike the function-code overload's fallback table, no multivar
                // cases, so a multivar name in an unlisted group returns Default.
                switch (varName)
                {
                    case "Ah": return ObjEnum.DctAh;
                    case "Ahn": return ObjEnum.DctAhn;
                    case "kWhacpar": return ObjEnum.DctkWhacpar;
                    case "kWhacnpar": return ObjEnum.DctkWhacnpar;
                    case "Ahpar": return ObjEnum.DctAhpar;
                    case "Ahnpar": return ObjEnum.DctAhnpar;
                    case "kWhpardc": return ObjEnum.DctkWhpardc;
                    case "kWhnpardc": return ObjEnum.DctkWhnpardc;
                    case "kWhntotdc": return ObjEnum.DctkWhndc;
                    case "kWhac": return ObjEnum.DctkWhac;
                    case "kWhacn": return ObjEnum.DctkWhacn;
                    case "Vlnsys": return ObjEnum.DctVlnsys;
                    case "Vl1n": return ObjEnum.DctVl1n;
                    case "Vl2n": return ObjEnum.DctVl2n;
                    case "Vl3n": return ObjEnum.DctVl3n;
                    case "Vllsys": return ObjEnum.DctVllsys;
                    case "Vl1l2": return ObjEnum.DctVl1l2;
                    case "Vl2l3": return ObjEnum.DctVl2l3;
                    case "Vl3l1": return ObjEnum.DctVl3l1;
                    case "Al1": return ObjEnum.DctAl1;
                    case "Al2": return ObjEnum.DctAl2;
                    case "Al3": return ObjEnum.DctAl3;
                    case "kWsys": return ObjEnum.DctkWsys;
                    case "kWl1": return ObjEnum.DctkWl1;
                    case "kWl2": return ObjEnum.DctkWl2;
                    case "kWl3": return ObjEnum.DctkWl3;
                    case "kvarsys": return ObjEnum.Dctkvarsys;
                    case "kvarl1": return ObjEnum.Dctkvarl1;
                    case "kvarl2": return ObjEnum.Dctkvarl2;
                    case "kvarl3": return ObjEnum.Dctkvarl3;
                    case "kVAsys": return ObjEnum.DctkVAsys;
                    case "kVAl1": return ObjEnum.DctkVAl1;
                    case "kVAl2": return ObjEnum.DctkVAl2;
                    case "kVAl3": return ObjEnum.DctkVAl3;
                    case "PFsys": return ObjEnum.DctPFsys;
                    case "PFl1": return ObjEnum.DctPFl1;
                    case "PFl2": return ObjEnum.DctPFl2;
                    case "PFl3": return ObjEnum.DctPFl3;
                    case "PSeq": return ObjEnum.DctPSeq;
                    case "Hz": return ObjEnum.DctHz;
                    case "THDAl1": return ObjEnum.DctTHDAl1;
                    case "THDAl2": return ObjEnum.DctTHDAl2;
                    case "THDAl3": return ObjEnum.DctTHDAl3;
                    case "THDVl1n": return ObjEnum.DctTHDVl1n;
                    case "THDVl2n": return ObjEnum.DctTHDVl2n;
                    case "THDVl3n": return ObjEnum.DctTHDVl3n;
                    case "kvarh": return ObjEnum.Dctkvarh;
                    case "kvarhn": return ObjEnum.Dctkvarhn;
                    case "kvarhacC": return ObjEnum.DctkvarhacC;
                    case "kvarhacL": return ObjEnum.DctkvarhacL;
                    case "kWhl1": return ObjEnum.DctkWhl1;
                    case "kWhl2": return ObjEnum.DctkWhl2;
                    case "kWhl3": return ObjEnum.DctkWhl3;
                    case "kWhnl1": return ObjEnum.DctkWhnl1;
                    case "kWhnl2": return ObjEnum.DctkWhnl2;
                    case "kWhnl3": return ObjEnum.DctkWhnl3;
                    case "counter1": return ObjEnum.DctCounter1;
                    case "counter2": return ObjEnum.DctCounter2;
                    case "counter3": return ObjEnum.DctCounter3;
                    case "An": return ObjEnum.DctAn;
                    case "Hour": return ObjEnum.DctHour;
                    case "Hourn": return ObjEnum.DctHourn;
                    case "Alsys": return ObjEnum.DctAlsys;
                    case "kvarhl1": return ObjEnum.Dctkvarhl1;
                    case "kvarhl2": return ObjEnum.Dctkvarhl2;
                    case "kvarhl3": return ObjEnum.Dctkvarhl3;
                    case "kvarhnl1": return ObjEnum.Dctkvarhnl1;
                    case "kvarhnl2": return ObjEnum.Dctkvarhnl2;
                    case "kvarhnl3": return ObjEnum.Dctkvarhnl3;
                    case "kVAh": return ObjEnum.DctkVAh;
                    case "kVAhl1": return ObjEnum.DctkVAhl1;
                    case "kVAhl2": return ObjEnum.DctkVAhl2;
                    case "kVAhl3": return ObjEnum.DctkVAhl3;
                    case "Wdmd": return ObjEnum.DctWdmd;
                    case "Vardmd": return ObjEnum.DctVardmd;
                    case "VAdmd": return ObjEnum.DctVAdmd;
                    case "A": return ObjEnum.DctAdc;
                    case "V": return ObjEnum.DctVdc;
                    case "kW": return ObjEnum.DctkWdc;
                    case "kWh": return ObjEnum.DctkWhdc;

                    case "genvar1": return ObjEnum.DctInVar01;
                    case "genvar2": return ObjEnum.DctInVar02;
                    case "genvar3": return ObjEnum.DctInVar03;
                    case "genvar4": return ObjEnum.DctInVar04;
                    case "genvar5": return ObjEnum.DctInVar05;
                    case "genvar6": return ObjEnum.DctInVar06;
                    case "genvar7": return ObjEnum.DctInVar07;
                    case "genvar8": return ObjEnum.DctInVar08;
                    case "genvar9": return ObjEnum.DctInVar09;
                    case "genvar10": return ObjEnum.DctInVar10;
                    case "genvar11": return ObjEnum.DctInVar11;
                    case "genvar12": return ObjEnum.DctInVar12;
                    case "genvar13": return ObjEnum.DctInVar13;
                    case "genvar14": return ObjEnum.DctInVar14;
                    case "genvar15": return ObjEnum.DctInVar15;
                    case "genvar16": return ObjEnum.DctInVar16;
                    case "genvar17": return ObjEnum.DctInVar17;
                    case "genvar18": return ObjEnum.DctInVar18;
                    case "genvar19": return ObjEnum.DctInVar19;
                    case "genvar20": return ObjEnum.DctInVar20;
                    case "genvar21": return ObjEnum.DctInVar21;
                    case "genvar22": return ObjEnum.DctInVar22;
                    case "genvar23": return ObjEnum.DctInVar23;
                    case "genvar24": return ObjEnum.DctInVar24;
                    case "genvar25": return ObjEnum.DctInVar25;
                }
            }

            // Returned when the name has no case in the chosen group's table.
            return ObjEnum.Default;
        }

        /// <summary>
        /// Recognises exactly three module object types by direct comparison, without consulting
        /// the dictionary. A null element gives false.
        /// </summary>
        public bool GetIsVbusModule(IElement ele)
        {
            if (ele == null)
            {
                return false;
            }

            return (ele.ObjectType == ObjEnum.SBQP360L24M) || (ele.ObjectType == ObjEnum.SBQP360L24MF) || (ele.ObjectType == ObjEnum.SBQP360L24MFO);
        }

        /// <summary>
        /// Returns the icon path stored for the type. Types without an entry all get the same fixed
        /// fallback icon path, so the caller always receives a non-null path.
        /// </summary>
        public string GetIconPathFromObjectEnum(int objType)
        {
            var obj = (ObjEnum)objType;

            if (_ObjDic.ContainsKey(obj))
            {
                return _ObjDic[obj].IconPath;
            }

            return "MainPanel/ModuleStatus/ModuleStatusBatteryErr.svg";
        }

        /// <summary>
        /// Prefers the first work mode's default name and uses the type-level DefaultName only when
        /// the mode list is null or empty. Types with no entry give the literal text "Default name
        /// is missing".
        /// </summary>
        public string GetDefaultNameFromObjEnum(int objId)
        {
            var obj = (ObjEnum)objId;
            if (_ObjDic.ContainsKey(obj))
            {
                if (_ObjDic[obj].ObjecModes != null)
                {
                    // FirstOrDefault returns null on an empty mode list, so an empty list drops
                    // through to the type-level name below.
                    var modeInfo = _ObjDic[obj].ObjecModes.FirstOrDefault();

                    if (modeInfo != null)
                    {
                        return modeInfo.DefaultName;
                    }
                }

                return _ObjDic[obj].DefaultName;
            }
            else
            {
                return "Default name is missing";
            }
        }

        /// <summary>
        /// Chooses the naming rule by what the element is, testing signal, module, group, function
        /// and location in that order, so an element matching several interfaces takes the first
        /// rule that applies. Any other element gives an empty string.
        /// </summary>
        public string GetDefaultNameFromElement(IElement iEle)
        {
            if (iEle is ISignal)
            {
                ISignal iSig = iEle as ISignal;
                // Signals are named by their current work mode, so two signals of one type can get
                // different defaults.
                return this.GetSignalDefaultName((int)iEle.ObjectType, iSig.GetSignalProperty());
            }
            else if (iEle is IModule)
            {
                IModule iMod = iEle as IModule;

                var global = iMod.GetGlobalProperty();

                // A module whose global property is ModbusComSettings is named by its DctMeterName
                // instead of by its type.
                if (global is ModbusComSettings)
                {
                    return iMod.DctMeterName;
                }

                return this.GetDefaultNameFromObjEnum((int)iEle.ObjectType);
            }
            else if (iEle is IGroup)
            {
                IGroup iGrp = iEle as IGroup;
                // A group tied to a driver group takes that driver group's name; other groups use
                // their type's default name.
                if (iGrp.DriverGroup != null)
                {
                    return iGrp.DriverGroup.Name;
                }

                return this.GetDefaultNameFromObjEnum((int)iEle.ObjectType);
            }
            else if (iEle is IFunction)
            {
                return this.GetDefaultNameFromObjEnum((int)iEle.ObjectType);
            }
            else if (iEle is ILocation)
            {
                // Locations are named by their tool element index in the Location entry's list,
                // not by object type.
                return this.GetLocationDefaultNameFromIndex(iEle.ToolElement.Index);
            }

            return "";
        }

        /// <summary>
        /// Picks the default name of the work mode given by the signal property's WorkMode. It
        /// returns "Default name is missing" for a null property, an unknown type or a work mode at
        /// or beyond the mode count.
        /// </summary>
        public string GetSignalDefaultName(int objId, SignalProperty sigProp)
        {
            if (sigProp != null)
            {
                var obj = (ObjEnum)objId;
                if (_ObjDic.ContainsKey(obj))
                {
                    var workMode = sigProp.WorkMode.Value;
                    // With two modes, WorkMode 0 and 1 give names and WorkMode 2 falls through to
                    // the fallback text.
                    if (_ObjDic[obj].ObjecModes.Count > workMode)
                    {
                        return _ObjDic[obj].ObjecModes[workMode].DefaultName;
                    }
                }
            }

            return "Default name is missing";
        }

        /// <summary>
        /// Same work-mode selection as GetSignalDefaultName, returning the mode's Description
        /// instead. The fallback text is "Description is missing".
        /// </summary>
        public string GetSignalDescription(int objId, SignalProperty sigProp)
        {
            if (sigProp != null)
            {
                var obj = (ObjEnum)objId;
                if (_ObjDic.ContainsKey(obj))
                {
                    var workMode = sigProp.WorkMode.Value;
                    if (_ObjDic[obj].ObjecModes.Count > workMode)
                    {
                        return _ObjDic[obj].ObjecModes[workMode].Description;
                    }
                }
            }

            return "Description is missing";
        }

        /// <summary>
        /// Reports whether the signal's current work mode needs a fast input. It returns false for
        /// a null signal, an unknown type or a work mode beyond the list, so the absence of data
        /// reads as "not required".
        /// </summary>
        public bool GetIsFastInputRequired(ISignal iSig)
        {
            if (iSig != null)
            {
                if (_ObjDic.ContainsKey(iSig.ObjectType))
                {
                    var workMode = iSig.GetSignalProperty().WorkMode.Value;
                    if (_ObjDic[iSig.ObjectType].ObjecModes.Count > workMode)
                    {
                        return _ObjDic[iSig.ObjectType].ObjecModes[workMode].RequireFastInput;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same work-mode selection as GetIsFastInputRequired, returning the mode's
        /// RequireFastOutput flag instead, with the same false fallbacks.
        /// </summary>
        public bool GetIsFastOutputRequired(ISignal iSig)
        {
            if (iSig != null)
            {
                if (_ObjDic.ContainsKey(iSig.ObjectType))
                {
                    var workMode = iSig.GetSignalProperty().WorkMode.Value;
                    if (_ObjDic[iSig.ObjectType].ObjecModes.Count > workMode)
                    {
                        return _ObjDic[iSig.ObjectType].ObjecModes[workMode].RequireFastOutput;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Same selection again, returning the RequireAnalogOutpuGroup flag of the signal's current
        /// mode, with the same false fallbacks.
        /// </summary>
        public bool GetIsGroupAnalogOutputRequired(ISignal iSig)
        {
            if (iSig != null)
            {
                if (_ObjDic.ContainsKey(iSig.ObjectType))
                {
                    var workMode = iSig.GetSignalProperty().WorkMode.Value;
                    if (_ObjDic[iSig.ObjectType].ObjecModes.Count > workMode)
                    {
                        return _ObjDic[iSig.ObjectType].ObjecModes[workMode].RequireAnalogOutpuGroup;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// ToList builds a new list on every call, so the caller can add to or remove from the
        /// result without changing the stored location list.
        /// </summary>
        public List<ObjectLocationInfo> GetLocationList(LocIndexEnum index)
        {
            return _LocationList.ToList();
        }

        /// <summary>
        /// Returns the default name of the location at the given position in the Location entry's
        /// list. It returns "Default" when Init has not run or the dictionary has no Location
        /// entry.
        /// </summary>
        public string GetLocationDefaultNameFromIndex(int index)
        {
            if (_ObjDic != null && _ObjDic.ContainsKey(ObjEnum.Location))
            {
                // Only the upper bound is compared. For example, with three location entries,
                // index 2 gives the third name.
                if (_ObjDic[ObjEnum.Location].Locations.Count > index)
                {
                    return _ObjDic[ObjEnum.Location].Locations[index].DefaultName;
                }
                else
                {
                    // An index at or beyond the list length takes the first location's name
                    // instead. For example, index 5 with three entries gives the name at position
                    // 0.
                    return _ObjDic[ObjEnum.Location].Locations[0].DefaultName;
                }
            }

            return "Default";
        }
        #endregion
    }
}
