/*
 * Holds static, process-wide state that deserialization fills in, plus small record classes that
 * keep old Modbus, BACnet, PIR and driver-version data until it can be reapplied. Every dictionary
 * and list here is static and shared, so data from one load stays until other code clears or
 * replaces it. Only the negative-id map and TemporaryMaxUid start with values; the other
 * properties are null until assigned. One method sets up an analog comparator's input parameter
 * from its first consumed signal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Dupline.WiDup.RoutingTrees.TreeElements;
using FENTATIA.Model.Management.Modbus.Master.Connections;
using FENTATIA.Model.PredefinedFunctions;

namespace FENTATIA.Model.Serializations
{
    public static class DeserializationHelper
    {

        /// <summary>
        /// Dizionario keyvaluepair
        /// Key: uidInstallation prima di Remap
        /// Value: uidInstallation dopo Remap 
        /// </summary>
        public static Dictionary<int, int> _dicNegativeIdMap = new Dictionary<int, int>();
        /// <summary>
        /// Restituisce _dicNegativeIdMap
        /// </summary>
        public static Dictionary<int, int> DicNegativeIdMap { get { return _dicNegativeIdMap; } }

        /// <summary>
        /// Runs once before the class is first used and sets only TemporaryMaxUid, so the other
        /// auto-properties stay null.
        /// </summary>
        static DeserializationHelper()
        {
            TemporaryMaxUid = 0;
    }

        /// <summary>
        /// Starts at 0. Nothing in this class reads or changes it afterwards, so callers own both
        /// its meaning and its reset.
        /// </summary>
        public static int TemporaryMaxUid
        { get; set; }

        /// <summary>
        /// Dictionary for backup playback. It save all old playbackIds and will be restored at the end of all information deserialization
        /// </summary>
        public static Dictionary<int, string> DictionaryForBackupPlaybackInSerializzation
        {
            get;
            set;
        }

        /// <summary>
        /// Dictionary to restore all networks
        /// </summary>
        public static Dictionary<string, int> DictionaryForSimpleDuplineNetworkId
        {
            get;
            set;
        }

        /// <summary>
        /// Restore Simple Dupline Channels
        /// </summary>
        public static Dictionary<int, int> DictionarySimpleDuplineChannelsDeserialization
        {
            get;
            internal set;
        }

        /// <summary>
        /// Like the properties after it, this auto-property has no initializer and is null until
        /// internal code assigns it, so readers must check for null before use.
        /// </summary>
        public static Dictionary<int, OldModbusMapReloadTemplateModule> DictionaryOldModbusMapReloadedInfoModules
        {
            get;
            internal set;
        }


        public static Dictionary<int, OldModbusMapReloadTemplateFunction> DictionaryOldModbusMapReloadedInfoFunctions
        {
            get;
            internal set;
        }

        /// <summary>
        /// ONLY for internal de-serialization. Not to be used for working
        /// List of blocks/net-icon with old network configuration
        /// </summary>
        public static Dictionary<int, List<NodeListItem>> NodesWirelessOldConfigToInsert
        {
            get;
            internal set;
        }

        public static Dictionary<int, OldBacnetObjectMapReloadTemplate> DictionaryOldBacnetMapReloaded
        {
            get;
            internal set;
        }

        public static IList<ModbusTcpIpConnection> ModbusTcpIpConnectionsFromTcpConnections
        {
            get;
            internal set;
        }

        public static List<ModbusDctDriverChangedVersioning> ListModbusDctDriverChangedVersioning
        {
            get;
            internal set;
        }

        public static List<string> ListOldConstantLight
        {
            get;
            internal set;
        }

        public static IDictionary<int, List<PirDeserializationObj>> DicPirBinded
        {
            get;
            internal set;
        }

        /// <summary>
        /// Rebuilds the "analogue_input_value" parameter. It takes the measure unit from the first
        /// consumed input signal, or dimensionless when there is no signal or it is null. It copies
        /// that unit to RangeOne and RangeTree, widens both ranges to -100000..100000, derives the
        /// data format from the unit and picks an int or double slider to match. Each of the three
        /// branches does these same steps with its own unit and then returns.
        /// </summary>
        public static void ManageSettingsForCurrentCompartorFunction(FnAnalogComparator001 fnAnalogComparator001)
        {
            // This reads the same dictionary entry later used as currentState or defaultState. The
            // cast reference is the one that receives ParameterDataFormat and EditorType, while
            // MeasureUnit is written through the uncast reference.
            var additionalStatesInput = fnAnalogComparator001.RawFunction.AdditionalStates["analogue_input_value"] as FunctionAdditionalState;

            // Reading index 0 on the next line relies on this count check; with no consumed
            // signals, control goes to the dimensionless branch at the end.
            if (fnAnalogComparator001.InputsSignals.ConsumedSignals().Count > 0)
            {
                var measureSignal = fnAnalogComparator001.InputsSignals.ConsumedSignals()[0];

                if (measureSignal != null)
                {
                    var currentState = fnAnalogComparator001.RawFunction.AdditionalStates["analogue_input_value"];
                    // The chained assignment runs right to left: RangeTree gets the signal's unit
                    // first, then RangeOne and measure receive the same value, so a unit U ends up
                    // in all three.
                    var measure = fnAnalogComparator001.Reference.RangeOne.MeasureUnit = fnAnalogComparator001.Reference.RangeTree.MeasureUnit = measureSignal.GetConsumedSignal().MeasureUnit;
                    currentState.MeasureUnit = measure;
                    //Rip-off default boolean range
                    //Assegno un valore grande per evitare che l'utente giochi con i parametri
                    fnAnalogComparator001.Reference.RangeOne.MinValue = fnAnalogComparator001.Reference.RangeTree.MinValue = -100000;
                    fnAnalogComparator001.Reference.RangeOne.MaxValue = fnAnalogComparator001.Reference.RangeTree.MaxValue = 100000;
                    // ManageDatatypeByMeasureUnit derives the format, which is written to both
                    // ranges and to the input state, so all three agree when the method returns.
                    var type = fnAnalogComparator001.Reference.RangeOne.ParameterDataFormat = fnAnalogComparator001.Reference.RangeTree.ParameterDataFormat = measureSignal.GetConsumedSignal().MeasureUnit.ManageDatatypeByMeasureUnit();
                    additionalStatesInput.ParameterDataFormat = type;

                    // Only an int format gets SliderInt; every other format falls to SliderDouble.
                    if (additionalStatesInput.ParameterDataFormat == ParameterDataType.@int)
                    {
                        additionalStatesInput.EditorType = ParameterEditorTypes.SliderInt;
                    }
                    else
                    {
                        additionalStatesInput.EditorType = ParameterEditorTypes.SliderDouble;
                    }
                    return;
                }


                // Reached when there is at least one consumed signal but the first one is null, so
                // the parameter is reset to dimensionless as if there were no input.
                var defaultState = fnAnalogComparator001.RawFunction.AdditionalStates["analogue_input_value"];
                var defaultMeasure = fnAnalogComparator001.Reference.RangeOne.MeasureUnit = fnAnalogComparator001.Reference.RangeTree.MeasureUnit = MeasureUnits.dimensionless;
                defaultState.MeasureUnit = defaultMeasure;
                //Rip-off default boolean range
                //Assegno un valore grande per evitare che l'utente giochi con i parametri
                fnAnalogComparator001.Reference.RangeOne.MinValue = fnAnalogComparator001.Reference.RangeTree.MinValue = -100000;
                fnAnalogComparator001.Reference.RangeOne.MaxValue = fnAnalogComparator001.Reference.RangeTree.MaxValue = 100000;
                // The format is still derived from dimensionless rather than fixed, so the slider
                // chosen below follows whatever that helper maps dimensionless to.
                var defaultType = fnAnalogComparator001.Reference.RangeOne.ParameterDataFormat = fnAnalogComparator001.Reference.RangeTree.ParameterDataFormat = MeasureUnits.dimensionless.ManageDatatypeByMeasureUnit();
                additionalStatesInput.ParameterDataFormat = defaultType;

                if (additionalStatesInput.ParameterDataFormat == ParameterDataType.@int)
                {
                    additionalStatesInput.EditorType = ParameterEditorTypes.SliderInt;
                }
                else
                {
                    additionalStatesInput.EditorType = ParameterEditorTypes.SliderDouble;
                }
                return;
            }
            else
            {
                // Reached when there are no consumed signals; applies the same dimensionless
                // defaults as the null-signal case above.
                var currentState = fnAnalogComparator001.RawFunction.AdditionalStates["analogue_input_value"];
                var measure = fnAnalogComparator001.Reference.RangeOne.MeasureUnit = fnAnalogComparator001.Reference.RangeTree.MeasureUnit = MeasureUnits.dimensionless;
                currentState.MeasureUnit = measure;
                //Rip-off default boolean range
                //Assegno un valore grande per evitare che l'utente giochi con i parametri
                fnAnalogComparator001.Reference.RangeOne.MinValue = fnAnalogComparator001.Reference.RangeTree.MinValue = -100000;
                fnAnalogComparator001.Reference.RangeOne.MaxValue = fnAnalogComparator001.Reference.RangeTree.MaxValue = 100000;
                var type = fnAnalogComparator001.Reference.RangeOne.ParameterDataFormat = fnAnalogComparator001.Reference.RangeTree.ParameterDataFormat = MeasureUnits.dimensionless.ManageDatatypeByMeasureUnit();
                additionalStatesInput.ParameterDataFormat = type;

                if (additionalStatesInput.ParameterDataFormat == ParameterDataType.@int)
                {
                    additionalStatesInput.EditorType = ParameterEditorTypes.SliderInt;
                }
                else
                {
                    additionalStatesInput.EditorType = ParameterEditorTypes.SliderDouble;
                }
                return;
            }
        }
    }

    /// <summary>
    /// Pairs an installation id with two identifier strings whose last underscore-separated part is
    /// read as a version number. Both versions are parsed again on every read and never stored.
    /// </summary>
    public class ModbusDctDriverChangedVersioning
    {
        public ModbusDctDriverChangedVersioning(int idInstallation, string currentIdentifierString, string reloadedIdentifierString)
        {
            IdInstallation = idInstallation;
            CurrentIdentifierString = currentIdentifierString;
            ReloadedIdentifierString = reloadedIdentifierString;
        }

        public int IdInstallation { get; private set; }

        public string CurrentIdentifierString { get; private set; }

        public string ReloadedIdentifierString { get; private set; }

        public double CurrentVersion
        {
            get
            {
                // For example, "X_Y_2.1" splits into "X", "Y" and "2.1", Last() gives "2.1", and
                // invariant parsing returns 2.1 whatever the machine culture is. A string with no
                // underscore is parsed whole.
                return CurrentIdentifierString.Split('_').Last().ToDoubleInvariantCulture();
            }
        }

        public double ReloadedVersion
        {
            get
            {
                return ReloadedIdentifierString.Split('_').Last().ToDoubleInvariantCulture();
            }
        }
    }

    /// <summary>
    /// The constructor sets only UId, OwnerId and DebugName; InstanceNumber and ObjectType stay
    /// null and IsVisible stays false until assigned.
    /// </summary>
    public class OldBacnetObjectMapReloadTemplate
    {
        public OldBacnetObjectMapReloadTemplate(int idInstallation, int ownerId, string debugName)
        {
            this.UId = idInstallation;
            this.OwnerId = ownerId;
            this.DebugName = debugName;
        }

        public int? OwnerId { get; set; }

        public int? InstanceNumber { get; set; }

        public BacnetObjectTypes? ObjectType { get; set; }

        public bool IsVisible { get; set; }

        public int? UId { get; set; }

        public string DebugName { get; set; }
    }

    /// <summary>
    /// Plain holder of values with no constructor, so all four dictionaries are null until
    /// assigned.
    /// </summary>
    public class OldModbusMapReloadTemplateModule
    {
        public Dictionary<int, int> InputRegisterSignals { get; set; }

        public Dictionary<int, int> HoldingRegisterSignals { get; set; }

        public Dictionary<int, bool> InputRegisterSignalsPublished { get; set; }

        public Dictionary<int, bool> HoldingRegisterSignalsPublished { get; set; }

        public int? IdModbus { get; set; }

        public string ModPartNumber { get; set; }
    }

    /// <summary>
    /// IdModbus is nullable, while both register start values default to 0 when never set.
    /// </summary>
    public class OldModbusMapReloadTemplateFunction
    {
        public int InputRegisterStartValue { get; set; }

        public int HoldingRegisterStartValue { get; set; }

        public string FxPartNumber { get; set; }

        public int? IdModbus { get; set; }
    }

    public class PirDeserializationObj
    {
        public int SignalId { get; set; }

        public SignalModalities SgnModalities { get; set; }
    }

    /// <summary>
    /// Simple serialization DTO
    /// </summary>
    public class CompiledAddress
    {
        public int ElementId { get; set; }

        public string Net { get; set; }

        public string Address { get; set; }

        /// <summary>
        /// Convert.ToInt32 returns 0 for a null Address and throws FormatException for text that is
        /// not an integer; for example, "12" gives 12.
        /// </summary>
        public int AddressAsInt
        {
            get { return Convert.ToInt32(Address); }
        }

        /// <summary>
        /// Convert.ToByte accepts only 0..255: "200" gives 200, while "300" throws
        /// OverflowException.
        /// </summary>
        public byte AddressAsByte
        {
            get { return Convert.ToByte(Address); }
        }
    }
}
