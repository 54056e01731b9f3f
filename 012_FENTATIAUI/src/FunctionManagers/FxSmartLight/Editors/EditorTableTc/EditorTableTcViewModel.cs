/*
 * Edits a smart light's Tc table, a list of time and Tc rows plus a timer value, and keeps a chart
 * copy of those rows. Tc limits come from the function's DynamicSettingsSmartLight, so reload,
 * defaults, refresh and adding rows do nothing without it. Each RowTableTc holds a reference to
 * this editor and asks it to rebuild the chart when its time changes. _disableUpdate blocks these
 * rebuilds during bulk edits and during a rebuild. The chart is the rows in time order, padded
 * with points at 0 and 86399 seconds, and CalculateXy interpolates Tc between its points.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.FunctionManagers.Components.TcCombo;
using TcRecord = FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset.TcRecord;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorTableTc;

public class EditorTableTcViewModel : EditorVm
{
    public EditorTableTcViewModel(Model.Core.Functions.FnBase fun, FunctionManagerBaseViewModel? fvm = null, int type = 0, bool functionManagerMode = true) : base(fun, fvm, type, functionManagerMode)
    {
    }

    #region Properties

    public Model.Core.Functions.v2.FnSmartLight? FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value))
                return;

            _fxModel = value;
            OnPropertyChanged(nameof(FxModel));
        }
    }

    public SmartLightViewModel? FunctionSmartLightViewModel
    {
        get => _functionSmartLightViewModel;
        set
        {
            if (Equals(_functionSmartLightViewModel, value))
                return;

            _functionSmartLightViewModel = value;
            OnPropertyChanged(nameof(FunctionSmartLightViewModel));
        }
    }

    #endregion

    protected override void OnLoad()
    {
        // Both lists are created only here, so the other overrides and UpdateChart need OnLoad to
        // have run first.
        TableList = [];
        ChartList = [];

        FunctionSmartLightViewModel = FunctionViewModel as SmartLightViewModel;

        FxModel = FxBase as Model.Core.Functions.v2.FnSmartLight;

        if (FxModel is null)
            return;

        TableTitle = FxModel.TableTc.Table.LocalizationKey.Localize();
        TimerDisableAutoTcTxt = FxModel.TableTc.TimerDisable.LocalizationKey.Localize();
    }

    protected override void OnReload()
    {
        if (FxModel?.GetDynamicSettings() is not DynamicSettingsSmartLight settings)
            return;

        TimerDisableAutoTc = FxModel.TableTc.TimerDisable.CurrentValue;

        // Rebuilds are held off while the rows are refilled. The chart is not redrawn here;
        // OnRefresh or a panel command does that.
        _disableUpdate = true;

        TableList.Clear();

        foreach (TcRecord row in FxModel.TableTc.Table.TableTc)
        {
            // Each row gets the settings' current TcMin and TcMax as its combo limits.
            var tr = new RowTableTc(row.Time, row.Tc, settings.TcMin, settings.TcMax, this);
            TableList.Add(tr);
        }

        _disableUpdate = false;
    }

    protected override void OnDefault()
    {
        if (FxModel?.GetDynamicSettings() is not DynamicSettingsSmartLight settings)
            return;

        TimerDisableAutoTc = FxModel.TableTc.TimerDisable.Default;

        // The default table is shown as rows only; the model keeps its records until OnSave.
        var defaultTable = FxModel.TableTc.Table.GetDefautlTable();
        _disableUpdate = true;

        TableList.Clear();

        foreach (TcRecord row in defaultTable)
        {
            var tr = new RowTableTc(row.Time, row.Tc, settings.TcMin, settings.TcMax, this);
            TableList.Add(tr);
        }

        _disableUpdate = false;
    }

    protected override void OnRefresh()
    {
        if (FxModel?.GetDynamicSettings() is not DynamicSettingsSmartLight settings)
            return;

        foreach (RowTableTc row in TableList)
            row.Tc.RefreshLimit(settings.TcMin, settings.TcMax);

        UpdateChart();
    }

    protected override bool OnCheckData()
    {
        if (FxModel is null)
            return false;

        bool modified = false;
        modified |= TimerDisableAutoTc != FxModel.TableTc.TimerDisable.CurrentValue;
        
        // A count difference marks the table modified and also keeps the indexed loop below within
        // TableList.
        modified |= FxModel.TableTc.Table.TableTc.Count != TableList.Count;

        if (!modified)
        {
            //controlla uguaglianza tra sequenza corrente e salvata
            int i = 0;

            foreach (TcRecord tr in FxModel.TableTc.Table.TableTc)
            {
                // Rows are compared by position, so the same rows in another order count as a
                // change.
                modified |= tr.Time != TableList[i].Time;
                modified |= tr.Tc != TableList[i].Tc.PValue;
                i++;
            }
        }

        return modified;
    }

    protected override void OnSave()
    {
        if (FxModel is null)
            return;

        if (OnCheckData())
        {
            // The table is replaced whole, in TableList order rather than sorted by time.
            FxModel.TableTc.TimerDisable.Value = TimerDisableAutoTc;
            FxModel.TableTc.Table.TableTc.Clear();

            foreach (RowTableTc row in TableList)
                FxModel.TableTc.Table.TableTc.Add(new TcRecord(row.Time, row.Tc.PValue));

            // In live mode the table's parameter is then sent to the controller by its
            // ParameterId.
            if(IsLive)
                OptManager.SendParameterDataToController(FxModel.TableTc.ParameterId.Value);
        }
    }

    protected override void OnPanelCmdExecute(string cmd)
    {
        switch(cmd)
        {
            case "Add":
                if (FxModel?.GetDynamicSettings() is not DynamicSettingsSmartLight settings)
                    return;

                _disableUpdate = true;
                
                // A new row starts at time 0 with Tc 50, within the current limits. Rebuilds are
                // held off while it is added, and the chart is rebuilt once afterwards.
                var row = new RowTableTc(0, 50, settings.TcMin, settings.TcMax, this);
                TableList.Add(row);
                
                _disableUpdate = false;
                
                UpdateChart();
                
                break;

            case "Delete":
                
                // Without a selection nothing is removed, but the chart is still rebuilt.
                _disableUpdate = true;
            
                if (RowSelected is not null)
                    TableList.Remove(RowSelected);
                
                _disableUpdate = false;
                
                UpdateChart();
                
                break;
        }
    }

    #region Slave Properties

    public AsyncObservableCollection<RowTableTc> TableList
    {
        get => tableList;

        set
        {
            if (Equals(tableList, value))
                return;

            tableList = value;
            OnPropertyChanged(nameof(TableList));
        }
    }

    public RowTableTc? RowSelected
    {
        get => _rowSelected;
        set
        {
            if (Equals(_rowSelected, value))
                return;

            _rowSelected = value;
            OnPropertyChanged(nameof(RowSelected));
        }
    }

    public string TableTitle
    {
        get => _tableTitle;
        set
        {
            if (string.Equals(_tableTitle, value, StringComparison.Ordinal))
                return;

            _tableTitle = value;
            OnPropertyChanged(nameof(TableTitle));
        }
    }

    public int TimerDisableAutoTc
    {
        get => _timerDisableAutoTc;
        set
        {
            if (_timerDisableAutoTc == value)
                return;

            _timerDisableAutoTc = value;
            OnPropertyChanged(nameof(TimerDisableAutoTc));
        }
    }

    public string TimerDisableAutoTcTxt
    {
        get => _timerDisableAutoTcTxt;
        set
        {
            if (string.Equals(_timerDisableAutoTcTxt, value, StringComparison.Ordinal))
                return;

            _timerDisableAutoTcTxt = value;
            OnPropertyChanged(nameof(TimerDisableAutoTcTxt));
        }
    }

    public AsyncObservableCollection<RowTableTc> ChartList
    {
        get => chartList;

        set
        {
            if (Equals(chartList, value))
                return;

            chartList = value;
            OnPropertyChanged(nameof(ChartList));
        }
    }

    public void UpdateChart()
    {
        if (_disableUpdate)
            return;

        // firstRow is the first row in table order, not time order; its Tc limits are used for the
        // padding points below.
        var firstRow = TableList.FirstOrDefault();
        
        if (firstRow is null)
        {
            ChartList.Clear();
            return;
        }

        // Set during the rebuild, so any UpdateChart call that arrives meanwhile returns at once.
        _disableUpdate = true;

        // Sorting copies the references into a new list, so TableList keeps its own order.
        List<RowTableTc> newList = TableList.OrderBy(o => o.Time).ToList();

        var firstRowInList = newList.FirstOrDefault();
        var lastRowInList = newList.LastOrDefault();

        var hour0 = newList.FirstOrDefault(o => o.Time == 0);

        if (hour0 is null)
        {
            // Without a row at time 0, a padding point is added using the first row's limits; its
            // value is set below.
            hour0 = new RowTableTc(0, firstRow.Tc.PMin, firstRow.Tc.PMin, firstRow.Tc.PMax, this);
            newList.Add(hour0);
        }

        // 86399 seconds is 23:59:59. A missing row at that time is padded in the same way.
        var hourEnd = newList.FirstOrDefault(o => o.Time == 86399);

        if (hourEnd is null)
        {
            hourEnd = new RowTableTc(86399, firstRow.Tc.PMin, firstRow.Tc.PMin, firstRow.Tc.PMax, this);
            newList.Add(hourEnd);
        }

        // The end points take the Tc of the earliest and latest rows, so the chart stays flat
        // before the first row and after the last. Example: rows (3600, 40) and (43200, 70) give
        // chart points (0, 40), (3600, 40), (43200, 70) and (86399, 70).
        if (firstRowInList is not null)
            hour0.Tc.PValue = firstRowInList.Tc.PValue;

        if (lastRowInList is not null)
            hourEnd.Tc.PValue = lastRowInList.Tc.PValue;

        // Padding points are appended after the sorted rows, so ChartList is not in time order;
        // CalculateXy sorts it again.
        ChartList.Clear();
        ChartList.AddRange(newList);

        _disableUpdate = false;
    }

    /// <summary>
    /// The Tc the chart shows at a time of day (seconds): the straight line between the two chart
    /// points around it, in time order; the nearest point's Tc outside them; 0 with no points.
    /// </summary>
    public double CalculateXy(double time)
    {
        // Reaching index i means time is already past points[i-1].Time, so two points with equal
        // times never reach the division. Example: between (3600, 40) and (43200, 70), time 23400
        // gives 40 + 30 × 19800 / 39600 = 55.
        var points = (ChartList ?? new AsyncObservableCollection<RowTableTc>()).OrderBy(o => o.Time).ToList();
        if (points.Count == 0)
            return 0;
        if (time <= points[0].Time)
            return points[0].Tc.PValue;
        for (var i = 1; i < points.Count; i++)
        {
            if (time <= points[i].Time)
                return points[i - 1].Tc.PValue + (points[i].Tc.PValue - points[i - 1].Tc.PValue) * (time - points[i - 1].Time) / (points[i].Time - points[i - 1].Time);
        }
        return points[points.Count - 1].Tc.PValue;
    }

    /// <summary>
    /// True while rows are changed in bulk or the chart is being rebuilt; UpdateChart returns at
    /// once while it is set.
    /// </summary>
    private bool _disableUpdate;
    private Model.Core.Functions.v2.FnSmartLight? _fxModel;
    private SmartLightViewModel? _functionSmartLightViewModel;
    private AsyncObservableCollection<RowTableTc>? tableList;
    private RowTableTc? _rowSelected;
    private string _tableTitle = null!;
    private int _timerDisableAutoTc;
    private string _timerDisableAutoTcTxt = null!;

    #endregion

    private AsyncObservableCollection<RowTableTc>? chartList;
}

#region RowTableTc

/// <summary>
/// One table row: a time in seconds, also shown as a TimeSpan, and a Tc combo limited to the
/// settings' range.
/// </summary>
public class RowTableTc : BaseViewModel
{
    #region Costructors 

    public RowTableTc(int time, int tc, int tcMin, int tcMax, EditorTableTcViewModel vm)
    {
        Time = time;

        // STime mirrors Time as seconds; for example, 3600 shows as 01:00:00.
        STime = new TimeSpan(0, 0, Time);

        Tc = new TcComboViewModel(tcMin, tcMax, this);
        Tc.SetValue(tc);

        // _vm is assigned last, so the Time setter above finds it null and does not rebuild the
        // chart during construction.
        _vm = vm;
    }

    #endregion

    #region Properties

    public TimeSpan STime
    {
        get => stime;
        set
        {
            if (TimeSpan.Equals(stime, value))
                return;

            stime = value;
            OnPropertyChanged(nameof(STime));
        }
    }

    public int Time
    {
        get => _time;

        set
        {
            if (_time != value)
            {
                _time = value;
                OnPropertyChanged(nameof(Time));
                // Each time change re-syncs STime and asks the editor for a rebuild, which is
                // skipped while the editor holds rebuilds off.
                STime = new TimeSpan(0, 0, Time);

                _vm?.UpdateChart();
            }
        }
    }

    public TcComboViewModel Tc
    {
        get => tC;
        set
        {
            if (Equals(tC, value))
                return;

            tC = value;
            OnPropertyChanged(nameof(Tc));
        }
    }

    #endregion

    /// <summary>
    /// Passes a chart rebuild request on to the owning editor.
    /// </summary>
    public void UpdateChart() => _vm?.UpdateChart();

    private int _time;
    private TimeSpan stime;
    private TcComboViewModel? tC;
    private readonly EditorTableTcViewModel? _vm;
}
#endregion
