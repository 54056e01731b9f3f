#region Using Directives

#endregion //Using Directives

namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    /// <summary>
    /// The values are not contiguous; 10 and 11 follow 0 and 1, so keep them exact.
    /// </summary>
    public enum AvailableFilter
    {
        Measure1 = 0,
        Measure2 = 1,
        Measure3 = 10,
        Measure4 = 11
    }
}
