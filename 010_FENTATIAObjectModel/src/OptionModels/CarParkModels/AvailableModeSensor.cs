#region Using Directives


#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    /// <summary>
    /// Zero means AboveCar, which is the default for an unset value.
    /// </summary>
    public enum AvailableModeSensor
    {
        AboveCar = 0,
        Lane = 1,
        // The names the lane module option editor gives them.
        AboveCarMode = AboveCar, LaneMode = Lane,
        // The names the diagnostic manager uses.
        AboveVehicle = AboveCar,
        Car = AboveCar
    }
}
