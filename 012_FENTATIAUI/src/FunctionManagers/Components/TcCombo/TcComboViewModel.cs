/*
 * Maps a 0–100 percentage to a Kelvin value inside a range derived from mirek limits, and builds a
 * tooltip describing that range and the chosen value. Kelvin and mirek are reciprocal (K =
 * 1,000,000 / mirek), so the largest mirek gives the lowest Kelvin. The constructor sets the
 * limits first so MinK and MaxK exist before the first KValue is computed. Every change of PValue
 * recomputes KValue and the tooltip and asks the optional table row to redraw its chart.
 * SetValueOrDefault applies new limits, then sets either the given value or the fallback.
 */
using System;
using static FENTATIA.Localization.Keys.Function;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorTableTc;

namespace FENTATIA.UI.FunctionManagers.Components.TcCombo;

/// <summary>
/// TcCombo 的视图模型
/// </summary>
public class TcComboViewModel : BaseViewModel
{
    #region Readonly Fields

    /// <summary>
    /// Optional table row whose chart is redrawn after every percentage change; null when the view
    /// model was built without a row.
    /// </summary>
    private readonly RowTableTc? _vmRowTab;
    /// <summary>
    /// Tooltip text pieces are read once from the localization keys when the instance is created.
    /// </summary>
    private readonly string _available = SmartLight.TcTooltip.Available;
    private readonly string _warmest = SmartLight.TcTooltip.Warmest;
    private readonly string _coldest = SmartLight.TcTooltip.Coldest;
    private readonly string _selectede = SmartLight.TcTooltip.Selected;
    private readonly string _warning = SmartLight.TcTooltip.Warning;

    #endregion Readonly Fields

    /// <summary>
    /// TcCombo 的视图模型
    /// </summary>
    public TcComboViewModel(int minMireK, int maxMireK, RowTableTc? rowTab = null)
    {
        // Runs with PValue still 0, so KValue starts at MinK and the tooltip is already filled in.
        RefreshLimit(minMireK, maxMireK);
        _vmRowTab = rowTab;
    }

    #region Property

    /// <summary>
    /// 百分比
    /// </summary>
    public int PValue
    {
        get => _pvalue;
        set
        {
            if (_pvalue == value) return;
            _pvalue = value;
            OnPropertyChanged();
            UpdateKValue();
            // With no row passed in, no chart is refreshed.
            _vmRowTab?.UpdateChart();
        }
    }

    private int _pvalue;

    /// <summary>
    /// 百分比最小值
    /// </summary>
    public int PMin
    {
        get => _pmin;
        set
        {
            if (_pmin == value) return;
            _pmin = value;
            OnPropertyChanged();
        }
    }

    private int _pmin;

