/*
 * Merges a newly received live-signal snapshot into the object the data service already holds, so
 * the stored object keeps its identity while its live values change. The one static method tests
 * the stored object and the update against a fixed list of function types, in order. The first
 * type that both objects match runs a copy block on the stored object. Each block overwrites the
 * update time, state and location outright, copies most other fields only when the update has a
 * non-null value for them, and, in most blocks, copies a small set of flags outright. When nothing
 * is stored yet, the update itself is handed back; otherwise what the method returns depends on
 * which branch ran.
 */
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_PredefinedFunction;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BaseFunction;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.LiveSignalInfoObject_BasicFunction;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject.BasicFunction;

namespace FENTATIA.IO.Helpers
{
	/// <summary>
	/// The class has no fields. Every effect of its method lands on the object passed in as dsData,
	/// and the only thing handed back is the return value.
	/// </summary>
	public static class LiveDataUpdateHelper
	{
		/// <summary>
		/// Functions for updating the dataservice children if any change in live data
		/// </summary>
		public static object UpdateDataIfNecessary(object dsData, LiveSignalInfo_BaseFunction liveData)
		{
			// Only four places give result a value: the path where nothing is stored, and the
			// ConstantLight, Dimmer and DimmerDali branches. Every other branch updates dsData in
			// place and still returns null. A caller that needs the updated object after, for
			// example, a Comparator update has to keep its own reference to dsData and not rely on
			// the return value. When dsData is present but no branch matches, nothing is changed
			// and null is also returned.
			object result = null;

