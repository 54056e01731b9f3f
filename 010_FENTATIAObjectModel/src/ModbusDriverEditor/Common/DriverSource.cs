namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

/// <summary>
/// Values follow declaration order, so IXRITOR is 0; appending keeps existing numbers stable.
/// </summary>
public enum DriverSource
{
    IXRITOR,
    UCS,
    SD2DUG24,
    DRIVER_SOURCE_ALD,
    // Source name the compile step checks meters against (Compile.MakeJob).
    Data,
    // Drivers read from the database XML and from CSV files (the module helpers treat their groups apart).
    Db,
    CSV
}
