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
        Measure4 = 11,
        // The names the counter and lane module option editors give the four filters.
        Filter1 = Measure1, Filter2 = Measure2, Filter3 = Measure3, Filter4 = Measure4,
        Mode1Filter = Measure1, Mode2Filter = Measure2, Mode3Filter = Measure3, Mode4Filter = Measure4,
        // The names the diagnostic manager uses: no filter, then the median, low and high filters.
        None = Measure1,
        Median = Measure2,
        Low = Measure3,
        High = Measure4
    }
}
