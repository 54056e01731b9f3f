namespace FENTATIA.ObjectModel.TypeModels
{
    /// <summary>
    /// Firmware type family a device reports in its revision data; the car-park bus modules report
    /// MODULE (the same family the car-park display module reports).
    /// </summary>
    public enum DeviceFamilies : byte
    {
        MODULE = 42
    }
}
