namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// State of a driver in the driver editor. The driver database keeps the integer value
/// (EWdriverlist.driverstatus): the driver list shows the drivers whose state is ReadyToUse or
/// one of the ComissioningEnable states.
/// </summary>
public enum StatusCodeEnum
{
    // Driver records of the database
    ReadyToUse,
    ComissioningEnable,
    ComissioningEnableWithWarnings,
    // The names the module update window gives the three release levels of a driver record.
    OFFICIAL = ReadyToUse,
    RELEASE = ComissioningEnable,
    TEST = ComissioningEnableWithWarnings,

    // Editing and building a driver
    New,
    Created,
    Imported,
    Loaded,
    Locked,
    Updated,
    Archived,
    WorkingVersion,
    Wip,
    DriverDirty,
    Building,
    Built,
    AutoBuilt,
    BuildFailed,
    DriverBuilt,
    DriverError,
    Compiled,
    Activated,
    Active,
    DriverActive,
    Used,
    ExceptionLoaded,

    // On the controller
    Multicast,
    OnLine,
    OnLine_Error,

    // Result of an import
    SUCCESS,
    INVALID_FRAME_FORMAT
}
