/*
 * Converts between a bit mask of push-button options and a list of the selected flag values.
 * Setting FlagSelected runs UpdateSelected, which builds Selected from the set bits that have a
 * FlagList entry. Setting Selected ORs its items into FlagSelected. During that write,
 * _doNotUpdateSelected blocks the rebuild that would otherwise replace the list just assigned.
 */
using System.Collections.Generic;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls.Generic.WirelessOptionFlags;

public class UcWirelessPushButtonOptionFlagsViewModel: BaseViewModel
{
    public UcWirelessPushButtonOptionFlagsViewModel()
    {
        // Keys are single bits from 1 to 32, so any combination ORs into a distinct mask; labels
        // are read from the Localization keys.
        FlagList = new Dictionary<int, string>();
        FlagList.Add(1, (string)Keys.PanelComboBox.DisableLedFeedackOnKeyRelease);
        FlagList.Add(2, (string)Keys.PanelComboBox.DisableLedFeedbackOnKeyReleaseWhenOrphan);
        FlagList.Add(4, (string)Keys.PanelComboBox.DisableListenForConfigurationOnKeyRelease);
        FlagList.Add(8, (string)Keys.PanelComboBox.DisableSendHeartbeatMessageOnKeyRelease);
        FlagList.Add(16, (string)Keys.PanelComboBox.DisableSendOrphanMessageOnKeyRelease);
        FlagList.Add(32, (string)Keys.PanelComboBox.DisableLedOnKeyPressing);
        // The field already starts at 0, so this changes nothing and Selected stays null until a
        // non-zero mask arrives.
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
            // Reference comparison: any new list instance, even one with equal contents,
            // recomputes the mask.
            if (_Selected_ != value)
            {
                _Selected_ = value;
                OnPropertyChanged("Selected");
                int flag = 0;
                if (_Selected_ != null)
                {
                    foreach (var item in _Selected_)
                    {
                        // Each item must be a boxed int, as UpdateSelected supplies; any other
                        // type throws InvalidCastException. Items 1 and 4 give 5, and a null list
                        // gives 0.
                        flag |= (int)item;
                    }
                }

                // Stops FlagSelected from rebuilding Selected while the mask is being derived from
                // it.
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
            // Compares the backing field, and the private setter raises FlagSelected as well, so
            // listeners see that name twice per change.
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
        // Checks all 32 bits; at i = 31, t is int.MinValue, which the non-zero test still catches.
        for (i = 0; i < 32; i++)
        {
            int t = (1 << i);
            if ((_FlagSelected & t) != 0)
            {
                // Bits without a FlagList key are dropped. Assigning Selected then writes the
                // reduced mask back, so 69 (64 + 4 + 1) becomes 5.
                if (FlagList.ContainsKey(t))
                {
                    li.Add(t);
                }
            }
        }
        Selected = li;
    }
}
