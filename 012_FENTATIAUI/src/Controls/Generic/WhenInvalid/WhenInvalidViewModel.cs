/*
 * Supplies the choices and the selected key for how an invalid value is handled, with localized
 * labels. The constructor offers keys 0 to 6; switching DigitalMode on narrows the offer to key 6
 * plus keys 7 and 8 labelled "0" and "1", and switching it off restores keys 0 to 6. Each switch
 * first moves WhenInvalid onto a key the new list contains, then replaces the whole dictionary.
 */
using System;
using System.Collections.Generic;
using static FENTATIA.Localization.Keys.Signal.Properties;

namespace FENTATIA.UI.Controls.Generic.WhenInvalid;

/// <summary>
///     Viewmodel for WhenInvalidUc.
/// </summary>
public class WhenInvalidViewModel : BaseViewModel
{
    private bool _digitalMode;
    private int _whenInvalid;
    /// <summary>
    /// Replaced as a whole rather than edited, so the setter's reference comparison sees a new
    /// object and raises a change each time the mode switches.
    /// </summary>
    private Dictionary<int, string> _whenInvalidList;
    private string _tooltipWhenInvalid;
    public WhenInvalidViewModel()
    {
        // DigitalMode starts false, so setting it to false later does not rebuild this list; the
        // constructor must fill it.
        WhenInvalidList = new Dictionary<int, string>();
        WhenInvalidList.Add(0, IfInvalid.S00_Default.Localize());
        WhenInvalidList.Add(1, IfInvalid.S01_MinMax.Localize());
        WhenInvalidList.Add(2, IfInvalid.S02_Min.Localize());
        WhenInvalidList.Add(3, IfInvalid.S03_Max.Localize());
        WhenInvalidList.Add(4, IfInvalid.S04_LastValid.Localize());
        WhenInvalidList.Add(5, IfInvalid.S05_Zero.Localize());
        WhenInvalidList.Add(6, IfInvalid.S06_Null.Localize());
        TooltipWhenInvalid = IfInvalid.Tooltip.Localize();
    }
    public int WhenInvalid
    {
        get => _whenInvalid;

        set
        {
            // Any integer is accepted here; only the DigitalMode setter keeps the value within the
            // keys on offer.
            if (_whenInvalid == value) return;

            _whenInvalid = value;
            OnPropertyChanged(nameof(WhenInvalid));
        }
    }
    public Dictionary<int, string> WhenInvalidList
    {
        get => _whenInvalidList;

        set
        {
            if (Equals(_whenInvalidList, value)) return;

            _whenInvalidList = value;
            OnPropertyChanged(nameof(WhenInvalidList));
        }
    }
    public string TooltipWhenInvalid
    {
        get => _tooltipWhenInvalid;

        set
        {
            if (string.Equals(_tooltipWhenInvalid, value, StringComparison.Ordinal)) return;

            _tooltipWhenInvalid = value;
            OnPropertyChanged(nameof(TooltipWhenInvalid));
        }
    }
    public bool DigitalMode
    {
        get => _digitalMode;
        set
        {
            if (_digitalMode != value)
            {
                _digitalMode = value;
                OnPropertyChanged(nameof(DigitalMode));

                // Leaving digital mode restores the full list of keys 0 to 6; the digit keys 7 and 8
                // fall back to the default key 0.
                if (!value)
                {
                    var fullwheninvalid = new Dictionary<int, string>
                    {
                        { 0, IfInvalid.S00_Default.Localize() },
                        { 1, IfInvalid.S01_MinMax.Localize() },
                        { 2, IfInvalid.S02_Min.Localize() },
                        { 3, IfInvalid.S03_Max.Localize() },
                        { 4, IfInvalid.S04_LastValid.Localize() },
                        { 5, IfInvalid.S05_Zero.Localize() },
                        { 6, IfInvalid.S06_Null.Localize() },
                    };
                    if (WhenInvalid is 7 or 8) WhenInvalid = 0;
                    WhenInvalidList = fullwheninvalid;
                    return;
                }

                var listwheninvalid = new Dictionary<int, string>
                {
                    { 6, IfInvalid.S06_Null.Localize() },
                    { 7, "0" },
                    { 8, "1" },
                };
                // For example, a selection of 4 becomes 6, while 7 stays 7.
                if (WhenInvalid is not 6 and not 7 and not 8) WhenInvalid = 6;
                // Assigned after WhenInvalid is corrected, so the selected key is already in the
                // new list when the list change is announced.
                WhenInvalidList = listwheninvalid;
            }
        }
    }
}