			// A null dsData means there is no stored object to merge into. Control goes straight
			// to the else branch at the end, which returns liveData unchanged (possibly null
			// itself).
			if (dsData != null)
			{
				// Each test has the same shape: the stored object is checked with "is" and the
				// update with "as" plus a null check. A branch runs only when both objects are the
				// same function type. If the stored object is a Comparator but the update is of
				// another listed type, this test fails and no later test can match both, so
				// nothing is copied. A null liveData makes every "as" yield null, so no branch
				// runs either. The tests are tried top to bottom, so an object that passes an
				// earlier test never reaches a later one.
				if (dsData is LiveSignalInfo_ComparatorFunction && (liveData as LiveSignalInfo_ComparatorFunction) != null)
				{
					// Both casts repeat the type checks just made, so inside this block neither
					// data nor newLiveData can be null. The same holds for the cast pair at the
					// top of every later branch.
					var data = dsData as LiveSignalInfo_ComparatorFunction;
					var newLiveData = liveData as LiveSignalInfo_ComparatorFunction;

					// Update time, object state and location are copied with no null check, so
					// whatever the update carries replaces the stored value, even a null or
					// default one. Every branch copies these three, though a few do it at a
					// different point in the block.
					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// From here on each field is copied only when the update has a non-null value
					// for it. A null in the update therefore means "keep the stored value". For
					// example, if the stored object holds a reference comparator type and the
					// update arrives with that field null but a new state, the state changes and
					// the comparator type stays. As a result, no guarded field can be cleared back
					// to null through this method.
					if (newLiveData.AddState_ReferenceComparatorType != null)
					{
                        data.AddState_ReferenceComparatorType = newLiveData.AddState_ReferenceComparatorType;
					}
					// The on and off timer values are guarded separately, so an update may refresh
					// one timer while leaving the other at its last known value.
					if (newLiveData.AddState_TimerOn != null)
					{
                        data.AddState_TimerOn = newLiveData.AddState_TimerOn;
					}
					if (newLiveData.AddState_TimerOff != null)
					{
                        data.AddState_TimerOff = newLiveData.AddState_TimerOff;
					}
					// AnalogInputValue has no AddState_ prefix, but it follows the same rule: it
					// is only replaced when the update brings a non-null value.
					if (newLiveData.AnalogInputValue != null)
					{
                        data.AnalogInputValue = newLiveData.AnalogInputValue;
					}
					// Function state and diagnostic flags are guarded copies in almost every
					// branch; DimmerDali is the only one that does not copy them. Their property
					// name is used exactly as spelled.
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
				}
				else if (dsData is LiveSignalInfo_IntervalManager && (liveData as LiveSignalInfo_IntervalManager) != null)
				{
					// The IntervalManager branch has the smallest field set: the three
					// unconditional fields plus guarded function state and diagnostic flags. It
					// copies no automation timer and none of the override or presence flags.
					var data = dsData as LiveSignalInfo_IntervalManager;
					var newLiveData = liveData as LiveSignalInfo_IntervalManager;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// If an update for this type carries neither function state nor diagnostic
					// flags, only time, state and location change on the stored object.
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
				}
				else if (dsData is LiveSignalInfo_AnalogMathFunction && (liveData as LiveSignalInfo_AnalogMathFunction) != null)
				{
					// The analog math branch mixes the two copy rules. IsMaxInput is assigned
					// outright, while the limit, conversion and difference values are guarded, so
					// they keep their last non-null reading.
					var data = dsData as LiveSignalInfo_AnalogMathFunction;
					var newLiveData = liveData as LiveSignalInfo_AnalogMathFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
                    // IsMaxInput has no null check, so every update overwrites it with whatever
                    // the update holds, including its default value. A stored value only survives
                    // if the update carries the same value again.
                    data.IsMaxInput = newLiveData.IsMaxInput;
					// The minimum and maximum values, their converted counterparts, the averaged
					// offset and the A/B difference are each guarded on their own. An update can
					// therefore refresh any subset of them, and the rest keep their earlier
					// values.
					if (newLiveData.MaxValue != null)
					{
                        data.MaxValue = newLiveData.MaxValue;
					}
					if (newLiveData.MinValue != null)
					{
                        data.MinValue = newLiveData.MinValue;
					}
					if (newLiveData.AvgOffsetConverted != null)
					{
                        data.AvgOffsetConverted = newLiveData.AvgOffsetConverted;
					}
					if (newLiveData.MinConvValue != null)
					{
                        data.MinConvValue = newLiveData.MinConvValue;
					}
					if (newLiveData.MaxConvValue != null)
					{
                        data.MaxConvValue = newLiveData.MaxConvValue;
					}
					if (newLiveData.DiffABInput != null)
					{
                        data.DiffABInput = newLiveData.DiffABInput;
					}
				}
				else if (dsData is LiveSignalInfo_DigitalTimerFunction && (liveData as LiveSignalInfo_DigitalTimerFunction) != null)
				{
					// The digital timer branch adds the timer type and the on-delay and off-delay
					// timers to the shared function state and diagnostic flags. It copies no
					// override or presence flags.
					var data = dsData as LiveSignalInfo_DigitalTimerFunction;
					var newLiveData = liveData as LiveSignalInfo_DigitalTimerFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					// Timer type and both delay timers are guarded independently. If an update
					// refreshes only the delay-on timer, the delay-off timer and the timer type
					// keep their previous values.
					if (newLiveData.AddState_TimerType != null)
					{
                        data.AddState_TimerType = newLiveData.AddState_TimerType;
					}
					if (newLiveData.AddState_DelayOnTimer != null)
					{
                        data.AddState_DelayOnTimer = newLiveData.AddState_DelayOnTimer;
					}
					if (newLiveData.AddState_DelayOffTimer != null)
					{
                        data.AddState_DelayOffTimer = newLiveData.AddState_DelayOffTimer;
					}
				}
				else if (dsData is LiveSignalInfo_SirenFunction && (liveData as LiveSignalInfo_SirenFunction) != null)
				{
					// The siren branch adds only a guarded reset timer to the shared function
					// state and diagnostic flags. It copies no automation or override data.
					var data = dsData as LiveSignalInfo_SirenFunction;
					var newLiveData = liveData as LiveSignalInfo_SirenFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_ResetTimer != null)
					{
                        data.AddState_ResetTimer = newLiveData.AddState_ResetTimer;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
				}
				else if (dsData is LiveSignalInfo_AnalogueOutputFunction && (liveData as LiveSignalInfo_AnalogueOutputFunction) != null)
				{
					// AnalogueOutput is the first branch in the chain that carries the automation
					// block: a guarded disable-automation timer, followed by four flags copied
					// outright. From here to the end, most branches close with this same block.
					var data = dsData as LiveSignalInfo_AnalogueOutputFunction;
					var newLiveData = liveData as LiveSignalInfo_AnalogueOutputFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// The reset input value is guarded like the other additional states, so a null
					// in the update leaves the stored reset value in place.
					if (newLiveData.ResetInputValue != null)
					{
                        data.ResetInputValue = newLiveData.ResetInputValue;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    // These four flags are assigned without any check, unlike the guarded fields
                    // above. For example, if the stored object has IsOverrideOn set and the update
                    // arrives with it cleared, the stored flag is cleared too. These flags always
                    // mirror the most recent update, whatever its content.
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;

                }
				else if (dsData is LiveSignalInfo_AnaloguePidFunction && (liveData as LiveSignalInfo_AnaloguePidFunction) != null)
				{
					// The PID branch guards the PID output value and its input value separately,
					// then applies the same shared state and automation block as AnalogueOutput.
					var data = dsData as LiveSignalInfo_AnaloguePidFunction;
					var newLiveData = liveData as LiveSignalInfo_AnaloguePidFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// A null PID value in the update keeps the last stored value, so the stored
					// object can show a PID value and an input value that came from different
					// updates.
					if (newLiveData.AnaloguePidValue != null)
					{
                        data.AnaloguePidValue = newLiveData.AnaloguePidValue;
					}
					if (newLiveData.AnaloguePidInputValue != null)
					{
                        data.AnaloguePidInputValue = newLiveData.AnaloguePidInputValue;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_CarHeatingFunction && (liveData as LiveSignalInfo_CarHeatingFunction) != null)
				{
					// The car heating branch adds guarded temperature and feedback values to the
					// shared state and automation block.
					var data = dsData as LiveSignalInfo_CarHeatingFunction;
					var newLiveData = liveData as LiveSignalInfo_CarHeatingFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// Temperature and feedback are guarded independently, so an update that
					// carries only feedback leaves the stored temperature unchanged.
					if (newLiveData.AddState_Temperature != null)
					{
                        data.AddState_Temperature = newLiveData.AddState_Temperature;
					}
					if (newLiveData.AddState_Feedback != null)
					{
                        data.AddState_Feedback = newLiveData.AddState_Feedback;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_ControlOnOffFunction && (liveData as LiveSignalInfo_ControlOnOffFunction) != null)
				{
					// The control on/off branch copies only the common set: the three base fields,
					// guarded function state, diagnostic flags and disable-automation timer, then
					// the four flags outright.
					var data = dsData as LiveSignalInfo_ControlOnOffFunction;
					var newLiveData = liveData as LiveSignalInfo_ControlOnOffFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_CounterFunction && (liveData as LiveSignalInfo_CounterFunction) != null)
				{
					// The counter branch copies exactly the same fields as the control on/off
					// branch. The two differ only in which stored type each accepts.
					var data = dsData as LiveSignalInfo_CounterFunction;
					var newLiveData = liveData as LiveSignalInfo_CounterFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_DuplineDigitalThermostatFunction && (liveData as LiveSignalInfo_DuplineDigitalThermostatFunction) != null)
				{
					// The Dupline digital thermostat branch also copies just the common set, with
					// no thermostat-specific values of its own.
					var data = dsData as LiveSignalInfo_DuplineDigitalThermostatFunction;
					var newLiveData = liveData as LiveSignalInfo_DuplineDigitalThermostatFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_DuplineDimmerFunction && (liveData as LiveSignalInfo_DuplineDimmerFunction) != null)
				{
					// The Dupline dimmer branch copies the common set only. Any dimming level it
					// may hold is not among the fields refreshed here.
					var data = dsData as LiveSignalInfo_DuplineDimmerFunction;
					var newLiveData = liveData as LiveSignalInfo_DuplineDimmerFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_DuplineRollerblindsFunction && (liveData as LiveSignalInfo_DuplineRollerblindsFunction) != null)
				{
					// The Dupline roller blinds branch copies the common set only.
					var data = dsData as LiveSignalInfo_DuplineRollerblindsFunction;
					var newLiveData = liveData as LiveSignalInfo_DuplineRollerblindsFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_DuplineTemperatureRegulationFunction && (liveData as LiveSignalInfo_DuplineTemperatureRegulationFunction) != null)
				{
					// The Dupline temperature regulation branch adds five guarded values ahead of
					// the common set: room temperature, floor temperature, active temperature set,
					// cooling status and heating status.
					var data = dsData as LiveSignalInfo_DuplineTemperatureRegulationFunction;
					var newLiveData = liveData as LiveSignalInfo_DuplineTemperatureRegulationFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// Each of the five regulation values is guarded on its own. A partial update,
					// for example one carrying only the room temperature, refreshes that value and
					// leaves the floor temperature, setpoint and statuses at their previous
					// values.
					if (newLiveData.AddState_RoomTemperature != null)
					{
                        data.AddState_RoomTemperature = newLiveData.AddState_RoomTemperature;
					}
					if (newLiveData.AddState_FloorTemperature != null)
					{
                        data.AddState_FloorTemperature = newLiveData.AddState_FloorTemperature;
					}
					if (newLiveData.AddState_ActiveTemperatureSet != null)
					{
                        data.AddState_ActiveTemperatureSet = newLiveData.AddState_ActiveTemperatureSet;
					}
					if (newLiveData.AddState_CoolingStatus != null)
					{
                        data.AddState_CoolingStatus = newLiveData.AddState_CoolingStatus;
					}
					if (newLiveData.AddState_HeatingStatus != null)
					{
                        data.AddState_HeatingStatus = newLiveData.AddState_HeatingStatus;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_DuplineWindowFunction && (liveData as LiveSignalInfo_DuplineWindowFunction) != null)
				{
					// The Dupline window branch copies the common set only.
					var data = dsData as LiveSignalInfo_DuplineWindowFunction;
					var newLiveData = liveData as LiveSignalInfo_DuplineWindowFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_GroupAlarmFunction && (liveData as LiveSignalInfo_GroupAlarmFunction) != null)
				{
					// The group alarm branch adds a guarded group automation timer. This is a
					// separate field from the disable-automation timer, which is copied further
					// down in the same block.
					var data = dsData as LiveSignalInfo_GroupAlarmFunction;
					var newLiveData = liveData as LiveSignalInfo_GroupAlarmFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_GroupAutomationTimer != null)
					{
                        data.AddState_GroupAutomationTimer = newLiveData.AddState_GroupAutomationTimer;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_HourCountingFunction && (liveData as LiveSignalInfo_HourCountingFunction) != null)
				{
					// The hour counting branch adds a guarded warning limit to the common set.
					var data = dsData as LiveSignalInfo_HourCountingFunction;
					var newLiveData = liveData as LiveSignalInfo_HourCountingFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// The warning limit is only replaced by a non-null value, so once set it
					// cannot be cleared through this method.
					if (newLiveData.WarningLimit != null)
					{
                        data.WarningLimit = newLiveData.WarningLimit;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_LightFunction && (liveData as LiveSignalInfo_LightFunction) != null)
				{
					// The light branch adds six guarded lighting values ahead of the common set:
					// dimmer percentage, lux value, current lux offset, adjustment value,
					// energy-save timer and the name of the active lux interval.
					var data = dsData as LiveSignalInfo_LightFunction;
					var newLiveData = liveData as LiveSignalInfo_LightFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// Each lighting value is guarded separately. An update carrying only a new lux
					// value refreshes that value and leaves the stored dimmer percentage and
					// offset as they were.
					if (newLiveData.AddState_DimmerPercentage != null)
					{
                        data.AddState_DimmerPercentage = newLiveData.AddState_DimmerPercentage;
					}
					if (newLiveData.AddState_LuxValue != null)
					{
                        data.AddState_LuxValue = newLiveData.AddState_LuxValue;
					}
					if (newLiveData.AddState_CurrentLuxOffset != null)
					{
                        data.AddState_CurrentLuxOffset = newLiveData.AddState_CurrentLuxOffset;
					}
					if (newLiveData.AddState_Adjustment_Value != null)
					{
                        data.AddState_Adjustment_Value = newLiveData.AddState_Adjustment_Value;
					}
					if (newLiveData.AddState_EnergySaveTimer != null)
					{
                        data.AddState_EnergySaveTimer = newLiveData.AddState_EnergySaveTimer;
					}
					// The active lux interval name is also guarded, so a null name in the update
					// does not wipe the stored name.
					if (newLiveData.AddState_ActiveLuxIntervalSysName != null)
					{
                        data.AddState_ActiveLuxIntervalSysName = newLiveData.AddState_ActiveLuxIntervalSysName;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_MultigateFunction && (liveData as LiveSignalInfo_MultigateFunction) != null)
				{
					// The multigate branch copies the same six lighting values as the light
					// branch, then the common set.
					var data = dsData as LiveSignalInfo_MultigateFunction;
					var newLiveData = liveData as LiveSignalInfo_MultigateFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_DimmerPercentage != null)
					{
                        data.AddState_DimmerPercentage = newLiveData.AddState_DimmerPercentage;
					}
					if (newLiveData.AddState_LuxValue != null)
					{
                        data.AddState_LuxValue = newLiveData.AddState_LuxValue;
					}
					if (newLiveData.AddState_CurrentLuxOffset != null)
					{
                        data.AddState_CurrentLuxOffset = newLiveData.AddState_CurrentLuxOffset;
					}
					if (newLiveData.AddState_Adjustment_Value != null)
					{
                        data.AddState_Adjustment_Value = newLiveData.AddState_Adjustment_Value;
					}
					if (newLiveData.AddState_EnergySaveTimer != null)
					{
                        data.AddState_EnergySaveTimer = newLiveData.AddState_EnergySaveTimer;
					}
					if (newLiveData.AddState_ActiveLuxIntervalSysName != null)
					{
                        data.AddState_ActiveLuxIntervalSysName = newLiveData.AddState_ActiveLuxIntervalSysName;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_PlaybackFunction && (liveData as LiveSignalInfo_PlaybackFunction) != null)
				{
					// The playback branch adds a guarded active output and countdown timer to the
					// common set.
					var data = dsData as LiveSignalInfo_PlaybackFunction;
					var newLiveData = liveData as LiveSignalInfo_PlaybackFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// Active output and countdown timer are guarded independently, so a countdown
					// can keep ticking in the stored object even when the update carries no active
					// output.
					if (newLiveData.AddState_ActiveOutput != null)
					{
                        data.AddState_ActiveOutput = newLiveData.AddState_ActiveOutput;
					}
					if (newLiveData.AddState_CountdownTimer != null)
					{
                        data.AddState_CountdownTimer = newLiveData.AddState_CountdownTimer;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_RollerblindFunction && (liveData as LiveSignalInfo_RollerblindFunction) != null)
				{
					// The roller blind branch copies the same six lighting-style values as the
					// light and multigate branches, followed by the common set.
					var data = dsData as LiveSignalInfo_RollerblindFunction;
					var newLiveData = liveData as LiveSignalInfo_RollerblindFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_DimmerPercentage != null)
					{
                        data.AddState_DimmerPercentage = newLiveData.AddState_DimmerPercentage;
					}
					if (newLiveData.AddState_LuxValue != null)
					{
                        data.AddState_LuxValue = newLiveData.AddState_LuxValue;
					}
					if (newLiveData.AddState_CurrentLuxOffset != null)
					{
                        data.AddState_CurrentLuxOffset = newLiveData.AddState_CurrentLuxOffset;
					}
					if (newLiveData.AddState_Adjustment_Value != null)
					{
                        data.AddState_Adjustment_Value = newLiveData.AddState_Adjustment_Value;
					}
					if (newLiveData.AddState_EnergySaveTimer != null)
					{
                        data.AddState_EnergySaveTimer = newLiveData.AddState_EnergySaveTimer;
					}
					if (newLiveData.AddState_ActiveLuxIntervalSysName != null)
					{
                        data.AddState_ActiveLuxIntervalSysName = newLiveData.AddState_ActiveLuxIntervalSysName;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_SequenceDimmerFunction && (liveData as LiveSignalInfo_SequenceDimmerFunction) != null)
				{
					// The sequence dimmer branch copies the same fields as the playback branch:
					// active output, countdown timer and the common set.
					var data = dsData as LiveSignalInfo_SequenceDimmerFunction;
					var newLiveData = liveData as LiveSignalInfo_SequenceDimmerFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_ActiveOutput != null)
					{
                        data.AddState_ActiveOutput = newLiveData.AddState_ActiveOutput;
					}
					if (newLiveData.AddState_CountdownTimer != null)
					{
                        data.AddState_CountdownTimer = newLiveData.AddState_CountdownTimer;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_SequenceFunction && (liveData as LiveSignalInfo_SequenceFunction) != null)
				{
					// The sequence branch also matches the playback field set: active output,
					// countdown timer and the common set.
					var data = dsData as LiveSignalInfo_SequenceFunction;
					var newLiveData = liveData as LiveSignalInfo_SequenceFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_ActiveOutput != null)
					{
                        data.AddState_ActiveOutput = newLiveData.AddState_ActiveOutput;
					}
					if (newLiveData.AddState_CountdownTimer != null)
					{
                        data.AddState_CountdownTimer = newLiveData.AddState_CountdownTimer;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_SmokeAlarmFunction && (liveData as LiveSignalInfo_SmokeAlarmFunction) != null)
				{
					// The smoke alarm branch adds a guarded function alarm state, separate from
					// the general function state copied just after it.
					var data = dsData as LiveSignalInfo_SmokeAlarmFunction;
					var newLiveData = liveData as LiveSignalInfo_SmokeAlarmFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// Because the alarm state is guarded, an update that omits it leaves the last
					// reported alarm state on the stored object.
					if (newLiveData.AddState_FunctionAlarmState != null)
					{
                        data.AddState_FunctionAlarmState = newLiveData.AddState_FunctionAlarmState;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_TemperatureZoneFunction && (liveData as LiveSignalInfo_TemperatureZoneFunction) != null)
				{
					// The temperature zone branch copies the most zone-specific data. It guards
					// nine temperature and setpoint values and two analogue outputs, copies four
					// heat/cool override flags outright, and then applies the common set.
					var data = dsData as LiveSignalInfo_TemperatureZoneFunction;
					var newLiveData = liveData as LiveSignalInfo_TemperatureZoneFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// The room, system and external temperatures, the heating and cooling
					// setpoints, the active setpoint values and the two transmit-active values are
					// each guarded separately. A partial update leaves the missing ones at their
					// last values.
					if (newLiveData.AddState_TRoom != null)
					{
                        data.AddState_TRoom = newLiveData.AddState_TRoom;
					}
					if (newLiveData.AddState_SetpointValueHeating != null)
					{
                        data.AddState_SetpointValueHeating = newLiveData.AddState_SetpointValueHeating;
					}
					if (newLiveData.AddState_SetpointValueCooling != null)
					{
                        data.AddState_SetpointValueCooling = newLiveData.AddState_SetpointValueCooling;
					}
					if (newLiveData.AddState_OnHeatActiveSetpoint != null)
					{
                        data.AddState_OnHeatActiveSetpoint = newLiveData.AddState_OnHeatActiveSetpoint;
					}
					if (newLiveData.AddState_OnCooltActiveSetpoint != null)
					{
                        data.AddState_OnCooltActiveSetpoint = newLiveData.AddState_OnCooltActiveSetpoint;
					}
					if (newLiveData.AddState_TSystem != null)
					{
                        data.AddState_TSystem = newLiveData.AddState_TSystem;
					}
					if (newLiveData.AddState_TExternal != null)
					{
                        data.AddState_TExternal = newLiveData.AddState_TExternal;
					}
					if (newLiveData.AddState_HeatTxActive != null)
					{
                        data.AddState_HeatTxActive = newLiveData.AddState_HeatTxActive;
					}
					if (newLiveData.AddState_CoolTxActive != null)
					{
                        data.AddState_CoolTxActive = newLiveData.AddState_CoolTxActive;
					}
                    // The four heat/cool override flags are copied without a check, so each update
                    // fully decides them. They are separate from the general IsOverrideOn and
                    // IsOverrideOff flags copied at the end of this block.
                    data.IsOverride_CoolOn = newLiveData.IsOverride_CoolOn;
                    data.IsOverride_HeatOn = newLiveData.IsOverride_HeatOn;
                    data.IsOverride_CoolOff = newLiveData.IsOverride_CoolOff;
                    data.IsOverride_HeatOff = newLiveData.IsOverride_HeatOff;
					// The heating and cooling analogue outputs are guarded independently, so one
					// can change while the other keeps its earlier value.
					if (newLiveData.AnalogueOutHeatingValue != null)
					{
                        data.AnalogueOutHeatingValue = newLiveData.AnalogueOutHeatingValue;
					}
					if (newLiveData.AnalogueOutCoolingValue != null)
					{
                        data.AnalogueOutCoolingValue = newLiveData.AnalogueOutCoolingValue;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_TwinOutputFunction && (liveData as LiveSignalInfo_TwinOutputFunction) != null)
				{
					// The twin output branch adds a guarded error state, work hour counter,
					// warning-limit-reached value and working time limit to the common set.
					var data = dsData as LiveSignalInfo_TwinOutputFunction;
					var newLiveData = liveData as LiveSignalInfo_TwinOutputFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// The error state is only replaced by a non-null value, so a null in the
					// update does not clear a stored error.
					if (newLiveData.ErrorState != null)
					{
                        data.ErrorState = newLiveData.ErrorState;
					}
					if (newLiveData.WorkHourCounter != null)
					{
                        data.WorkHourCounter = newLiveData.WorkHourCounter;
					}
					if (newLiveData.WarningLimitReached != null)
					{
                        data.WarningLimitReached = newLiveData.WarningLimitReached;
					}
					if (newLiveData.WorkingTimeLimit != null)
					{
                        data.WorkingTimeLimit = newLiveData.WorkingTimeLimit;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_TwinOutputGroupFunction && (liveData as LiveSignalInfo_TwinOutputGroupFunction) != null)
				{
					// The twin output group branch adds a guarded work hour counter and six
					// guarded output values: connected, available, in service, faulted, to
					// activate and activated. The common set follows.
					var data = dsData as LiveSignalInfo_TwinOutputGroupFunction;
					var newLiveData = liveData as LiveSignalInfo_TwinOutputGroupFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// Each output value is guarded on its own. If an update carries only the
					// activated outputs, the stored connected, available, service and fault values
					// stay as they were.
					if (newLiveData.WorkHourCounter != null)
					{
                        data.WorkHourCounter = newLiveData.WorkHourCounter;
					}
					if (newLiveData.OutputsConnected != null)
					{
                        data.OutputsConnected = newLiveData.OutputsConnected;
					}
					if (newLiveData.OutputsAvailable != null)
					{
                        data.OutputsAvailable = newLiveData.OutputsAvailable;
					}
					if (newLiveData.OutputsService != null)
					{
                        data.OutputsService = newLiveData.OutputsService;
					}
					if (newLiveData.OutputsFault != null)
					{
                        data.OutputsFault = newLiveData.OutputsFault;
					}
					if (newLiveData.OutputsToActivate != null)
					{
                        data.OutputsToActivate = newLiveData.OutputsToActivate;
					}
					if (newLiveData.OutputsActivated != null)
					{
                        data.OutputsActivated = newLiveData.OutputsActivated;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_ZoneAlarmFunction && (liveData as LiveSignalInfo_ZoneAlarmFunction) != null)
				{
					// The zone alarm branch adds guarded arming and disarming timers to the common
					// set.
					var data = dsData as LiveSignalInfo_ZoneAlarmFunction;
					var newLiveData = liveData as LiveSignalInfo_ZoneAlarmFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// Arming and disarming timers are guarded independently, so one timer can be
					// refreshed while the other keeps its last value.
					if (newLiveData.AddState_ArmingTimer != null)
					{
                        data.AddState_ArmingTimer = newLiveData.AddState_ArmingTimer;
					}
					if (newLiveData.AddState_DisarmingTimer != null)
					{
                        data.AddState_DisarmingTimer = newLiveData.AddState_DisarmingTimer;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_ConstantLightFunction && (liveData as LiveSignalInfo_ConstantLightFunction) != null)
				{
					// The constant light branch is one of three that return the stored object. It
					// copies lux setpoint, zone dimmer percentages, master-setup and PIR presence
					// values, the lighting values and the common set.
					var data = dsData as LiveSignalInfo_ConstantLightFunction;
					var newLiveData = liveData as LiveSignalInfo_ConstantLightFunction;
                    // Setting result before the copies is fine, because result and data refer to
                    // the same object. The caller receives it with every assignment below already
                    // applied.
                    result = data;
					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// Lux setpoint, overall and per-zone dimmer percentages, master-setup enabled
					// and PIR presence are all guarded, so each keeps its stored value whenever
					// the update leaves it null.
					if (newLiveData.AddState_LuxSet != null)
					{
                        data.AddState_LuxSet = newLiveData.AddState_LuxSet;
					}
					if (newLiveData.AddState_DimmerPercentage != null)
					{
                        data.AddState_DimmerPercentage = newLiveData.AddState_DimmerPercentage;
					}
					if (newLiveData.AddState_DimmerPercentageZone1 != null)
					{
                        data.AddState_DimmerPercentageZone1 = newLiveData.AddState_DimmerPercentageZone1;
					}
					if (newLiveData.AddState_DimmerPercentageZone2 != null)
					{
                        data.AddState_DimmerPercentageZone2 = newLiveData.AddState_DimmerPercentageZone2;
					}
					if (newLiveData.AddState_SetupMasterEnabled != null)
					{
                        data.AddState_SetupMasterEnabled = newLiveData.AddState_SetupMasterEnabled;
					}
					if (newLiveData.AddState_PirPresence != null)
					{
                        data.AddState_PirPresence = newLiveData.AddState_PirPresence;
					}
					if (newLiveData.AddState_DimmerPercentage != null)
					{
                        data.AddState_DimmerPercentage = newLiveData.AddState_DimmerPercentage;
					}
					// These lighting values are the same guarded ones used by the light branch.
					// Null entries in the update leave the stored lux reading, offset, adjustment,
					// timer and interval name unchanged.
					if (newLiveData.AddState_LuxValue != null)
					{
                        data.AddState_LuxValue = newLiveData.AddState_LuxValue;
					}
					if (newLiveData.AddState_CurrentLuxOffset != null)
					{
                        data.AddState_CurrentLuxOffset = newLiveData.AddState_CurrentLuxOffset;
					}
					if (newLiveData.AddState_Adjustment_Value != null)
					{
                        data.AddState_Adjustment_Value = newLiveData.AddState_Adjustment_Value;
					}
					if (newLiveData.AddState_EnergySaveTimer != null)
					{
                        data.AddState_EnergySaveTimer = newLiveData.AddState_EnergySaveTimer;
					}
					if (newLiveData.AddState_ActiveLuxIntervalSysName != null)
					{
                        data.AddState_ActiveLuxIntervalSysName = newLiveData.AddState_ActiveLuxIntervalSysName;
					}
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_DimmerFunction && (liveData as LiveSignalInfo_DimmerFunction) != null)
				{
					// The dimmer branch also returns the stored object. It copies the guarded
					// lux-related values first, then the three base fields, then the common set.
					var data = dsData as LiveSignalInfo_DimmerFunction;
					var newLiveData = liveData as LiveSignalInfo_DimmerFunction;
					// Because result is set here, a caller updating a dimmer gets the stored
					// object back instead of null.
					result = data;
					// Lux value, current lux offset, adjustment value, energy-save timer and
					// active lux interval name are each guarded separately.
					if (newLiveData.AddState_LuxValue != null)
					{
                        data.AddState_LuxValue = newLiveData.AddState_LuxValue;
					}
					if (newLiveData.AddState_CurrentLuxOffset != null)
					{
                        data.AddState_CurrentLuxOffset = newLiveData.AddState_CurrentLuxOffset;
					}
					if (newLiveData.AddState_Adjustment_Value != null)
					{
                        data.AddState_Adjustment_Value = newLiveData.AddState_Adjustment_Value;
					}
					if (newLiveData.AddState_EnergySaveTimer != null)
					{
                        data.AddState_EnergySaveTimer = newLiveData.AddState_EnergySaveTimer;
					}
					if (newLiveData.AddState_ActiveLuxIntervalSysName != null)
					{
                        data.AddState_ActiveLuxIntervalSysName = newLiveData.AddState_ActiveLuxIntervalSysName;
					}
					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;
					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
				else if (dsData is LiveSignalInfo_DimmerDaliFunction && (liveData as LiveSignalInfo_DimmerDaliFunction) != null)
				{
					// The DimmerDali branch has the largest and most distinct field set:
					// working-mode states, automation states, smart-light states, level and
					// colour, and disable and force values. Every field other than the base three
					// is guarded. It does not touch function state, diagnostic flags, the
					// disable-automation timer or the four flags most other branches copy
					// outright.
					var data = dsData as LiveSignalInfo_DimmerDaliFunction;
					var newLiveData = liveData as LiveSignalInfo_DimmerDaliFunction;

                    // The seven working-mode states (lux active, auto colour, force, disable
                    // automation, virtual off, lux safe, dimmer safe) are each replaced only by a
                    // non-null value, so an update can change any subset of them.
                    if (newLiveData.WorkingModeStateLuxActive != null)
                    {
                        data.WorkingModeStateLuxActive = newLiveData.WorkingModeStateLuxActive;
                    }
                    if (newLiveData.WorkingModeStateAutoColour != null)
                    {
                        data.WorkingModeStateAutoColour = newLiveData.WorkingModeStateAutoColour;
                    }
                    if (newLiveData.WorkingModeStateForceActive != null)
                    {
                        data.WorkingModeStateForceActive = newLiveData.WorkingModeStateForceActive;
                    }
                    if (newLiveData.WorkingModeStateDisableAutomationActive != null)
                    {
                        data.WorkingModeStateDisableAutomationActive = newLiveData.WorkingModeStateDisableAutomationActive;
                    }
                    if (newLiveData.WorkingModeStateVirtualOffActive != null)
                    {
                        data.WorkingModeStateVirtualOffActive = newLiveData.WorkingModeStateVirtualOffActive;
                    }
                    if (newLiveData.WorkingModeStateLuxSafeActive != null)
                    {
                        data.WorkingModeStateLuxSafeActive = newLiveData.WorkingModeStateLuxSafeActive;
                    }
                    if (newLiveData.WorkingModeStateDimmerSafeActive != null)
                    {
                        data.WorkingModeStateDimmerSafeActive = newLiveData.WorkingModeStateDimmerSafeActive;
                    }
                    // The five automation-state values (room presence, night time, day time, RTC
                    // and near presence) are guarded the same way. Any one left null in the update
                    // keeps its previous stored value.
                    if (newLiveData.AutomationStateRoomPresenceStatus != null)
                    {
                        data.AutomationStateRoomPresenceStatus = newLiveData.AutomationStateRoomPresenceStatus;
                    }
                    if (newLiveData.AutomationStateNightTimeStatus != null)
                    {
                        data.AutomationStateNightTimeStatus = newLiveData.AutomationStateNightTimeStatus;
                    }
                    if (newLiveData.AutomationStateDayTimeStatus != null)
                    {
                        data.AutomationStateDayTimeStatus = newLiveData.AutomationStateDayTimeStatus;
                    }
                    if (newLiveData.AutomationStateRtcStatus != null)
                    {
                        data.AutomationStateRtcStatus = newLiveData.AutomationStateRtcStatus;
                    }
                    if (newLiveData.AutomationStateNearPresenceStatus != null)
                    {
                        data.AutomationStateNearPresenceStatus = newLiveData.AutomationStateNearPresenceStatus;
                    }
                    // The smart-light state fields cover output level and colour, room lux and set
                    // lux, two slave levels, and four timeout states. Each is guarded separately,
                    // so a partial update leaves the rest unchanged.
                    if (newLiveData.AddStateSmartLightLevelOutputState != null)
                    {
                        data.AddStateSmartLightLevelOutputState = newLiveData.AddStateSmartLightLevelOutputState;
                    }
                    if (newLiveData.AddStateSmartLightColourOutputState != null)
                    {
                        data.AddStateSmartLightColourOutputState = newLiveData.AddStateSmartLightColourOutputState;
                    }
                    if (newLiveData.AddStateSmartLightRoomLuxState != null)
                    {
                        data.AddStateSmartLightRoomLuxState = newLiveData.AddStateSmartLightRoomLuxState;
                    }
                    if (newLiveData.AddStateSmartLightRoomSetLuxState != null)
                    {
                        data.AddStateSmartLightRoomSetLuxState = newLiveData.AddStateSmartLightRoomSetLuxState;
                    }
                    if (newLiveData.AddStateSmartLightLevelSlave1State != null)
                    {
                        data.AddStateSmartLightLevelSlave1State = newLiveData.AddStateSmartLightLevelSlave1State;
                    }
                    if (newLiveData.AddStateSmartLightLevelSlave2State != null)
                    {
                        data.AddStateSmartLightLevelSlave2State = newLiveData.AddStateSmartLightLevelSlave2State;
                    }
                    if (newLiveData.AddStateSmartLightEnergySaveTimeoutState != null)
                    {
                        data.AddStateSmartLightEnergySaveTimeoutState = newLiveData.AddStateSmartLightEnergySaveTimeoutState;
                    }
                    if (newLiveData.AddStateSmartLightDisableAutomationTimeoutState != null)
                    {
                        data.AddStateSmartLightDisableAutomationTimeoutState = newLiveData.AddStateSmartLightDisableAutomationTimeoutState;
                    }
                    if (newLiveData.AddStateSmartLightManualColourTimeoutState != null)
                    {
                        data.AddStateSmartLightManualColourTimeoutState = newLiveData.AddStateSmartLightManualColourTimeoutState;
                    }
                    if (newLiveData.AddStateSmartLightDimmerModeTimeoutState != null)
                    {
                        data.AddStateSmartLightDimmerModeTimeoutState = newLiveData.AddStateSmartLightDimmerModeTimeoutState;
                    }
                    // Level, colour, disable state and the force high and force low values are
                    // guarded too. None of them can be cleared to null through this method.
                    if (newLiveData.AddState_SmartLightLevel != null)
                    {
                        data.AddState_SmartLightLevel = newLiveData.AddState_SmartLightLevel;
                    }
                    if (newLiveData.AddState_SmartLightColour != null)
                    {
                        data.AddState_SmartLightColour = newLiveData.AddState_SmartLightColour;
                    }
                    if (newLiveData.AddState_DisableState != null)
                    {
                        data.AddState_DisableState = newLiveData.AddState_DisableState;
                    }
                    if (newLiveData.AddState_ForceHigh != null)
                    {
                        data.AddState_ForceHigh = newLiveData.AddState_ForceHigh;
                    }
                    if (newLiveData.AddState_ForceLow != null)
                    {
                        data.AddState_ForceLow = newLiveData.AddState_ForceLow;
                    }
                    // In this branch the three base fields are copied last, after all the guarded
                    // states. They still follow the same rule as everywhere else: overwritten
                    // unconditionally, even with null.
                    data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;
					// Result is set to the stored object only at the end of this branch, after
					// every copy. The caller receives the fully merged object.
					result = data;
				}
				else if (dsData is LiveSignalInfo_SystemFunction && (liveData as LiveSignalInfo_SystemFunction) != null)
				{
					// The system function branch is the last test in the chain. It copies the
					// common set only: the three base fields, guarded function state, diagnostic
					// flags and disable-automation timer, then the four flags.
					var data = dsData as LiveSignalInfo_SystemFunction;
					var newLiveData = liveData as LiveSignalInfo_SystemFunction;

					data.LiveUpdateTime = newLiveData.LiveUpdateTime;
					data.LiveObjectState = newLiveData.LiveObjectState;
					data.LiveObjectLocation = newLiveData.LiveObjectLocation;

					// As in the other branches, a null function state in the update leaves the
					// stored one in place.
					if (newLiveData.AddState_FunctionState != null)
					{
                        data.AddState_FunctionState = newLiveData.AddState_FunctionState;

					}
					if (newLiveData.AddState_DiganosticFlags != null)
					{
                        data.AddState_DiganosticFlags = newLiveData.AddState_DiganosticFlags;
					}
					if (newLiveData.AddState_DisableAutomationTimer != null)
					{
                        data.AddState_DisableAutomationTimer = newLiveData.AddState_DisableAutomationTimer;
					}
                    // The four flags are overwritten outright here as well, so the stored system
                    // object always reflects the latest update's automation, override and PIR
                    // values.
                    data.IsAutomationDisabled = newLiveData.IsAutomationDisabled;
                    data.IsOverrideOn = newLiveData.IsOverrideOn;
                    data.IsOverrideOff = newLiveData.IsOverrideOff;
                    data.IsPirActive = newLiveData.IsPirActive;
                }
			}
			else
			{
				// Since there was nothing to merge into, the update object itself is returned, not
				// a copy. If the caller stores it, later updates will be merged into this same
				// instance.
				result = liveData;
			}

			// The caller can receive three kinds of result. It gets the original update when
			// nothing was stored, the stored object itself after a ConstantLight, Dimmer or
			// DimmerDali merge, and null in every other case, whether or not fields were copied.
			return result;
		}
	}
}
