/*
 * Maps a window-sensor option bit mask to a list of selected flag values and back, using the same
 * scheme as the push-button picker but with five flags. FlagSelected drives UpdateSelected, which
 * fills Selected with the set bits known to FlagList. Writing Selected recomputes the mask, and
 * the _doNotUpdateSelected flag prevents rebuilding the list during that write.
 */
using System.Collections.Generic;

namespace FENTATIA.UI.Controls.Generic.WirelessOptionFlags;

public class UcWirelessWindowSensorOptionFlagsViewModel: BaseViewModel
{
    public UcWirelessWindowSensorOptionFlagsViewModel()
    {
        FlagList = new Dictionary<int, string>();
        // Flags are the single bits 1, 2, 4, 8 and 16, so the largest mask this list can express
        // is 31; labels here are literal strings.
        FlagList.Add(1, "Disable led feedback on alarm release");
        FlagList.Add(2, "Disable led feedback on alarm release when orphan");
        FlagList.Add(4, "Disable listen for confiuration on alarm release");
        FlagList.Add(8, "Disable send heartbeat message on alarm release");
        FlagList.Add(16, "Disable send orphan message on alarm release");
        // No-op, because the field already holds 0; Selected remains null until a non-zero mask is
        // set.
        FlagSelected = 0;
    }

    #region FlagList Property

    private Dictionary<int, string> flagList;

    public Dictionary<int, string> FlagList
    {
        get
        {
            return this.flagList;
        }
        set
        {
            if (Equals(this.flagList, value))
            {
                return;
            }

            this.flagList = value;
            OnPropertyChanged("FlagList");
        }
    }

    #endregion FlagList Property

    #region _Selected Property

    private IList<object> _Selected;

    private IList<object> _Selected_
    {
        get
        {
            return this._Selected;
        }
        set
        {
            if (Equals(this._Selected, value))
            {
                return;
            }

            this._Selected = value;
            OnPropertyChanged("Selected");
            OnPropertyChanged("_Selected");
        }
    }
    public IList<object> Selected
    {
        get
        {
            return _Selected_;
        }
        set
        {
            // Uses reference inequality, so assigning the list UpdateSelected just built always
            // passes this test.
            if (_Selected_ != value)
            {
                _Selected_ = value;
                OnPropertyChanged("Selected");
                int flag = 0;
                if (_Selected_ != null)
                {
                    foreach (var item in _Selected_)
                    {
                        // Items must be boxed ints or the cast throws; [2, 16] gives 18, and null
                        // gives 0.
                        flag |= (int)item;
                    }
                }

                // Suppresses UpdateSelected while FlagSelected is fed from this list, so the list
                // just stored is kept.
                _doNotUpdateSelected = true;
                FlagSelected = flag;
                _doNotUpdateSelected = false;
            }
        }
    }

    #endregion _Selected Property

    #region _FlagSelected Property

    private int _FlagSelected;

    private int _FlagSelected_
    {
        get
        {
            return this._FlagSelected;
        }
        set
        {
            if (this._FlagSelected == value)
            {
                return;
            }

            this._FlagSelected = value;
            OnPropertyChanged("FlagSelected");
            OnPropertyChanged("_FlagSelected");
        }
    }

    public int FlagSelected
    {
        get
        {
            return _FlagSelected_;
        }
        set
        {
            if (_FlagSelected != value)
            {
                _FlagSelected_ = value;
                OnPropertyChanged("FlagSelected");
                UpdateSelected();
            }
        }
    }
    #endregion FlagSelected Property

    private bool _doNotUpdateSelected = false;
    private void UpdateSelected()
    {
        if (_doNotUpdateSelected)
        {
            return;
        }

        IList<object> li = new List<object>();
        int i = 0;
        // Scans every int bit, including bit 31, which is negative as int.MinValue but still
        // non-zero when masked.
        for (i = 0; i < 32; i++)
        {
            int t = (1 << i);
            if ((_FlagSelected & t) != 0)
            {
                // Only bits listed in FlagList survive. A mask of 32 + 2 yields [2], and the
                // write-back leaves FlagSelected at 2.
                if (FlagList.ContainsKey(t))
                {
                    li.Add(t);
                }
            }
        }
        Selected = li;
    }
}