    /// <summary>
    /// 百分比最大值
    /// </summary>
    public int PMax
    {
        get => _pmax;
        set
        {
            if (_pmax == value) return;
            _pmax = value ;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Upper bound 100 matches the 0–100 clamp in SetValue.
    /// </summary>
    private int _pmax = 100;

    /// <summary>
    /// 开尔文值
    /// </summary>
    public int KValue
    {
        get => _kvalue;
        set
        {
            if (_kvalue == value) return;
            _kvalue = value;
            OnPropertyChanged();
        }
    }

    private int _kvalue;

    /// <summary>
    /// 开尔文最小值
    /// </summary>
    public int MinK
    {
        get => _kmin;
        set
        {
            if (_kmin == value) return;
            _kmin = value;
            OnPropertyChanged();
        }
    }

    private int _kmin;

    /// <summary>
    /// 开尔文最大值
    /// </summary>
    public int MaxK
    {
        get => _kmax;
        set
        {
            if (_kmax == value) return;
            _kmax = value;
            OnPropertyChanged();
        }
    }

    private int _kmax;

    /// <summary>
    /// 提示文本
    /// </summary>
    public string? Tooltip
    {
        get => _tooltip;
        set
        {
            if (string.Equals(_tooltip, value, StringComparison.Ordinal)) return;
            _tooltip = value;
            OnPropertyChanged();
        }
    }

    private string? _tooltip;

    /// <summary>
    /// 是否起用
    /// </summary>
    public bool IsEnabled
    {
        get => _isEnabled;
        set
        {
            if (_isEnabled == value) return;
            _isEnabled = value;
            OnPropertyChanged();
        }
    }

    private bool _isEnabled = true;

    #endregion Property

    #region Methods

    /// <summary>
    /// 设置当前值
    /// </summary>
    public void SetValue(int val)
    {
        // The setter runs with the raw value first, so KValue and the chart update once before the
        // clamp below corrects an out-of-range value.
        this.PValue = val;
        if (this.PValue < 0)
            this.PValue = 0;
        if (this.PValue > 100)
            this.PValue = 100;
        // Called explicitly because the PValue setter returns early when the value is unchanged,
        // so newly applied limits would otherwise not reach KValue.
        UpdateKValue();
    }

    /// <summary>
    /// 设置当前值或默认值
    /// </summary>
    /// <param name="val"></param>
    /// <param name="def"></param>
    /// <param name="minMireK"></param>
    /// <param name="maxMireK"></param>
    public void SetValueOrDefault(int val, int def, int minMireK, int maxMireK)
    {
        UpdateLimit(minMireK, maxMireK);
        // Out-of-range input falls back to def, which SetValue then clamps to 0–100 as well.
        if (val >= 0 && val <= 100)
            this.SetValue(val);
        else
            this.SetValue(def);
    }

    /// <summary>
    /// 刷新范围，并更新开尔文值
    /// </summary>
    public void RefreshLimit(int minMireK, int maxMireK)
    {
        UpdateLimit(minMireK, maxMireK);
        UpdateKValue();
    }

    /// <summary>
    /// 刷新范围
    /// </summary>
    private void UpdateLimit(int minMireK, int maxMireK)
    {
        _minMireK = minMireK;
        _maxMireK = maxMireK;
        // Mirek limits are held to 1–65534; a zero maximum or equal limits fall back to the full
        // 1–65534 range, e.g. (200, 200) becomes (1, 65534).
        if (_minMireK < 1) _minMireK = 1;
        if (_maxMireK > 65534) _maxMireK = 65534;
        if (_minMireK == _maxMireK || _maxMireK == 0)
        {
            _minMireK = 1;
            _maxMireK = 65534;
        }
        
        // Integer division with inverted ends: mirek limits 153 and 500 give MinK = 1000000/500 =
        // 2000 and MaxK = 1000000/153 = 6535; the full range gives 15 and 1000000.
        this.MinK = 1000000 / _maxMireK;
        this.MaxK = 1000000 / _minMireK;
        if (this.MinK < 15)
            this.MinK = 15;
        if (this.MaxK > 1000000)
            this.MaxK = 1000000;
    }

    /// <summary>
    /// 更新开尔文值
    /// </summary>
    private void UpdateKValue()
    {
        // Linear interpolation: with MinK 2000, MaxK 6535 and PValue 50, 50 × 4535 = 226750, /100
        // = 2267.5, Math.Round to even gives 2268, so KValue = 4268.
        double val = this.PValue * (this.MaxK - this.MinK);
        val = this.MinK + System.Math.Round(val / 100);
        if (val < this.MinK)
            val = this.MinK;
        if (val > this.MaxK)
            val = this.MaxK;
        this.KValue = Convert.ToInt32(val);
        this.Tooltip = $"{_available}: {_warmest}={MinK}°K {_coldest}={MaxK}°K {_selectede}={KValue}°K";
        // The warning is appended when the limits are 1 and 65534, which is what the fallback in
        // UpdateLimit produces.
        if (_minMireK == 1 && _maxMireK == 65534)
            this.Tooltip += Environment.NewLine + _warning;
    }

    /// <summary>
    /// 最小MIREK值
    /// </summary>
    private int _minMireK = 1;

    /// <summary>
    /// 最大MIREK值
    /// </summary>
    private int _maxMireK = 65534;

    #endregion Methods
}
