/*
 * Holds one numeric setting for the range editor: the current Min, Max and default Def, the limits
 * Lmin and Lmax, and Inc and Eu. The constructor clamps the values into a consistent order once;
 * after that, the setters store whatever they are given. Each public setter that changes a value
 * also notifies the row driver view model held in vm and passes PropertyName. As a result, edits
 * reach the parent immediately rather than when the panel closes.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.RangeEditor;

public class RangeData : BaseViewModel
{
    /// <summary>
    /// Assigned by RangeEditorViewModel after construction. While it is null, the setters only
    /// raise notifications, so nothing done in the constructor reaches the parent.
    /// </summary>
    public PanelRowDriverViewModel vm;

    /// <summary>
    /// The limits are stored first because the clamps below read Lmin and Lmax. Min and Max are
    /// pulled inside the limits and swapped if they cross; Def is then clamped into the result. For
    /// example, limits 0..100 with min -5, max 50 and def 70 give Min 0, Max 50 and Def 50; min 80
    /// with max 20 gives Min 20 and Max 80.
    /// </summary>
    public RangeData(double min, double max, double def, double lMin, double lMax, double inc, string eu)
    {
        Lmin = lMin;
        Lmax = lMax;
        Inc = inc;
        Eu = eu;

        min = min < Lmin ? Lmin : min;
        max = max > Lmax ? Lmax : max;

        // Both lines read the clamped locals, not the properties, so crossed bounds swap rather
        // than collapse to a single value.
        Min = min > max ? max : min;
        Max = max < min ? min : max;

        def = def < Min ? Min : def;
        Def = def > Max ? Max : def;
    }

    public string PropertyName
    {
        get { return _propertyName; }
        set
        {
            if (string.Equals(_propertyName, value, StringComparison.Ordinal))
            {
                return;
            }

            _propertyName = value;
            OnPropertyChanged("PropertyName");
        }
    }

    /// <summary>
    /// Each private backing property raises both the public name and its own name; the public
    /// setter then raises the public name again and informs the parent.
    /// </summary>
    private double _Min
    {
        get { return _minValue; }
        set
        {
            if (_minValue == value)
            {
                return;
            }

            _minValue = value;
            OnPropertyChanged("Min");
            OnPropertyChanged("_Min");
        }
    }

    public double Min
    {
        get => _Min;
        set
        {
            if (value != Min)
            {
                _Min = value;
                OnPropertyChanged("Min");

                // The parent is told only when vm is linked and PropertyName differs from the
                // empty string. No clamping happens here, so Min can end up above Max or Def.
                if (vm != null && PropertyName != string.Empty)
                {
                    vm.RangeDataChanged(PropertyName);
                }
            }
        }
    }

    private double _Max
    {
        get { return _maxValue; }
        set
        {
            if (_maxValue == value)
            {
                return;
            }

            _maxValue = value;
            OnPropertyChanged("Max");
            OnPropertyChanged("_Max");
        }
    }

    public double Max
    {
        get => _Max;
        set
        {
            if (value != Max)
            {
                _Max = value;
                OnPropertyChanged("Max");

                if (vm != null && PropertyName != string.Empty)
                {
                    vm.RangeDataChanged(PropertyName);
                }
            }
        }
    }

    private double _Def
    {
        get { return _defValue; }
        set
        {
            if (_defValue == value)
            {
                return;
            }

            _defValue = value;
            OnPropertyChanged("Def");
            OnPropertyChanged("_Def");
        }
    }

    public double Def
    {
        get => _Def;
        set
        {
            if (value != Def)
            {
                _Def = value;
                OnPropertyChanged("Def");

                if (vm != null && PropertyName != string.Empty)
                {
                    vm.RangeDataChanged(PropertyName);
                }
            }
        }
    }

    private double _Lmin
    {
        get { return _lminValue; }
        set
        {
            if (_lminValue == value)
            {
                return;
            }

            _lminValue = value;
            OnPropertyChanged("Lmin");
            OnPropertyChanged("_Lmin");
        }
    }

    /// <summary>
    /// Changing a limit does not re-clamp Min, Max or Def.
    /// </summary>
    public double Lmin
    {
        get => _Lmin;
        set
        {
            if (value != Lmin)
            {
                _Lmin = value;
                OnPropertyChanged("Lmin");

                if (vm != null && PropertyName != string.Empty)
                {
                    vm.RangeDataChanged(PropertyName);
                }
            }
        }
    }

    private double _Lmax
    {
        get { return _lmaxValue; }
        set
        {
            if (_lmaxValue == value)
            {
                return;
            }

            _lmaxValue = value;
            OnPropertyChanged("Lmax");
            OnPropertyChanged("_Lmax");
        }
    }

    public double Lmax
    {
        get => _Lmax;
        set
        {
            if (value != Lmax)
            {
                _Lmax = value;
                OnPropertyChanged("Lmax");

                if (vm != null && PropertyName != string.Empty)
                {
                    vm.RangeDataChanged(PropertyName);
                }
            }
        }
    }

    private double _Inc
    {
        get { return _incValue; }
        set
        {
            if (_incValue == value)
            {
                return;
            }

            _incValue = value;
            OnPropertyChanged("Inc");
            OnPropertyChanged("_Inc");
        }
    }

    public double Inc
    {
        get => _Inc;
        set
        {
            if (value != Inc)
            {
                _Inc = value;
                OnPropertyChanged("Inc");

                if (vm != null && PropertyName != string.Empty)
                {
                    vm.RangeDataChanged(PropertyName);
                }
            }
        }
    }

    private string _Eu
    {
        get { return _euValue; }
        set
        {
            if (string.Equals(_euValue, value, StringComparison.Ordinal))
            {
                return;
            }

            _euValue = value;
            OnPropertyChanged("Eu");
            OnPropertyChanged("_Eu");
        }
    }

    public string Eu
    {
        get => _Eu;
        set
        {
            // The string operator compares ordinally, the same way the private setter's check
            // does.
            if (value != Eu)
            {
                _Eu = value;
                OnPropertyChanged("Eu");

                if (vm != null && PropertyName != string.Empty)
                {
                    vm.RangeDataChanged(PropertyName);
                }
            }
        }
    }

    private string _propertyName;
    private double _minValue;
    private double _maxValue;
    private double _defValue;
    private double _lminValue;
    private double _lmaxValue;
    private double _incValue;
    private string _euValue;
}
