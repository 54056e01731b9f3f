/*
 * Holds an editable copy of one auxiliary parameter set (high, low, hysteresis, delay and three
 * integer settings), so a view can bind to it without touching the model until Save. The
 * constructor keeps the model object, copies each numeric field's Max and Min limits and every
 * label text once, and then calls Reload to fill the editable values from the model's
 * CurrentValue. Reload and Default overwrite only the editable values. IsChanged compares those
 * values with the model's CurrentValue, and Save writes them into the model's Value fields. Each
 * property setter raises a change notification only when the new value differs from the stored
 * one.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.FunctionManagers.FxTemperatureZone.Editors.EditorAuxiliary.AuxiliaryParameters;

public class AuxiliaryParametersViewModel : BaseViewModel
{
    /// <summary>
    /// The model that supplies limits, labels, current values and defaults, and that receives the
    /// edited values on Save; it is set once in the constructor and kept for the life of this view
    /// model.
    /// </summary>
    private global::FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.AuxiliaryParameters _opt;
    private IDictionary<int, string>       auxList;
    private string                         title;
    /// <summary>
    /// The editable values live in fields such as auxHigh. The Max, Min and Txt fields beside them
    /// are assigned only by the constructor in this class, never by Reload or Default.
    /// </summary>
    private double                         auxHigh;
    private double                         auxHighMax;
    private double                         auxHighMin;
    private string                         auxHighTxt;
    private double                         auxLow;
    private double                         auxLowMax;
    private double                         auxLowMin;
    private string                         auxLowTxt;
    private double                         auxHys;
    private double                         auxHysMax;
    private double                         auxHysMin;
    private string                         auxHysTxt;
    private int                            auxDel;
    private int                            auxDelMax;
    private int                            auxDelMin;
    private string                         auxDelTxt;
    private int                            auxOn;
    private string                         auxOnTxt;
    private int                            auxOff;
    private string                         auxOffTxt;
    private int                            auxNull;
    private string                         auxNullTxt;

    /// <summary>
    /// p is dereferenced at once for limits and labels, so it must be non-null when this
    /// constructor runs.
    /// </summary>
    public AuxiliaryParametersViewModel(global::FENTATIA.ObjectModel.OptionModels.Functions.FnTemperatureZone.AuxiliaryParameters p, string title)
    {
        this._opt  = p;
        this.Title = title;

        // Limits and labels are read a single time here. If the model's limits change later,
        // Reload does not pick the new ones up.
        this.AuxList    = TemperatureZoneEnum.GetMapAuxAction();
        this.AuxHighMax = this._opt.AuxHigh.Max;
        this.AuxHighMin = this._opt.AuxHigh.Min;
        this.AuxHighTxt = this._opt.AuxHigh.GetLabelWithUnit();
        this.AuxLowMax  = this._opt.AuxLow.Max;
        this.AuxLowMin  = this._opt.AuxLow.Min;
        this.AuxLowTxt  = this._opt.AuxLow.GetLabelWithUnit();
        this.AuxHysMax  = this._opt.AuxHys.Max;
        this.AuxHysMin  = this._opt.AuxHys.Min;
        this.AuxHysTxt  = this._opt.AuxHys.GetLabelWithUnit();
        this.AuxDelMax  = this._opt.AuxDelay.Max;
        this.AuxDelMin  = this._opt.AuxDelay.Min;
        this.AuxDelTxt  = this._opt.AuxDelay.GetLabelWithUnit();
        // The three integer settings get no Max or Min in this class; only their localized labels
        // are copied.
        this.AuxOnTxt   = this._opt.AuxOn.Localize();
        this.AuxOffTxt  = this._opt.AuxOff.Localize();
        this.AuxNullTxt = this._opt.AuxNull.Localize();
        // Reload runs last, so the editable values start equal to the model's CurrentValue, and
        // IsChanged returns false right after construction while the model is unchanged.
        this.Reload();
    }

    /// <summary>
    /// Discards edits by copying each model CurrentValue back into the bound properties. The model
    /// itself is not written, and limits and labels stay as they are.
    /// </summary>
    public void Reload()
    {
        this.AuxHigh = this._opt.AuxHigh.CurrentValue;
        this.AuxLow  = this._opt.AuxLow.CurrentValue;
        this.AuxHys  = this._opt.AuxHys.CurrentValue;
        this.AuxDel  = this._opt.AuxDelay.CurrentValue;
        this.AuxOn   = this._opt.AuxOn.CurrentValue;
        this.AuxOff  = this._opt.AuxOff.CurrentValue;
        this.AuxNull = this._opt.AuxNull.CurrentValue;
    }

    /// <summary>
    /// Loads the model's Default values into the bound properties only. The model keeps its values
    /// until Save, so afterwards IsChanged reports true for any default that differs from
    /// CurrentValue.
    /// </summary>
    public void Default()
    {
        this.AuxHigh = this._opt.AuxHigh.Default;
        this.AuxLow  = this._opt.AuxLow.Default;
        this.AuxHys  = this._opt.AuxHys.Default;
        this.AuxDel  = this._opt.AuxDelay.Default;
        this.AuxOn   = this._opt.AuxOn.Default;
        this.AuxOff  = this._opt.AuxOff.Default;
        this.AuxNull = this._opt.AuxNull.Default;
    }

    /// <summary>
    /// Each line uses |= rather than ||, so every comparison runs. The result is true if any one of
    /// the seven values differs.
    /// </summary>
    public bool IsChanged()
    {
        bool changed = false;

        // The three doubles count as changed only when they differ by more than 1e-05. For
        // example, with a CurrentValue of 20.0, an edit to 20.000001 (difference 1e-06) is not a
        // change, while 20.0001 (difference 1e-04) is.
        changed |= Math.Abs(this.AuxHigh - this._opt.AuxHigh.CurrentValue) > 1e-05;
        changed |= Math.Abs(this.AuxLow - this._opt.AuxLow.CurrentValue) > 1e-05;
        changed |= Math.Abs(this.AuxHys - this._opt.AuxHys.CurrentValue) > 1e-05;
        // The integer delay and the three integer settings are compared exactly, so any difference
        // counts.
        changed |= this.AuxDel != this._opt.AuxDelay.CurrentValue;
        changed |= this.AuxOn != this._opt.AuxOn.CurrentValue;
        changed |= this.AuxOff != this._opt.AuxOff.CurrentValue;
        changed |= this.AuxNull != this._opt.AuxNull.CurrentValue;

        return changed;
    }

    /// <summary>
    /// Copies every editable value into the model's Value fields; CurrentValue is not assigned
    /// here.
    /// </summary>
    public void Save()
    {
        // With a null model, nothing is written and no error is raised.
        if (this._opt != null)
        {
            this._opt.AuxHigh.Value  = this.AuxHigh;
            this._opt.AuxLow.Value   = this.AuxLow;
            this._opt.AuxHys.Value   = this.AuxHys;
            this._opt.AuxDelay.Value = this.AuxDel;
            this._opt.AuxOn.Value    = this.AuxOn;
            this._opt.AuxOff.Value   = this.AuxOff;
            this._opt.AuxNull.Value  = this.AuxNull;
        }
    }

    #region Property

    /// <summary>
    /// Equals decides whether to notify. A different dictionary instance with the same entries
    /// still raises a notification unless its type overrides Equals.
    /// </summary>
    public IDictionary<int, string> AuxList
    {
        get => this.auxList;
        set
        {
            if (Equals(this.auxList, value))
            {
                return;
            }

            this.auxList = value;
            this.OnPropertyChanged();
        }
    }

    public string Title
    {
        get => this.title;
        set
        {
            // Ordinal comparison: strings that differ only by case or by culture rules count as
            // different and raise a notification.
            if (string.Equals(this.title, value, StringComparison.Ordinal))
            {
                return;
            }

            this.title = value;
            this.OnPropertyChanged();
        }
    }

    public double AuxHigh
    {
        get => this.auxHigh;
        set
        {
            // Exact double comparison, so any difference, however small, notifies. NaN never
            // equals itself, so assigning NaN notifies every time.
            if (this.auxHigh == value)
            {
                return;
            }

            this.auxHigh = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// The upper limit shown for AuxHigh. Nothing in this class clamps AuxHigh to the
    /// AuxHighMin..AuxHighMax range.
    /// </summary>
    public double AuxHighMax
    {
        get => this.auxHighMax;
        set
        {
            if (this.auxHighMax == value)
            {
                return;
            }

            this.auxHighMax = value;
            this.OnPropertyChanged();
        }
    }

    public double AuxHighMin
    {
        get => this.auxHighMin;
        set
        {
            if (this.auxHighMin == value)
            {
                return;
            }

            this.auxHighMin = value;
            this.OnPropertyChanged();
        }
    }

    public string AuxHighTxt
    {
        get => this.auxHighTxt;
        set
        {
            if (string.Equals(this.auxHighTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.auxHighTxt = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Same pattern as AuxHigh: an exact double comparison and a notification on any change.
    /// </summary>
    public double AuxLow
    {
        get => this.auxLow;
        set
        {
            if (this.auxLow == value)
            {
                return;
            }

            this.auxLow = value;
            this.OnPropertyChanged();
        }
    }

    public double AuxLowMax
    {
        get => this.auxLowMax;
        set
        {
            if (this.auxLowMax == value)
            {
                return;
            }

            this.auxLowMax = value;
            this.OnPropertyChanged();
        }
    }

    public double AuxLowMin
    {
        get => this.auxLowMin;
        set
        {
            if (this.auxLowMin == value)
            {
                return;
            }

            this.auxLowMin = value;
            this.OnPropertyChanged();
        }
    }

    public string AuxLowTxt
    {
        get => this.auxLowTxt;
        set
        {
            if (string.Equals(this.auxLowTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.auxLowTxt = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// The hysteresis value; like AuxHigh and AuxLow, it is a double compared with a 1e-05
    /// tolerance in IsChanged.
    /// </summary>
    public double AuxHys
    {
        get => this.auxHys;
        set
        {
            if (this.auxHys == value)
            {
                return;
            }

            this.auxHys = value;
            this.OnPropertyChanged();
        }
    }

    public double AuxHysMax
    {
        get => this.auxHysMax;
        set
        {
            if (this.auxHysMax == value)
            {
                return;
            }

            this.auxHysMax = value;
            this.OnPropertyChanged();
        }
    }

    public double AuxHysMin
    {
        get => this.auxHysMin;
        set
        {
            if (this.auxHysMin == value)
            {
                return;
            }

            this.auxHysMin = value;
            this.OnPropertyChanged();
        }
    }

    public string AuxHysTxt
    {
        get => this.auxHysTxt;
        set
        {
            if (string.Equals(this.auxHysTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.auxHysTxt = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// The integer delay, copied from the model's AuxDelay field; its limits AuxDelMax and
    /// AuxDelMin are integers as well.
    /// </summary>
    public int AuxDel
    {
        get => this.auxDel;
        set
        {
            if (this.auxDel == value)
            {
                return;
            }

            this.auxDel = value;
            this.OnPropertyChanged();
        }
    }

    public int AuxDelMax
    {
        get => this.auxDelMax;
        set
        {
            if (this.auxDelMax == value)
            {
                return;
            }

            this.auxDelMax = value;
            this.OnPropertyChanged();
        }
    }

    public int AuxDelMin
    {
        get => this.auxDelMin;
        set
        {
            if (this.auxDelMin == value)
            {
                return;
            }

            this.auxDelMin = value;
            this.OnPropertyChanged();
        }
    }

    public string AuxDelTxt
    {
        get => this.auxDelTxt;
        set
        {
            if (string.Equals(this.auxDelTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.auxDelTxt = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// AuxOn, AuxOff and AuxNull are integer settings with labels but no limits in this class.
    /// </summary>
    public int AuxOn
    {
        get => this.auxOn;
        set
        {
            if (this.auxOn == value)
            {
                return;
            }

            this.auxOn = value;
            this.OnPropertyChanged();
        }
    }

    public string AuxOnTxt
    {
        get => this.auxOnTxt;
        set
        {
            if (string.Equals(this.auxOnTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.auxOnTxt = value;
            this.OnPropertyChanged();
        }
    }

    public int AuxOff
    {
        get => this.auxOff;
        set
        {
            if (this.auxOff == value)
            {
                return;
            }

            this.auxOff = value;
            this.OnPropertyChanged();
        }
    }

    public string AuxOffTxt
    {
        get => this.auxOffTxt;
        set
        {
            if (string.Equals(this.auxOffTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.auxOffTxt = value;
            this.OnPropertyChanged();
        }
    }

    public int AuxNull
    {
        get => this.auxNull;
        set
        {
            if (this.auxNull == value)
            {
                return;
            }

            this.auxNull = value;
            this.OnPropertyChanged();
        }
    }

    /// <summary>
    /// Set once in the constructor from the model's localized AuxNull label; Reload and Default
    /// leave it unchanged.
    /// </summary>
    public string AuxNullTxt
    {
        get => this.auxNullTxt;
        set
        {
            if (string.Equals(this.auxNullTxt, value, StringComparison.Ordinal))
            {
                return;
            }

            this.auxNullTxt = value;
            this.OnPropertyChanged();
        }
    }
    #endregion
}
