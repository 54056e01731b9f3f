/*
 * Collects the installation's parameters, function states and published signals into an object
 * tree and renders that tree as an XML document. `ParameterSerializer.Init` reads several
 * singleton managers (parameter, access policy, Modbus slave, BACnet, database) and fills one
 * `PParameters` root with `PParam`, `PFunctionState` and `PSignal` entries. `GetDocument` then
 * hands that root to `PParameters.TransalteToXML`. That method walks the tree by reflection and
 * writes one element per tagged property, in ascending `ParameterTags` order. Each entry is built
 * once in its constructor from its source object and holds only strings or nested entries, so
 * serialization needs nothing else from the model.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Reflection;


using FENTATIA.Model.Core;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Database;
using FENTATIA.Model.Management.Database.ExternalItems;
using FENTATIA.Model.Management.Modbus.Slave;
using FENTATIA.Model.Management.Modbus.Slave.MemoryMaps;
using FENTATIA.Model.Parameters;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.Model.AccessPolicies;

namespace FENTATIA.Model.Serializations.Parameters
{
    /// <summary>
    /// Serializer whose document is the parameter list; `Init` must run before `GetDocument`,
    /// because `Parameters` is only assigned there and `TransalteToXML` would otherwise be handed
    /// null.
    /// </summary>
    internal class ParameterSerializer : Serializer<ParameterTags>
    {
        /// <summary>
        /// Rebuilds the whole tree in three passes: parameters, then states, then signals. Each
        /// pass restarts the key counter at 0, so keys are unique only within one list. Signals
        /// come from three sources (database items, Modbus registers, BACnet objects) and are
        /// deduplicated by UId across all of them.
        /// </summary>
        public override void Init(FENTATIA.Model.Installation.Installation inst)
        {
            // A fresh root on every call, so calling `Init` again discards everything collected
            // before.
            Parameters = new PParameters();
            _refreshRate = 0;

            /// --- parameters
            foreach (IParameter p in ParamManager.AvailableParameters)
            {
                // Only providers that are a `Function` are checked for activity; a parameter whose
                // provider is anything else is always kept.
                var fn = p.Provider as Function;
                if (fn != null)
                {
                    if (fn.IsActive == false)
                        continue;
                }

                // The post-increment gives keys 0, 1, 2… in insertion order; the serializer writes
                // only the values, never these keys.
                Parameters.ParamList.Add(_refreshRate++, new PParam(p));
            }

            // One counter reset covers both state loops, so additional states continue numbering
            // after the function states instead of colliding with their keys.
            _refreshRate = 0;
            /// --- state
            foreach (ISignalState s in AccessManager.MngParameter.AvailableFunctionStates)
            {
                var s1 = s as FunctionSignalState;
                if (s1 != null)
                {
                    // A `FunctionSignalState` is dropped when its function is inactive or when it
                    // is visible only to advanced users. Other `ISignalState` kinds pass through
                    // unfiltered.
                    if (s1.Provider.IsActive == false || s1.Visibility==Management.Labels.RecordVisibilities.AdvancedUsers)
                        continue;
                }

                // The `ISignalState` constructor of `PFunctionState` is used here, which writes a
                // single fixed memory path (see that constructor).
                Parameters.StateList.Add(_refreshRate++, new PFunctionState(s));
            }

            foreach (IAdditionalState p in AccessManager.MngParameter.AvailableAdditionalFunctionStates)
            {
                var fn = p.Provider as Function;
                if (fn != null)
                {
                    if (fn.IsActive == false)
                        continue;
                }

                // The `IAdditionalState` overload is chosen here, which copies the state's own
                // memory paths and range instead of building a fixed path.
                Parameters.StateList.Add(_refreshRate++, new PFunctionState(p));
            }

            _refreshRate = 0;

            // UIds already written to `SignalsList`; shared with `AddSignalParameterForModbus` and
            // the BACnet loop below, so a signal reached from several sources appears once.
            tmpAddedSignal = new List<int>();

            /// --- Signals
            foreach (UserAggregatorItemDb aggrDb in DatabaseManager.Instance.ProcessGetAggregatorItemDb().LstAggregatorItemDb.Where(a => a.IsVisibileInLiveWeb))
            {
                foreach (UserItemDb itemDb in aggrDb.GetLstItemDb().Where(i => i.IsVisibileInLiveWeb))
                {
                    // The item UId is resolved through the installation; anything that is not a
                    // `Signal`, is a state-direction signal, or belongs to an inactive provider is
                    // skipped.
                    var sign = Installation[itemDb.UId] as Signal;
                    if (sign == null) continue;
                    if (sign.Direction == Common.SignalDirections.State) continue;
                    if (sign.Provider.IsActive == false) continue;

                    // For this work mode the signal itself is not listed; each of its related
                    // signals is added instead, each still subject to the UId check.
                    if (sign.CurrentWorkMode == Common.SignalModalities.In_Real_Digital_Pir)
                    {
                        foreach (ISignal p in sign.RelatedSignals)
                        {
                            PSignal tmpP = new PSignal(p);

                            if (!tmpAddedSignal.Contains(p.UId))
                            {
                                Parameters.SignalsList.Add(_refreshRate++, tmpP);

                                tmpAddedSignal.Add(p.UId);
                            }
                        }
                    }
                    else
                    {
                        PSignal tmpP = new PSignal(sign);

                        // The duplicate check runs before the add, so the first source that
                        // reaches a UId decides its position in the list.
                        if (!tmpAddedSignal.Contains(sign.UId))
                        {
                            Parameters.SignalsList.Add(_refreshRate++, tmpP);

                            tmpAddedSignal.Add(sign.UId);
                        }
                    }
                }
            }

            // Input registers are processed before holding registers. A signal mapped in both is
            // therefore placed by its input register.
            foreach (ModbusRegister p in ModbusManager.InputRegister)
            {
                AddSignalParameterForModbus(p);
            }

            foreach (ModbusRegister p in ModbusManager.HoldingRegister)
            {
                AddSignalParameterForModbus(p);
            }

            // The BACnet pass runs only for the three driver tool types listed; for any other tool
            // type, BACnet-published signals are not added here.
            if (Installation.CurrentToolVersion.ToolType == ObjectModel.CommonReference.ToolVersionType.DRIVER_Modbus ||
                Installation.CurrentToolVersion.ToolType == ObjectModel.CommonReference.ToolVersionType.DRIVER_BacNet ||
                Installation.CurrentToolVersion.ToolType == ObjectModel.CommonReference.ToolVersionType.DRIVER_1_BacNet)
            {
                // Candidates come from the download search list, and only entries that are
                // concrete `Signal` objects are considered.
                foreach (ISignal s in ConfigurationStructureHelper.LstSignalSearchCritForDownload)
                {
                    if (s is Signal)
                    {
                        Signal sg = s as Signal;

                        // The `as` cast yields null when the token returns another response type;
                        // that case and a missing object are both skipped.
                        var bacnetObjResp = BacnetManager.ProcessToken(Management.Bacnet.TokenFactory.GetBacnetObjectByInstallationId(s.UId)) as Management.Bacnet.Tokens.Response.GetBacnetObjectByInstallationIdResponse;
                        if (bacnetObjResp == null || bacnetObjResp.BacnetObject == null) continue;
                        // The signal is kept only if its provider is a `Module`, its BACnet object
                        // is published, and its UId has not already been added by an earlier pass.
                        if (sg.Provider as Module == null) continue;
                        if (bacnetObjResp.BacnetObject.IsPublished == false) continue;
                        if (tmpAddedSignal.Contains(sg.UId)) continue;

                        Parameters.SignalsList.Add(_refreshRate++, new PSignal(sg));
                        tmpAddedSignal.Add(sg.UId);
                    }
                }
            }
        }

        /// <summary>
        /// Reset in `Init` before the signal passes; read and written by both `Init` and
        /// `AddSignalParameterForModbus`.
        /// </summary>
        private List<int> tmpAddedSignal;
        /// <summary>
        /// Despite its name, this holds only the next dictionary key for the list currently being
        /// filled.
        /// </summary>
        private int _refreshRate;

        /// <summary>
        /// Root of the tree; null until `Init` runs.
        /// </summary>
        private PParameters Parameters { get; set; }

        private Management.Bacnet.BacnetManager BacnetManager
        {
            get
            {
                return Management.Bacnet.BacnetManager.Instance;
            }
        }

        /// <summary>
        /// aggiunge eventualmente il signal registro al parameters.xml
        /// </summary>
        /// <param name="inReg"></param>
        private void AddSignalParameterForModbus(Management.Modbus.Slave.MemoryMaps.ModbusRegister inReg)
        {
            // A register is ignored if its mapped content is flagged safe, is unavailable or is
            // unpublished; all three checks run before the installation lookup.
            if (inReg.MappedContent.IsSafe) return;
            if (inReg.MappedContent.IsAvailable == false) return;
            if (inReg.MappedContent.IsPublished == false) return;

            // Only module signals qualify. A mapping to any other installation element, or to a
            // UId that resolves to null, adds nothing.
            if (Installation[inReg.MappedContent.GetMappedInstallationUid()] is ModuleSignal)
            {
                var sign = Installation[inReg.MappedContent.GetMappedInstallationUid()] as ModuleSignal;
                if (sign == null) return;
                // The provider must be a `Module` and active, mirroring the BACnet pass in `Init`.
                if (sign.Provider as Module == null) return;
                if (sign.Provider.IsActive == false) return;

                // Same expansion as in `Init`: this work mode lists the related signals instead of
                // the signal itself.
                if (sign.CurrentWorkMode == Common.SignalModalities.In_Real_Digital_Pir)
                {
                    foreach (ISignal p in sign.RelatedSignals)
                    {
                        PSignal tmpP = new PSignal(p);

                        if (!tmpAddedSignal.Contains(p.UId))
                        {
                            Parameters.SignalsList.Add(_refreshRate++, tmpP);

                            tmpAddedSignal.Add(p.UId);
                        }
                    }
                }
                else
                {
                    PSignal tmpP = new PSignal(sign);

                    if (!tmpAddedSignal.Contains(sign.UId))
                    {
                        Parameters.SignalsList.Add(_refreshRate++, tmpP);

                        tmpAddedSignal.Add(sign.UId);
                    }
                }
            }
        }

        /// <summary>
        /// The `isInfoToolDocument` flag is not read; the output is always the full tree built by
        /// the last `Init`.
        /// </summary>
        public override System.Text.StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            return PParameters.TransalteToXML(Parameters);
        }

        #region properties
        /// <summary>
        /// Resolved from the singleton on every access rather than cached.
        /// </summary>
        public ParameterManager ParamManager
        {
            get
            {
                return ParameterManager.GetInstance();
            }
        }
        public AccessPolicyManager AccessManager
        {
            get
            {
                return AccessPolicyManager.GetInstance();
            }
        }
        private ModbusSlaveManager ModbusManager
        {
            get
            {
                return ModbusSlaveManager.Instance;
            }
        }
        /// <summary>
        /// Supplies the signal list that the BACnet pass in `Init` iterates.
        /// </summary>
        private Configurations.Helpers.FileSerializationHelper ConfigurationStructureHelper
        {
            get
            {
                return Configurations.Helpers.FileSerializationHelper.GetInstance();
            }
        }
        #endregion

    }

    /// <summary>
    /// One state entry, written as a `state` element. Properties left null are omitted from the
    /// XML, so the `ISignalState` constructor yields no range or editor type.
    /// </summary>
    [SerializationTagAttribute(ParameterTags.state)]
    internal class PFunctionState : PSerializableBase
    {
        /// <summary>
        /// Memory path template: function UId, then a member name. For example, UId 12 and
        /// "raw_state" give "function[12].raw_state".
        /// </summary>
        private const string _stateFormat = "function[{0}].{1}";

        #region .Ctor
        /// <summary>
        /// Every constructor chains here so `MemoryPaths` is never null when paths are added.
        /// </summary>
        public PFunctionState()
            : base()
        {
            MemoryPaths = new Dictionary<int, PSerializableBase>();
        }

        private Management.Bacnet.BacnetManager BacnetManager
        {
            get
            {
                return Management.Bacnet.BacnetManager.Instance;
            }
        }

        /// <summary>
        /// Builds exactly one memory path, under key 0. Only a state whose system name is exactly
        /// "raw_state" points at `raw_state`; every other name points at `function_state`.
        /// `MinValue`, `MaxValue` and `EditorType` stay null and are therefore not serialized.
        /// </summary>
        public PFunctionState(ISignalState param)
            : this()
        {
            var _signalState = param as ISignalState;
            SystemName = _signalState.StateSystemName;
            // An empty, non-null string, so the `user_name` element is still written, with no
            // text.
            UserName = string.Empty;
            ParameterId = _signalState.UId.ToString();

            if (param.StateSystemName.Equals("raw_state"))
                MemoryPaths.Add(0, new PMemoryPath(
                    string.Format(_stateFormat, _signalState.Provider.UId, "raw_state")));
            else
                MemoryPaths.Add(0, new PMemoryPath(
                    string.Format(_stateFormat, _signalState.Provider.UId, "function_state")));

            MeasureUnit = GetMeasureUnit(_signalState.MeasureUnit);
        }

        /// <summary>
        /// Takes its memory paths from the state itself, keyed from 0, and also fills editor type
        /// and range.
        /// </summary>
        public PFunctionState(IAdditionalState param)
            : this()
        {
            var _signalState = param as IAdditionalState;
            SystemName = _signalState.ParameterSystemName;
            UserName = string.Empty;
            // Invariant culture here, whereas the `ISignalState` overload uses the default
            // `ToString`.
            ParameterId = _signalState.UId.ToString(System.Globalization.CultureInfo.InvariantCulture);

            int items = 0;
            foreach (string s in _signalState.GetStateMemoryPaths())
            {
                MemoryPaths.Add(items++, new PMemoryPath(s));
            }

            MeasureUnit = GetMeasureUnit(_signalState.MeasureUnit);
            EditorType = GetEditorType(param.EditorType);

            // The branches are tested in order: int range, double range, then
            // `FunctionAdditionalState`. A state matching an earlier interface never reaches the
            // unit-based defaults of the last branch.
            if (_signalState is IParameterRangeValued<int>)
            {
                var t = _signalState as IParameterRangeValued<int>;
                // Integer ranges in seconds are multiplied by 60 but the unit tag is left
                // unchanged. For example, a range of 1 to 5 is written as "60" and "300".
                if (_signalState.MeasureUnit == FENTATIA.Common.MeasureUnits.SEC)
                {
                    MinValue = (t.MinValue * 60).ToString(System.Globalization.CultureInfo.InvariantCulture);
                    MaxValue = (t.MaxValue * 60).ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    MinValue = t.MinValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    MaxValue = t.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                }
            }
            else if (_signalState is IParameterRangeValued<double>)
            {
                // Doubles use invariant culture, so the decimal separator is always a dot.
                var t = _signalState as IParameterRangeValued<double>;
                MinValue = t.MinValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                MaxValue = t.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (_signalState is FunctionAdditionalState)
            {
                var t = _signalState as FunctionAdditionalState;
                // The unit-based defaults come from the conversion helper; the `false` argument is
                // passed as given.
                MinValue = Helpers.MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(t.MeasureUnit, false).ToString(System.Globalization.CultureInfo.InvariantCulture);
                MaxValue = Helpers.MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(t.MeasureUnit, false).ToString(System.Globalization.CultureInfo.InvariantCulture);
                // custom push scene
                if (t.SystemName == "movement_value" && t.MeasureUnit == FENTATIA.Common.MeasureUnits.PERC)
                {
                    // For `movement_value` in percent, the upper bound is forced to 102 regardless
                    // of the helper's maximum.
                    MaxValue = "102";
                }
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// `TransalteToXML` orders these by the numeric value of their tags, not by the order they
        /// are declared in.
        /// </summary>
        [SerializationTagAttribute(ParameterTags.system_name)]
        public string SystemName { get; set; }
        [SerializationTagAttribute(ParameterTags.user_name)]
        public string UserName { get; set; }
        [SerializationTagAttribute(ParameterTags.object_id)]
        public string ParameterId { get; set; }
        [SerializationTagAttribute(ParameterTags.memory_paths)]
        public Dictionary<int, PSerializableBase> MemoryPaths { get; set; }        
        [SerializationTagAttribute(ParameterTags.min_value)]
        public string MinValue { get; set; }
        [SerializationTagAttribute(ParameterTags.max_value)]
        public string MaxValue { get; set; }
        [SerializationTagAttribute(ParameterTags.measure_unit)]
        public string MeasureUnit { get; set; }
        [SerializationTagAttribute(ParameterTags.editor_type)]
        public string EditorType { get; set; }

        private FENTATIA.Model.Installation.Installation Installation
        {
            get
            {
                return FENTATIA.Model.Installation.Installation.GetInstance();
            }
        }

        #endregion
    }

    /// <summary>
    /// Wraps one path string. The class attribute is given no tag, and `TransalteToXML` opens a
    /// wrapping element only when the tag is non-null.
    /// </summary>
    [SerializationTagAttribute]
    internal class PMemoryPath : PSerializableBase
    {
        [SerializationTagAttribute(ParameterTags.memory_path)]
        public string Path { get; set; }

        /// <summary>
        /// No parameterless constructor, unlike the other entry types.
        /// </summary>
        public PMemoryPath(string path)
        {
            Path = path;
        }
    }

    /// <summary>
    /// One parameter entry, written as a `param` element; same tagged properties as
    /// `PFunctionState`.
    /// </summary>
    [SerializationTagAttribute(ParameterTags.param)]
    internal class PParam : PSerializableBase
    {
        #region .Ctor

        /// <summary>
        /// Every constructor chains here so `MemoryPaths` is never null when paths are added.
        /// </summary>
        public PParam()
            : base()
        {
            MemoryPaths = new Dictionary<int, PSerializableBase>();
        }

        /// <summary>
        /// Builds a single path, `function[owner].systemName`, under key 0. The unit is the literal
        /// "json" and the editor type `Unknown`, which maps to an empty string. `UserName`,
        /// `MinValue` and `MaxValue` stay null and are omitted.
        /// </summary>
        public PParam(ObjectModel.OptionModels.Functions.FunctionOptionBase fxPm) : this()
        {
            SystemName = fxPm.Identifier.SystemName;
            // `Value` is read directly from `ParameterId`, so this overload expects an identifier
            // to be present.
            ParameterId = fxPm.ParameterId.Value.ToString();

            MemoryPaths.Add(0,
                   new PMemoryPath(
                       string.Format("function[{0}].{1}", fxPm.Identifier.OwnerId, fxPm.Identifier.SystemName)));

            MeasureUnit = "json";
            EditorType =GetEditorType(FENTATIA.Model.Common.ParameterEditorTypes.Unknown);
        }

        /// <summary>
        /// Used by `Init` for every active parameter. The editor type depends on the provider
        /// family, and the range depends on the parameter's value type.
        /// </summary>
        public PParam(IParameter param)
            : this()
        {
            _iParam = param as IParameter;
            SystemName = _iParam.ParameterSystemName;
            UserName = string.Empty;
            ParameterId = _iParam.UId.ToString();

            // Keys start at 1 here but at 0 in the other constructors. Only the values are
            // serialized, so the paths are written the same way either way.
            int items = 1;
            foreach (string s in _iParam.GetParameterMemoryPaths())
            {
                MemoryPaths.Add(items++, new PMemoryPath(s));
            }

            MeasureUnit = GetMeasureUnit(_iParam.MeasureUnit);

            // Scheduler parameters start from their own editor type; if the function resolves to
            // `FnScheduler001` and its `OnlyForRoller` option is on, the editor type is replaced
            // by `CompositeSelect`.
            if (param.Provider.Family == Common.ElementFamilies.Function__Scheduler)
            {
                EditorType = GetEditorType(_iParam.EditorType);

                var tmpF = Installation[param.Provider.UId] as Function;
                if (tmpF != null)
                {
                    var tmpFn = Helpers.PredefinedFunctionHelper.GetAsPredefinedFunction(tmpF) as PredefinedFunctions.FnScheduler001;
                    if (tmpFn != null)
                    {
                        if (tmpFn.Scheduler.OnlyForRoller.CurrentValue == true)
                        {
                            EditorType = GetEditorType(Common.ParameterEditorTypes.CompositeSelect);
                        }
                    }
                }
            }
            else if (param.Provider.Family == Common.ElementFamilies.Function__AnalogComparator)
            {
                EditorType = GetEditorType(_iParam.EditorType);

                // Any failed lookup or cast leaves the editor type taken from the parameter.
                var tmpF = Installation[param.Provider.UId] as Function;
                if (tmpF != null)
                {
                    var tmpFn = Helpers.PredefinedFunctionHelper.GetAsPredefinedFunction(tmpF) as PredefinedFunctions.FnAnalogComparator001;
                    if (tmpFn != null)
                    {
                        // If either range's unit is in this list, the editor type becomes
                        // `SliderInt`. The second switch has no path that resets the value, so a
                        // match on the first range is never undone.
                        switch (tmpFn.Reference.RangeOne.MeasureUnit)
                        {
                            case FENTATIA.Common.MeasureUnits.PERC:
                            case FENTATIA.Common.MeasureUnits.W_m2:
                            case FENTATIA.Common.MeasureUnits.SD_PULSE_W_m2:

                            case FENTATIA.Common.MeasureUnits.L_m3:
                            case FENTATIA.Common.MeasureUnits.L_D_L_D_TIMES_2_S:
                            case FENTATIA.Common.MeasureUnits.L_D_L_D_TIMES_3_S:
                            case FENTATIA.Common.MeasureUnits.SEC:
                            case FENTATIA.Common.MeasureUnits.MM:

                            case FENTATIA.Common.MeasureUnits.SD_PULSE_L_m3:
                                EditorType = GetEditorType(Common.ParameterEditorTypes.SliderInt);
                                break;

                            default:
                                break;
                        }

                        switch (tmpFn.Reference.RangeTree.MeasureUnit)
                        {
                            case FENTATIA.Common.MeasureUnits.PERC:
                            case FENTATIA.Common.MeasureUnits.W_m2:
                            case FENTATIA.Common.MeasureUnits.SD_PULSE_W_m2:

                            case FENTATIA.Common.MeasureUnits.L_m3:
                            case FENTATIA.Common.MeasureUnits.L_D_L_D_TIMES_2_S:
                            case FENTATIA.Common.MeasureUnits.L_D_L_D_TIMES_3_S:
                            case FENTATIA.Common.MeasureUnits.SEC:
                            case FENTATIA.Common.MeasureUnits.MM:

                            case FENTATIA.Common.MeasureUnits.SD_PULSE_L_m3:
                                EditorType = GetEditorType(Common.ParameterEditorTypes.SliderInt);
                                break;
                        }
                    }
                }
            }
            else
            {
                EditorType = GetEditorType(_iParam.EditorType);
            }

            // The int branch is tested before the double branch; a parameter matching neither
            // keeps `MinValue` and `MaxValue` null, and no range is written.
            if (_iParam is IParameterRangeValued<int>)
            {
                var t = _iParam as IParameterRangeValued<int>;
                //override
                if (_iParam.ParameterSystemName == "refresh_timeout" && _iParam.MeasureUnit == FENTATIA.Common.MeasureUnits.SEC)
                {
                    // The two refresh timeouts in seconds keep their raw bounds and seconds unit.
                    MinValue = t.MinValue.ToString();
                    MaxValue = t.MaxValue.ToString();
                }
                else if (_iParam.ParameterSystemName == "smartlight_refresh_timeout" && _iParam.MeasureUnit == FENTATIA.Common.MeasureUnits.SEC)
                {
                    MinValue = t.MinValue.ToString();
                    MaxValue = t.MaxValue.ToString();
                }
                else if (_iParam.MeasureUnit == FENTATIA.Common.MeasureUnits.SEC)
                {
                    // Any other seconds range is multiplied by 60 and relabeled with the `MM` unit
                    // tag. For example, a range of 1 to 10 becomes "60" to "600".
                    MinValue = (t.MinValue * 60).ToString();
                    MaxValue = (t.MaxValue * 60).ToString();
                    MeasureUnit = GetMeasureUnit(FENTATIA.Common.MeasureUnits.MM);
                }
                else
                {
                    MinValue = t.MinValue.ToString();
                    MaxValue = t.MaxValue.ToString();
                }
            }
            else if (_iParam is IParameterRangeValued<double>)
            {
                var t = _iParam as IParameterRangeValued<double>;
                // Invariant culture, so the decimal separator is always a dot.
                MinValue = t.MinValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                MaxValue = t.MaxValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        #endregion

        #region Properties
        [SerializationTagAttribute(ParameterTags.system_name)]
        public string SystemName { get; set; }
        [SerializationTagAttribute(ParameterTags.user_name)]
        public string UserName { get; set; }
        [SerializationTagAttribute(ParameterTags.object_id)]
        public string ParameterId { get; set; }
        [SerializationTagAttribute(ParameterTags.memory_paths)]
        public Dictionary<int, PSerializableBase> MemoryPaths { get; set; }
        [SerializationTagAttribute(ParameterTags.min_value)]
        public string MinValue { get; set; }
        [SerializationTagAttribute(ParameterTags.max_value)]
        public string MaxValue { get; set; }
        [SerializationTagAttribute(ParameterTags.measure_unit)]
        public string MeasureUnit { get; set; }
        [SerializationTagAttribute(ParameterTags.editor_type)]
        public string EditorType { get; set; }

        private FENTATIA.Model.Installation.Installation Installation
        {
            get
            {
                return FENTATIA.Model.Installation.Installation.GetInstance();
            }
        }
        #endregion

        /// <summary>
        /// Private field with no serialization tag; `TransalteToXML` only reads public tagged
        /// properties, so it is never written.
        /// </summary>
        private IParameter _iParam;
    }

    /// <summary>
    /// Root of the tree. It is the only type that gets the XML declaration line, and it holds the
    /// three lists in tag order.
    /// </summary>
    [SerializationTagAttribute(ParameterTags.parameters)]
    internal class PParameters : PSerializableBase
    {
        /// <summary>
        /// The three lists start empty, not null. An empty list is still written as an open tag
        /// directly followed by its close tag.
        /// </summary>
        public PParameters()
        {
            ParamList = new Dictionary<int, PSerializableBase>();
            StateList = new Dictionary<int, PSerializableBase>();
            SignalsList = new Dictionary<int, PSerializableBase>();
        }

        #region Properties
        [SerializationTagAttribute(ParameterTags.params_list)]
        public Dictionary<int, PSerializableBase> ParamList { get; set; }
        [SerializationTagAttribute(ParameterTags.states_list)]
        public Dictionary<int, PSerializableBase> StateList { get; set; }
        [SerializationTagAttribute(ParameterTags.signals_list)]
        public Dictionary<int, PSerializableBase> SignalsList { get; set; }
        #endregion

        /// <summary>
        /// Recursive reflection writer. It emits the type's own tag if it has one, then its tagged
        /// properties in ascending tag value, then closes the type's tag. Dictionaries and lists
        /// recurse into each element, nested entries recurse, and other non-null values become a
        /// single element holding their `ToString` text.
        /// </summary>
        internal static System.Text.StringBuilder TransalteToXML(PSerializableBase current)
        {
            bool internalTag = false;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // The declaration is written only when the object passed in is a `PParameters`. Nested
            // calls for entries never add it.
            if (current is PParameters)
            {
                builder.AppendLine("<?xml version=\"1.0\" encoding=\"UTF-8\" ?>");
            }

            Type t = current.GetType();

            //get Tag
            object[] tAttributes = t.GetCustomAttributes(typeof(SerializationTagAttribute), false);

            SerializationTagAttribute tagAttribute = null;
            var tag = ParameterTags.param;

            if (tAttributes != null && tAttributes.Length > 0)
            {
                tagAttribute = tAttributes[0] as SerializationTagAttribute;
                // `internalTag` records whether an opening tag was written, so the matching close
                // at the end is written only in that case.
                if (tagAttribute.Tag != null)
                {
                    internalTag = true;
                    tag = (ParameterTags)tagAttribute.Tag.Value;
                    builder.AppendLine(tag.GetAsXMLTagOpen());
                }
            }

            // `GetProperties` returns public properties only, so private ones such as
            // `Installation` are never considered.
            PropertyInfo[] pInfos = t.GetProperties();
            // Keyed by tag value. Two properties of one type carrying the same tag would make
            // `Add` throw on the duplicate key.
            SortedList<int, WeightedProperty> orderPProps =
                        new SortedList<int, WeightedProperty>();

            foreach (PropertyInfo p in pInfos)
            {
                object[] pAttributes = p.GetCustomAttributes(
                    typeof(SerializationTagAttribute), false);

                if (pAttributes != null && pAttributes.Length > 0)
                {
                    SerializationTagAttribute attribute = pAttributes[0] as SerializationTagAttribute;
                    int weight = int.MaxValue;

                    // Properties whose attribute has no tag are left out of the output entirely.
                    if (attribute.Tag != null)
                    {
                        weight = (int)attribute.Tag.Value;

                        WeightedProperty weightedProperty = new WeightedProperty()
                        {
                            Weight = weight,
                            Tag = attribute.Tag,
                            PInfo = p
                        };

                        orderPProps.Add(weightedProperty.Weight, weightedProperty);
                    }
                }
            }

            //for each item that is a implementation of IDictionary<int, PSerializable> then x Tag x
            foreach (WeightedProperty pr in orderPProps.Values.ToList())
            {
                // A null property value matches none of the branches below, so it produces no
                // element at all.
                object propToConvert = pr.PInfo.GetValue(current, null);

                // The dictionary's keys are not written; only its values are serialized, each
                // through a recursive call.
                if (propToConvert != null && propToConvert is System.Collections.Generic.IDictionary<int, PSerializableBase>)
                {
                    if (pr.Tag.HasValue)
                        builder.AppendLine(pr.Tag.Value.GetAsXMLTagOpen());

                    foreach (PSerializableBase pr1 in (propToConvert as System.Collections.Generic.IDictionary<int, PSerializableBase>).Values)
                    {
                        builder.Append(TransalteToXML(pr1));
                    }

                    if (pr.Tag.HasValue)
                    {
                        // The parameter list gets a placeholder comment just before its closing
                        // tag.
                        if (pr.Tag.Value == ParameterTags.params_list)
                            builder.AppendLine("<!-- TagToReplaceForV2ParameterSerialization -->");

                        builder.AppendLine(pr.Tag.Value.GetAsXMLTagClose());
                    }

                }
                else if (propToConvert != null && propToConvert is IList<PSerializableBase>)
                {
                    // Handles list-typed properties the same way as dictionaries; no property
                    // shown here has that type.
                    if (pr.Tag.HasValue)
                        builder.AppendLine(pr.Tag.Value.GetAsXMLTagOpen());

                    foreach (PSerializableBase pr1 in propToConvert as IList<PSerializableBase>)
                    {
                        builder.Append(TransalteToXML(pr1));
                    }

                    if (pr.Tag.HasValue)
                        builder.AppendLine(pr.Tag.Value.GetAsXMLTagClose());
                }
                else if (propToConvert != null && propToConvert is PSerializableBase)
                {
                    if (pr.Tag.HasValue)
                        builder.AppendLine(pr.Tag.Value.GetAsXMLTagOpen());

                    builder.Append(TransalteToXML(propToConvert as PSerializableBase));

                    if (pr.Tag.HasValue)
                        builder.AppendLine(pr.Tag.Value.GetAsXMLTagClose());
                }
                else if (propToConvert != null)
                {
                    // Plain values go through `GetAsString`, which is `ToString`; every tagged
                    // scalar shown here is already a string.
                    builder.AppendLine(pr.Tag.Value.GetAsXML(GetAsString(propToConvert)));
                }
            }

            // Closes the element opened for the type's own tag.
            if (internalTag)
            {
                builder.AppendLine(tag.GetAsXMLTagClose());
            }

            return builder;
        }

        private static string GetAsString(object propToConvert)
        {
            return propToConvert.ToString();
        }

        /// <summary>
        /// Pairs a property with its tag for sorting; `Weight` is the tag's numeric value.
        /// </summary>
        private class WeightedProperty
        {
            public PropertyInfo PInfo;

            public int Weight;

            public ParameterTags? Tag;
        }
    }

    /// <summary>
    /// Base of every serializable entry. It provides the shared unit and editor-type conversions,
    /// and is the type `TransalteToXML` recurses on.
    /// </summary>
    internal class PSerializableBase
    {
        /// <summary>
        /// Delegates entirely to `CreateTagForMeasureUnit`.
        /// </summary>
        protected string GetMeasureUnit(FENTATIA.Common.MeasureUnits measureUnits)
        {
            return Common.Utils.CreateTagForMeasureUnit(measureUnits);
        }

        /// <summary>
        /// Maps each editor type to its snake-case name, with `Unknown` mapped to an empty string.
        /// Any value not listed is logged as an error and also returns an empty string, so the
        /// caller never receives null.
        /// </summary>
        protected string GetEditorType(FENTATIA.Model.Common.ParameterEditorTypes editorType)
        {
            switch (editorType)
            {
                case FENTATIA.Model.Common.ParameterEditorTypes.Unknown:
                    return string.Empty;
                case FENTATIA.Model.Common.ParameterEditorTypes.TextBox:
                    return "text_box";
                case FENTATIA.Model.Common.ParameterEditorTypes.PushButton:
                    return "push_button";
                case FENTATIA.Model.Common.ParameterEditorTypes.SliderInt:
                    return "slider_int";
                case FENTATIA.Model.Common.ParameterEditorTypes.SliderDouble:
                    return "slider_double";
                case FENTATIA.Model.Common.ParameterEditorTypes.RadioButton:
                    return "radio_button";
                case FENTATIA.Model.Common.ParameterEditorTypes.Select:
                    return "select";
                case FENTATIA.Model.Common.ParameterEditorTypes.CompositeSelect:
                    return "composite_select";
                case FENTATIA.Model.Common.ParameterEditorTypes.CompositeSelectNoTilt:
                    return "composite_select_no_tilt";
                case FENTATIA.Model.Common.ParameterEditorTypes.Time:
                    return "time";
                default:
                    NLog.LogManager.GetCurrentClassLogger().Error(string.Format("Attenzione Editor: {0} non supportato dal controller", editorType.ToString()));
                    return string.Empty;

            }
        }
    }
}
