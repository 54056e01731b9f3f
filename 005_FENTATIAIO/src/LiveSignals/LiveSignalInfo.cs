/*
 * Turns a LiveSignalData record into a typed live-signal object. LiveInfoParse picks a concrete
 * subclass from the record's ObjectType and constructs it. The shared protected constructor copies
 * the common fields, stamps the local time, then calls the subclass's ParseLiveInfo so the
 * subclass can read its own details from the same record. Object types with no mapping yield null,
 * so callers must check the result before use.
 */
using System;
using System.Globalization;

using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.BasicFunction;
using LiveSignalInfoObject_BaseFunction = FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction;
using LiveSignalInfoObject_BasicFunction = FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction;
using LiveSignalInfoObject_PredefinedFunction = FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction;

namespace FENTATIA.IO.LiveSignals
{
    [Serializable]
    public abstract class LiveSignalInfo
    {
        /// <summary>
        /// IsInvalidState compares the state's formatted text against this string, not the numeric
        /// value.
        /// </summary>
        private const string INVALIDSTATE = "2.2250738585072E-308";

        /// <summary>
        /// These are inclusive bounds of the numeric ObjectTypes range that the default branch of
        /// LiveInfoParse builds as modules.
        /// </summary>
        private const int FirstModuleObjectType = 200;
        private const int LastModuleObjectType = 206;

        /// <summary>
        /// This runs from the base constructor after the common fields are set. It runs before the
        /// derived constructor body, so assignments in that body happen later and can overwrite
        /// what this method set.
        /// </summary>
        protected abstract void ParseLiveInfo(LiveSignalData liveData);

        public bool IsInvalidState
        {
            // The test is exact text equality after commas become periods, so a state of 0 formats
            // as "0" and gives false. A value that formats even slightly differently from the
            // constant also counts as valid.
            get { return LiveObjectState.ToString(CultureInfo.InvariantCulture).Replace(',', '.') == INVALIDSTATE; }
        }

        /// <summary>
        /// This is taken from the local clock when the object is built. The record's own update and
        /// change timestamps are kept as raw strings below.
        /// </summary>
        public DateTime LiveUpdateTime { get; internal set; }
        public double LiveObjectState { get; internal set; }
        public ObjectTypes LiveObjectType { get; internal set; }
        /// <summary>
        /// The uid and name have private setters and are fixed by the constructor. The other
        /// properties have internal setters and can be changed elsewhere in the assembly.
        /// </summary>
        public int? LiveObjectUid { get; private set; }
        public string LiveObjectName { get; private set; }
        public int LiveObjectLocation { get; internal set; }
        public string LiveObjectLastUpdateTimestamp { get; internal set; }
        public string LiveObjectLastChangeTimestamp { get; internal set; }

        /// <summary>
        /// With this private constructor, a subclass can only be built through the protected
        /// constructor, which needs a record.
        /// </summary>
        private LiveSignalInfo()
        {
        }

        protected LiveSignalInfo(LiveSignalData liveObjectData)
        {
            LiveObjectUid = liveObjectData.Uid;
            LiveObjectType = liveObjectData.ObjectType;
            LiveObjectState = liveObjectData.FunctionState;
            // A null or empty name becomes string.Empty, so consumers never see a null name.
            LiveObjectName = string.IsNullOrEmpty(liveObjectData.Name) ? string.Empty : liveObjectData.Name;
            LiveObjectLocation = liveObjectData.LocationId;
            LiveUpdateTime = DateTime.Now;
            LiveObjectLastUpdateTimestamp = liveObjectData.LastUpdateTimestamp;
            LiveObjectLastChangeTimestamp = liveObjectData.LastChangeTimestamp;

            // This call must stay last so the subclass sees every common field already filled.
            ParseLiveInfo(liveObjectData);
        }

