/*
 * Defines the event that carries live data options and the option types it can hold.
 * LiveDataOptionBaseEvent wraps a list of ILiveDataOptionBase items. LiveDataOptionBase is their
 * common root, with subclasses for updated-parameter notices, on/off status, legacy function
 * readings and legacy module readings.
 */
using System.Collections.Generic;
using System.Linq;
using FENTATIA.IO.LiveSignals;
using FENTATIA.IO.LiveSignals.LiveSignalInfoObject;

namespace FENTATIA.Model.Parameters.v2.Events
{
    public class LiveDataOptionBaseEvent : FENTATIA.Events.BaseEventModel
    {
        /// <summary>
        /// This field is public, static and not readonly, so assigning it changes the name passed
        /// to the base constructor by every event built afterwards.
        /// </summary>
        public static string Name = "UWP.Model.Parameters.v2.Events.LiveDataOptionBaseEvent";

        public LiveDataOptionBaseEvent(List<ILiveDataOptionBase> liveDataOptionBases)
            : base(Name)
        {
            // The caller's list is stored as it is, without a copy, so later changes to it show
            // through this property. A null list is not rejected.
            this.LiveDataOptionBases = liveDataOptionBases;
        }

        public List<ILiveDataOptionBase> LiveDataOptionBases { get; }
    }

    /// <summary>
    /// Has no members of its own and only gives the option types a common class implementing
    /// ILiveDataOptionBase.
    /// </summary>
    public class LiveDataOptionBase : ILiveDataOptionBase
    {

    }

    public class LiveDataOptionUpdatedParameters : LiveDataOptionBase
    {
        public LiveDataOptionUpdatedParameters()
        {
            // Creating the list here means Add never meets a null list.
            this.UpdatedParametersId = new List<int>();
        }

        public IList<int> UpdatedParametersId { get; private set; }

        /// <summary>
        /// Skips ids already present, keeping first-insertion order: Add(5), Add(7), Add(5) leaves
        /// [5, 7]. The Any check scans the whole list, so each call is linear in its length. Code
        /// that adds to UpdatedParametersId directly bypasses this check.
        /// </summary>
        public void Add(int updatedParameterId)
        { 
            if (this.UpdatedParametersId.Any(x => x == updatedParameterId))
            {
                return;
            }

            this.UpdatedParametersId.Add(updatedParameterId);
        }
    }

    public class LiveDataOptionNotifyStatus : LiveDataOptionBase
    {
        public LiveDataOptionNotifyStatus(LiveDataStatus status)
        {
            this.Status = status;
        }

        /// <summary>
        /// Disabled comes first, so it is the enum's default value.
        /// </summary>
        public enum LiveDataStatus
        {
            Disabled,
            Enabled,
        }

        /// <summary>
        /// True only for Enabled, so any other value reads as not enabled.
        /// </summary>
        public bool IsLiveDataEnabled
        {
            get
            {
                return this.Status == LiveDataStatus.Enabled;
            }
        }

        /// <summary>
        /// Only the constructor assigns this, so the status is fixed once the object is built.
        /// </summary>
        public LiveDataStatus Status { get; private set; }
    }

    /// <summary>
    /// Base for all legacy function readings. Its setters are internal, so only this assembly fills
    /// them.
    /// </summary>
    public class LiveDataOptionLegacyFunction : LiveDataOptionBase
    {
        public bool IsInvalidState { get; internal set; }
        /// <summary>
        /// Reads as DateTime.MinValue until assigned.
        /// </summary>
        public System.DateTime LiveUpdateTime { get; internal set; }
        public double LiveObjectState { get; internal set; }
        public ObjectTypes LiveObjectType { get; internal set; }
        public int? LiveObjectUid { get; internal set; }
        public double? FunctionState { get; internal set; }
        public int? DiganosticFlags { get; internal set; }
        public string LastUpdateTimestamp { get; internal set; }
        public string LastChangeTimestamp { get; internal set; }
        /// <summary>
        /// Null until assigned. It maps int keys to string values.
        /// </summary>
        public Dictionary<int, string> AvailableParametersUid { get; internal set; }

        public bool IsDaliLampFailure { get; internal set; }
        public bool IsDaliNetworkShorted { get; internal set; }
        public bool StatusOfBallastDali { get; internal set; }
        public bool IsDaliBallastNoAnswer { get; internal set; }
        public bool IsBallastDaliFirstType { get; internal set; }
    }

    /// <summary>
    /// Unlike the function readings, every member here has a public setter.
    /// </summary>
    public class LiveDataOptionLegacyModule : LiveDataOptionBase
    {
        /// <summary>
        /// This is a public field, not a property, unlike the other members.
        /// </summary>
        public string QualityIndexAdvanced;
        public bool IsInvalidState { get; set; }
        public System.DateTime LiveUpdateTime { get; set; }
        public double LiveObjectState { get; set; }
        public ObjectTypes LiveObjectType { get; set; }
        public int? LiveObjectUid { get; set; }
        public double QualityIndex { get; set; }

        public bool IsModulePresent { get; set; }
        public bool IsPeakOverSupply { get; set; }
        public bool IsSensorDirty { get; set; }
        public bool IsBatteryNotPresent { get; set; }
        public bool IsBatteryLow { get; set; }
        public bool IsConfigured { get; set; }
        public bool IsOverloadWarning { get; set; }
        public bool IsOvervoltage { get; set; }
        public bool IsOverTemperature { get; set; }
        public bool IsHardwareError { get; set; }
        public bool IsShortCircuit { get; set; }
        public bool IsOverPeak { get; set; }
        public bool IsLoadNotPresent { get; set; }
        public bool OthersUnknownErrors { get; set; }
        public bool HasErrors { get; set; }
        public bool IsOverloadProtection { get; set; }
        public bool IsWrongConnection { get; set; }

        /// <summary>
        /// These DALI flags repeat those on LiveDataOptionLegacyFunction instead of sharing a base
        /// class, and this set has no IsBallastDaliFirstType.
        /// </summary>
        public bool IsDaliLampFailure { get; set; }
        public bool IsDaliNetworkShorted { get; set; }
        public bool StatusOfBallastDali { get; set; }
        public bool IsDaliBallastNoAnswer { get; set; }
        public bool IsWireless { get; set; }
        public double WirelessBatteryLevel { get; set; }
        public double WirelessLQI { get; set; }
        public double WirelessSubmasterLQI { get; set; }
        public double WirelessTxErrorIndex { get; set; }
        public int WirelessBatteryStatus { get; set; }
        public bool WirelessLoadNotPresent { get; set; }
        public bool WirelessBatteryLow { get; set; }

        public bool DisplayDisconnected { get; set; }
        public bool DisplayNotCorrect { get; set; }
        public bool ModuleStartUp { get; set; }
        public bool PowVoltageDrop { get; set; }
        public bool DVoltageDrop { get; set; }
        public bool BaseHolderFault { get; set; }
        public bool LocalButtonFault { get; set; }
        public bool CalibrationError { get; set; }
        public bool SensorError { get; set; }
        public bool CrossTalk { get; set; }
    }
}
