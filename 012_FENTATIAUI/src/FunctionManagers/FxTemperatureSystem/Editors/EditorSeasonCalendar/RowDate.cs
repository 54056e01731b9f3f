/*
 * Holds one bindable point with a DateTime X value, a double Y value and an index, each raising
 * PropertyChanged only when its value actually changes.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureSystem.Editors.EditorSeasonCalendar;

public class RowDate : BaseViewModel
{
    private int _index;
    private DateTime _valueX;
    private double _valueY;

    public RowDate(DateTime x)
    {
        ValueX = x;
        // Y starts at 0, which equals the field's default, so the constructor raises no
        // notification for it.
        ValueY = 0;
    }

    public int Index
    {
        get => _index;
        set
        {
            if (_index == value) return;
            _index = value;
            OnPropertyChanged();
        }
    }

    public DateTime ValueX
    {
        get => _valueX;
        set
        {
            if (_valueX != value)
            {
                _valueX = value;
                OnPropertyChanged();
            }
        }
    }

    public double ValueY
    {
        get => _valueY;
        set
        {
            if (_valueY == value) 
                return;
                        
            // Changes of 1e-05 or less are ignored. For example, setting 0.000001 when the value
            // is 0 keeps the old value and sends no notification.
            if (Math.Abs(_valueY - value) > 1e-05)
            {
                _valueY = value;
                OnPropertyChanged();
            }
        }
    }
}
