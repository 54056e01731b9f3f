/*
 * Keeps a snapshot of a connected controller's status as plain properties covering clock, SD card
 * and USB storage, serial and network links, identity, and the last protection result. The
 * constructor passes the fixed text in Name to the base class and then calls Reset, so a new model
 * and a reset one start from identical values. GetCopy duplicates the current values for
 * publishing. No call order is needed beyond that.
 */
using System;

namespace FENTATIA.IO.Events
{
    /// <summary>
    /// What the communication manager has learnt of the connected controller: clock, storage,
    /// modem, internet, network info and the outcome of the last protection command.
    /// </summary>
    public class ControllerStatusInfoEventModel : ManagerEventModel
    {
        /// <summary>
        /// NotPresent is the first member and therefore the zero value, which Reset gives to both
        /// Eth0State and Ppp0State.
        /// </summary>
        public enum InternetConnectionStates
        {
            NotPresent,
            PresentAndWorking,
            PresentButWrongDns
        }

        /// <summary>
        /// Reset sets CommandOk even though no command has run, so only ProtectionExecuted tells a
        /// real result apart from the reset value.
        /// </summary>
        public enum ProtectionExecute
        {
            CommandOk,
            WrongPassword,
            ProtectedWithPassword,
            SuperSecurityModeActive
        }

        /// <summary>
        /// NoAction is the zero value and the one Reset uses.
        /// </summary>
        public enum ProtectionAction
        {
            NoAction,
            ChangeProtectionFlags,
            EnableChanges,
            DisableChanges,
            ChangePassword,
            RemoveAll,
            FactoryRemoveAll
        }

        /// <summary>
        /// The constructor below passes this to the base constructor. Being a static field, it
        /// gives every instance whatever value it holds at construction time.
        /// </summary>
        public static string Name = "UWP.IO.Events.ControllerStatusInfoEventModel";

        public ControllerStatusInfoEventModel() : base(Name)
        {
            // Without this call the string properties would start as null rather than empty.
            // CtrlDateTime would start at default(DateTime), which equals DateTime.MinValue
            // anyway.
            Reset();
        }

        public string ControllerName { get; set; }
        public string ToolIpPort { get; set; }
        public bool IsControllerBusy { get; set; }
        public bool IsDownloadingCfg { get; set; }
        public bool IsTestMail { get; set; }
        public bool IsTestSms { get; set; }
        public DateTime CtrlDateTime { get; set; }
        public string CtrlOlsonTimeZone { get; set; }

        public bool IsSDcardPresent { get; set; }
        /// <summary>
        /// Total, available and used space are kept as three separate values, and nothing here
        /// checks that used plus available equals total.
        /// </summary>
        public ulong MicroSdTotalSpace { get; set; }
        public ulong MicroSdAvailableSpace { get; set; }
        public ulong MicroSdUsedSpace { get; set; }
        public bool IsUsbPenPresent { get; set; }
        public ulong UsbTotalSpace { get; set; }
        public ulong UsbAvailableSpace { get; set; }
        public ulong UsbUsedSpace { get; set; }

        public bool IsRs485TerminationState { get; set; }
        public bool ModemActive { get; set; }
        public bool LTEConnectivity { get; set; }
        public int SignalStrenght4 { get; set; }
        public InternetConnectionStates Eth0State { get; set; }
        public InternetConnectionStates Ppp0State { get; set; }

        public string SystemImageRevision { get; set; }
        public string ControllerIpV4Address { get; set; }
        public string ModemIpV4Address { get; set; }
        public string ControllerMacAddress { get; set; }
        public bool RequiresModuleSearch { get; set; }
        public int ProtectionFlag { get; set; }
        public string InfoXml { get; set; }
        public string Guid { get; set; }
        public int DisasterRecoveryRunningOperation { get; set; }
        public string ActualConfiguration { get; set; }

        public bool ProtectionExecuted { get; set; }
        public ProtectionExecute ProtectionExecuteResult { get; set; }
        public ProtectionAction ProtectionActionResult { get; set; }

        /// <summary>
        /// A copy to publish, so that subscribers never hold the model that later messages change.
        /// </summary>
        public ControllerStatusInfoEventModel GetCopy()
        {
            // MemberwiseClone copies each field by value. Every property declared here is a
            // string, a value type or an enum, so changing the copy's properties leaves the
            // original untouched. Fields inherited from ManagerEventModel are copied in the same
            // shallow way.
            return (ControllerStatusInfoEventModel)MemberwiseClone();
        }

        /// <summary>
        /// Forgets all that was learnt of the controller, as after a disconnection.
        /// </summary>
        public void Reset()
        {
            ControllerName = string.Empty;
            ToolIpPort = string.Empty;
            IsControllerBusy = false;
            IsDownloadingCfg = false;
            IsTestMail = false;
            IsTestSms = false;
            // DateTime.MinValue is also default(DateTime), so an unset time and a reset time
            // compare equal.
            CtrlDateTime = DateTime.MinValue;
            CtrlOlsonTimeZone = string.Empty;
            IsSDcardPresent = false;
            // The chained assignment gives all three properties the value 0.
            MicroSdTotalSpace = MicroSdAvailableSpace = MicroSdUsedSpace = 0;
            IsUsbPenPresent = false;
            UsbTotalSpace = UsbAvailableSpace = UsbUsedSpace = 0;
            IsRs485TerminationState = false;
            ModemActive = false;
            LTEConnectivity = false;
            SignalStrenght4 = 0;
            Eth0State = Ppp0State = InternetConnectionStates.NotPresent;
            SystemImageRevision = ControllerIpV4Address = ModemIpV4Address = ControllerMacAddress = string.Empty;
            RequiresModuleSearch = false;
            ProtectionFlag = 0;
            InfoXml = Guid = ActualConfiguration = string.Empty;
            DisasterRecoveryRunningOperation = 0;
            ProtectionExecuted = false;
            ProtectionExecuteResult = ProtectionExecute.CommandOk;
            ProtectionActionResult = ProtectionAction.NoAction;
        }
    }
}