        /// <summary>
        /// It reads notifiedObject.ObjectType at once, so a null argument throws
        /// NullReferenceException. An unmapped type returns null rather than throwing.
        /// </summary>
        public static LiveSignalInfo LiveInfoParse(LiveSignalData notifiedObject)
        {
            LiveSignalInfo parsedObject = null;

            switch (notifiedObject.ObjectType)
            {
                // These six signal kinds share one class. Its ParseLiveInfo has to cope with both
                // analog and digital values.
                case ObjectTypes.ObjectType_AnalogInput:
                case ObjectTypes.ObjectType_AnalogVariable:
                case ObjectTypes.ObjectType_DigitalInput:
                case ObjectTypes.ObjectType_DigitalOutput:
                case ObjectTypes.ObjectType_AnalogOutput:
                case ObjectTypes.ObjectType_BaseSignal:
					parsedObject = new LiveSignalInfo_Signal(notifiedObject);
                    break;

                // Twin output is built as a predefined function, not as a signal, although it sits
                // among the output types.
                case ObjectTypes.ObjectType_TwinOutput:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TwinOutputFunction(
						notifiedObject);
					break;

                // All eight subnet kinds here share LiveSignalInfo_Subnet. Any new subnet type
                // must be added to this list, or it falls to the default branch.
                case ObjectTypes.ObjectType_SmartSubnet:
                case ObjectTypes.ObjectType_BasicSubnet:
                case ObjectTypes.ObjectType_WidupSubnet:
                case ObjectTypes.ObjectType_WidupSubnetRev2:
                case ObjectTypes.ObjectType_DuplineSubnet:
                case ObjectTypes.ObjectType_CarparkSubnet:
                case ObjectTypes.ObjectType_SmartSubnet3Wires:
                case ObjectTypes.ObjectType_SafeSubnet:
                    parsedObject = new LiveSignalInfo_Subnet(notifiedObject);
                    break;

                // The Dali subnet is built as a module, the same class the default branch uses for
                // the 200–206 range, not as a subnet.
                case ObjectTypes.ObjectType_DaliSubnet:
                    parsedObject = new LiveSignalInfo_Module(notifiedObject);
                    break;

				case ObjectTypes.ObjectType_CarHeatingFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_CarHeatingFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_ControlOnOffFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_ControlOnOffFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_CounterFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_CounterFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_TemperatureZoneFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TemperatureZoneFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_SmokeAlarmFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SmokeAlarmFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_PlaybackFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_PlaybackFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_MultigateFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_MultigateFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_RollerBlindFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_RollerblindFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_SequenceFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SequenceFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_DimmerSequenceFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SequenceDimmerFunction(
						notifiedObject);
					break;

                case ObjectTypes.ObjectType_DimmerFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DimmerFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_LightFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_LightFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_ConstantLightFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_ConstantLightFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_ZoneAlarmFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_ZoneAlarmFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_GroupAlarmFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_GroupAlarmFunction(
						notifiedObject);
					break;

				// Analog math is resolved through the BasicFunction alias rather than the
				// PredefinedFunction one. Moving a case between aliases changes which class is
				// built.
				case ObjectTypes.ObjectType_AnalogMathFunction:
					parsedObject = new LiveSignalInfoObject_BasicFunction.LiveSignalInfo_AnalogMathFunction(
						notifiedObject);
					break;

				// The PID and analog-output cases use the predefined-function classes even though
				// they sit next to analog math.
				case ObjectTypes.ObjectType_AnalogPidFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_AnaloguePidFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_AnalogOutputFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_AnalogueOutputFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_TwinOutputGroupFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_TwinOutputGroupFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_HourCounterFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_HourCountingFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_DuplineThermostatFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineDigitalThermostatFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_DuplineDimmerFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineDimmerFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_DuplineRollerFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineRollerblindsFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_DuplineWindowFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineWindowFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_DuplineTemperatureFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DuplineTemperatureRegulationFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_CarParkDpoFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DpoFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_CarParkMzcFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_MzcFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_FastDisplayFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_FastDisplayFunction(
						notifiedObject);
					break;

				// The group-light and Dali-dimmer command types are built as function classes, the
				// same as the function types around them.
				case ObjectTypes.ObjectType_GroupLightCommand:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_GroupLightCommandFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_DimmerDaliCommand:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_DimmerDaliFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_AstronomicalClockFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_AstronomicalClockFunction(
						notifiedObject);
					break;

                case ObjectTypes.ObjectType_SwitchFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SwitchFunction(
						notifiedObject);
					break;

                case ObjectTypes.ObjectType_ProgramFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_ProgramFunction(
						notifiedObject);
					break;

				// This class is named without an alias prefix and is resolved through the
				// namespace usings at the top of the file.
				case ObjectTypes.ObjectType_DigitalTimerFunction:
					parsedObject = new LiveSignalInfo_DigitalTimerFunction(
						notifiedObject);
					break;

				// The siren, like analog math, comes from the BasicFunction alias.
				case ObjectTypes.ObjectType_SirenFunction:
					parsedObject = new LiveSignalInfoObject_BasicFunction.LiveSignalInfo_SirenFunction(
						notifiedObject);
					break;

				// Comparator and calendar are the only cases here that use the BaseFunction alias.
				case ObjectTypes.ObjectType_ComparatorFunction:
					parsedObject = new LiveSignalInfoObject_BaseFunction.LiveSignalInfo_ComparatorFunction(
						notifiedObject);
					break;

				case ObjectTypes.ObjectType_CalendarFunction:
					parsedObject = new LiveSignalInfoObject_BaseFunction.LiveSignalInfo_CalendarFunction(
						notifiedObject);
					break;

                case ObjectTypes.ObjectType_SystemFunction:
					parsedObject = new LiveSignalInfoObject_PredefinedFunction.LiveSignalInfo_SystemFunction(
						notifiedObject);
					break;

                default:
                    // Unlisted types are checked numerically: a value of 203 builds a module,
                    // while 199 or 207 leaves parsedObject null.
                    int objectTypeValue = (int)notifiedObject.ObjectType;
                    if (objectTypeValue >= FirstModuleObjectType && objectTypeValue <= LastModuleObjectType)
                    {
                        parsedObject = new LiveSignalInfo_Module(notifiedObject);
                    }
                    break;
            }
        	// The result is null when neither a case nor the module range matched.
        	return parsedObject;
        }

        public override string ToString()
        {
            // The state is formatted with the current culture here, unlike in
            // LiveSignalData.ToString. A null uid prints as empty text after the '#'.
            return string.Format("LiveSignal #{0}: {1} [{2}]",
                LiveObjectUid,
                LiveObjectName,
                LiveObjectState);
        }
    }
}
