/*
 * View model for one status bit. It builds a mask from a bit index and turns an int into a State
 * of 0 or 1 for binding, using the label as its tooltip.
 */
using System;
using System.Windows;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Components.Flag;

public class FlagVm : BaseViewModel
{
    private readonly int _mask;
    private int _state;
    private string _tooltip;
    private Visibility _visibility = Visibility.Hidden;

    public FlagVm(int index, string label)
    {
        // For example, index 3 gives mask 8. C# masks the shift count to five bits, so index 32
        // would give mask 1 again.
        _mask = 1 << index;
        Tooltip = label;
    }

    public int State
    {
        get => _state;
        set
        {
            if (_state == value) return;
            _state = value;
            OnPropertyChanged();
        }
    }

    public string Tooltip
    {
        get => _tooltip;
        set
        {
            if (string.Equals(_tooltip, value, StringComparison.Ordinal)) return;
            _tooltip = value;
            OnPropertyChanged();
        }
    }

    public Visibility Visibility
    {
        get => _visibility;
        set
        {
            if (_visibility == value) return;
            _visibility = value;
            OnPropertyChanged();
        }
    }

    public void Update(int val)
    {
        // With mask 8, val 0x0C gives State 1 and val 0x04 gives 0; Visibility is not touched.
        State = (val & _mask) != 0 ? 1 : 0;
    }
}
