namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Firmware type sub-family of the car-park bay sensors within the MODULE family
    /// (FENTATIA.ObjectModel.TypeModels.DeviceFamilies); the car-park display module is 16.
    /// </summary>
    public enum BackendProductTypeModuleEnum : byte
    {
        PN_SBPSUS_L = 17,
        PN_SBPSUS_L15 = 18,
        PN_SBPSUS_L30 = 19,
        PN_SBPSUS_L45 = 20
    }
}
