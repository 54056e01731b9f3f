/*
 * Numeric codes for configurator commands and notifications, plus small enums for live signal
 * categories, live servers and Dupline live input and output modes. Requests take positive values
 * grouped by hundreds per region, notifications take negative values from -100 down, and a few
 * special codes sit between -2 and 0. Several companion enums are bit masks whose all value is
 * 0xffff.
 */
namespace FENTATIA.IO.RemoteCommands.BaseCommand
{

    public enum ConfiguratorCommands
    {
        /// <summary>
        /// Notifications count downward from -100 to -120, which keeps them apart from the positive
        /// request codes.
        /// </summary>
        Notify_DownloadPercentage = -100,
        Notify_ConfigurationState = -101,
        Notify_DuplineLiveSignals = -103,
        Notify_FunctionLiveSignals = -104,
        Notify_SearchModules = -105,
        Notify_LogMessage = -106,
        Notify_MassStorageAction = -107,
        Notify_ControllerUpgrade = -108,
        Notify_ControllerBusy = -109,
        Notify_Rs485TerminationState = -110,
        Notify_SearchSubnets = -111,
        Notify_ExecutionPercentage = -112,
        Notify_ReportUpload = -113,
        Notify_ModemState = -114,
        Notify_InternetState = -115,
        Notify_ReportLogs = -116,
        Notify_ExecuteDaliAction = -117,
        Notify_ExecuteDaliActionSetup = -118,
        Notify_ExecuteDaliActionAdvanced = -119,
        Notify_GenericInfo = -120,

        /// <summary>
        /// These three codes sit between the notification block and the first region at 100.
        /// </summary>
        UnknownCommand = -2,
        AllCommands = -1,
        IsSomeoneThere = 0,

        #region Configuration

        /// <summary>
        /// Each region begins at a multiple of 100, so a code divided by 100 gives its group, e.g.
        /// Controller_SetIpAddress 207 / 100 = 2, the Controller region; the email, sms and carpark
        /// regions share 1200 to 1202.
        /// </summary>
        Configuration_Activate = 100,
        Configuration_Delete = 101,
        Configuration_Download = 102,
        Configuration_GetAvailable = 103,
        Configuration_GetState = 104,
        Configuration_Reload = 105,
        Configuration_Upload = 106,
        Configuration_OrphanizeModules = 107,
        Configuration_GetModuleDetails = 108,
        #endregion

        #region Controller

        Controller_GetInfo = 200,
        Controller_HardwareReset = 201,
        Controller_SearchModules = 202,
        Controller_AbortTaskExecution = 203,
        Controller_SetDhcpSettings = 204,
        Controller_SetDnsSettings = 205,
        Controller_SetGateway = 206,
        Controller_SetIpAddress = 207,
        Controller_SetName = 208,
        Controller_SetSubnetMask = 209,
        Controller_SetNtpSettings = 210,
        Controller_SoftwareReset = 211,
        Controller_GetHour = 212,
        Controller_SetHour = 213,
        Controller_Upgrade = 214,
        Controller_SystemUpgrade = 215,
        Controller_TestCortexPort = 216,
        Controller_SetDdnsSettings = 217,
        /// <summary>
        /// Get all controller's responses. Called during initialization or reconnect.
        /// </summary>
        Controller_GetRuntimeInfo = 218,
        Controller_FreeSubnetMemory = 220,
        Controller_ImageUpgarde = 221,
        Controller_ChangeProtection = 222,
        #endregion

        #region RawBusAccess

        RawBusAccess_SendModbus = 300,
        RawBusAccess_SendSmartDupline = 301,

        #endregion

        #region LiveFunctions

        LiveFunctions_AddAll = 400,
        LiveFunctions_Add = 401,
        LiveFunctions_GetList = 402,
        LiveFunctions_Remove = 403,
        LiveFunctions_RemoveAll = 404,
        LiveFunctions_ExecuteAction = 405,
        #endregion

        #region Logging

        Logging_IsRunning = 500,
        Logging_SetLevel = 501,
        Logging_Start = 502,
        Logging_Stop = 503,
        #endregion

        #region Params

        Param_GetValue = 600,
        Param_SetValue = 601,

        #endregion

        #region Service

        Service_IsRunning = 700,
        Service_Start = 701,
        Service_Stop = 702,

        #endregion

        #region Report

        Report_ExecuteAction = 800,

        #endregion

        #region Protection

        Protection_ExecuteAction = 900,

        #endregion

        #region User Settings

        User_ChangeSettings = 1000,

        #endregion

        #region Dali setup

        Dali_ExecuteActionSetup = 1100,
        Dali_ExecuteActionBallast = 1101,
        Dali_DisposeSetupInterface = 1102,
        Dali_DisposeBallastInterface = 1103,
        Dali_ExecuteActionSetupAdvanced = 1104,
        Dali8_Command = 1106,
        Dali8_Notify = 1107,
        #endregion

        #region Send email test
        Mail_SendingTest = 1200,
        #endregion

        #region Send sms 
        Sms_SendingTest = 1201,
        #endregion

        #region Carpark status
        Set_CarparkOutdoorStatus = 1202,
        #endregion

        #region Database
        Database_Reset = 1400,
        Database_GetTimeRange = 1401,
        #endregion //Database
    }

    /// <summary>
    /// One bit per live signal category, so categories combine with bitwise OR, e.g.
    /// LiveTypeControllers | LiveTypeFunctions = 0x0009; LiveTypeAll 0xffff sets all eight defined
    /// bits and the eight higher unassigned ones.
    /// </summary>
    public enum LiveSignalsCategory
    {
        LiveTypeControllers = 0x0001,
        LiveTypeSubnets = 0x0002,
        LiveTypeModules = 0x0004,
        LiveTypeFunctions = 0x0008,
        LiveTypeDuplineInputs = 0x0010,
        LiveTypeOtherInputs = 0x0020,
        LiveTypeDuplineOutputs = 0x0040,
        LiveTypeOtherOutputs = 0x0080,
        LiveTypeAll = 0xffff,
    }

    /// <summary>
    /// Bit values for live servers; LiveServerAll 0xffff includes both server bits and
    /// LiveServerNone 0 clears them.
    /// </summary>
    public enum LiveServerCategories
    {
        LiveSignalsServer = 0x0001,
        LiveWebServer = 0x0002,
        LiveServerAll = 0xffff,
        LiveServerNone = 0x0000,        
    }

    public enum LiveFunctionsManagement
    {
        ActivateLiveSignalsForever = -1,
    }

    /// <summary>
    /// Input modes are numbered 0 to 2, with None as the enum's default zero value.
    /// </summary>
    public enum DuplineLiveInputState
    {
        DuplineLiveInput_None = 0,
        DuplineLiveInput_OnIOChange = 1,
        DuplineLiveInput_Realtime = 2,
    }

    /// <summary>
    /// Output modes are laid out as two bits, so DuplineLiveOutput_Both 3 equals SmartDuplineOnly 1
    /// | IO_Only 2, and None 0 is the enum's default.
    /// </summary>
    public enum DuplineLiveOutputState
    {
        DuplineLiveOutput_None = 0,
        DuplineLiveOutput_SmartDuplineOnly = 1,
        DuplineLiveOutput_IO_Only = 2,
        DuplineLiveOutput_Both = 3,
    }
}
