/*
 * Backs the editor for a smart light's lux-control settings: numeric thresholds, a calibration
 * table, fail-state and manual-mode options, and a return-to-constant action. Base-class hooks
 * drive it. OnLoad binds to the function model and copies labels and ranges, OnReload and
 * OnDefault fill the editable copies from current or default values, OnCheckData compares those
 * copies with the model, and OnSave writes them back only when they differ. Calibration mode is
 * allowed only when live and the installation task state permits. In it, at most one table row is
 * checked at a time, and each check or uncheck sends that row and the thresholds straight to the
 * controller. While calibration mode is on, OnCheckData feeds measured room lux into the checked
 * rows and refreshes the timeout instead of recomputing the change flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions.v2.DynamicSettings;
using FENTATIA.Model.CtrlManager;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.Functions;
using FENTATIA.ObjectModel.OptionModels.Functions.Commands;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.SpecificAsset;
using FENTATIA.UI.Common;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using FENTATIA.WebHelp;
using FENTATIA.WebHelp.Links;
using Links = FENTATIA.WebHelp.Links;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorCtrlLux;

/// <summary>
/// Each setting lives in its own property, separate from FxModel, so edits stay local until OnSave.
/// Matching Min/Max properties carry the model's allowed range, and Txt properties carry the
/// localized labels for binding.
/// </summary>
public class EditorCtrlLuxViewModel : EditorVm
{
    #region Private fields

    /// <summary>
    /// Stays null when the bound function is not an FnSmartLight; the lifecycle hooks return early
    /// in that case.
    /// </summary>
    private                FnSmartLight     _fxModel;
    private                SmartLightViewModel        _functionSmartLightViewModel;
    /// <summary>
    /// Result of the last full comparison in OnCheckData. It is returned as-is while FxModel is
    /// null or calibration mode is on.
    /// </summary>
    private                bool             _changed;
    /// <summary>
    /// Mirrors the model's calibration records one row per record. It is rebuilt on reload or
    /// default and written back whole on save.
    /// </summary>
    private AsyncObservableCollection<RowCalTable>  _tableList;
    private                RowCalTable      _rowSelected;
    private                string           _tableTitle;
    private                double           _dayLightK;
    private                double           _dayLightKMin;
    private                double           _dayLightKMax;
    private                string           _dayLightKTxt;
    private                int              _top;
    private                int              _topMin;
    private                int              _topMax;
    private                string           _topTxt;
    private                int              _masterMin;
    private                int              _masterMinMin;
    private                int              _masterMinMax;
    private                string           _masterMinTxt;
    private                int              _slaveMin1;
    private                int              _slaveMin1Min;
    private                int              _slaveMin1Max;
    private                string           _slaveMin1Txt;
    private                int              _slaveMin2;
    private                int              _slaveMin2Min;
    private                int              _slaveMin2Max;
    private                string           _slaveMin2Txt;
    private                Visibility       _zone1Visibility;
    private                Visibility       _zone2Visibility;
    private                int              _failState;
    private                int              _failStateMin;
    private                int              _failStateMax;
    private                string           _failStateTxt;
    private                int              _timerManualMode;
    private                int              _timerManualModeMin;
    private                int              _timerManualModeMax;
    private                string           _timerManualModeTxt;
    private                bool             _disableManualWhenOff;
    private                string           _disableManualWhenOffTxt;
    private ActionPanelViewModel                _actionReturnConstant;
    private                string           _actionReturnConstantTxt;
    private                ImageSource      _imageHelper;
    #endregion
    #region Construction and initialisation
    /// <summary>
    /// CanCal is true only when the installation task live state and LiveMode both hold. CalEnable
    /// is then ANDed with it, so it cannot remain on when calibration is impossible.
    /// </summary>
    public EditorCtrlLuxViewModel(FnBase fun, FunctionManagerBaseViewModel fvm = null, int type = 0, bool functionManagerMode = true, bool liveMode = false)
        : base(fun, fvm, type, functionManagerMode, liveMode)
    {
        LiveMode = liveMode;
        CanCal = CtrlManager.GetInstallationStateTaskLive();
        CanCal &= LiveMode;
        CalEnable &= CanCal;
    }

    public FnSmartLight FxModel
    {
        get => _fxModel;
        set
        {
            if (Equals(_fxModel, value))
                return;
            _fxModel = value;
            OnPropertyChanged();
        }
    }
    public SmartLightViewModel FunctionSmartLightViewModel
    {
        get => _functionSmartLightViewModel;
        set
        {
            if (Equals(_functionSmartLightViewModel, value))
                return;
            _functionSmartLightViewModel = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// Resolves the typed view model and function model from the base, then copies localized
    /// labels, allowed ranges, the action panel and the helper image. Values themselves are filled
    /// later by OnReload or OnDefault.
    /// </summary>
    protected override void OnLoad()
    {
        // Creating the empty list before the type check keeps TableList non-null even when the
        // method returns early, so bindings and the CalEnable setter's loop always have a
        // collection.
        TableList = [];
        FunctionSmartLightViewModel = FunctionViewModel as SmartLightViewModel;
        FxModel = FxBase as FnSmartLight;
        if (FxModel == null)
            return;

        TableTitle = FxModel.CtrlLux.TableCal.LocalizationKey.Localize();
        DayLightKTxt = FxModel.CtrlLux.DayLightK.LocalizationKey.Localize();
        TopTxt = FxModel.CtrlLux.Top.GetLabelWithUnit();
        MasterMinTxt = FxModel.CtrlLux.MasterMin.GetLabelWithUnit();
        SlaveMin1Txt = FxModel.CtrlLux.SlaveMin1.GetLabelWithUnit();
        SlaveMin2Txt = FxModel.CtrlLux.SlaveMin2.GetLabelWithUnit();
        DayLightKMin = FxModel.CtrlLux.DayLightK.Min;
        DayLightKMax = FxModel.CtrlLux.DayLightK.Max;
        TopMin = FxModel.CtrlLux.Top.Min;
        TopMax = FxModel.CtrlLux.Top.Max;
        MasterMinMin = FxModel.CtrlLux.MasterMin.Min;
        MasterMinMax = FxModel.CtrlLux.MasterMin.Max;
        SlaveMin1Min = FxModel.CtrlLux.SlaveMin1.Min;
        SlaveMin1Max = FxModel.CtrlLux.SlaveMin1.Max;
        SlaveMin2Min = FxModel.CtrlLux.SlaveMin2.Min;
        SlaveMin2Max = FxModel.CtrlLux.SlaveMin2.Max;
        FailStateTxt = FxModel.CtrlLux.FailState.GetLabelWithUnit();
        TimerManualModeTxt = FxModel.CtrlLux.TimerManual.GetLabelWithUnit();
        DisableManualWhenOffTxt = FxModel.CtrlLux.DisableManualWhenOff.LocalizationKey.Localize();
        ActionReturnConstantTxt = FxModel.CtrlLux.ActionReturnConstant.LocalizationKey.Localize();
        FailStateMin = FxModel.CtrlLux.FailState.Min;
        FailStateMax = FxModel.CtrlLux.FailState.Max;
        TimerManualModeMin = FxModel.CtrlLux.TimerManual.Min;
        TimerManualModeMax = FxModel.CtrlLux.TimerManual.Max;
        // The action panel is built around the model's current return-to-constant command and the
        // function's part number; OnSave later reads the edited command back from it.
        ActionReturnConstant = new ActionPanelViewModel(FxModel.CtrlLux.ActionReturnConstant.Cmd, FxModel.RawFunction.GetPartNumber(),
                                                                       FxModel, false);
        ImageHelper = ObjectTypeManager.Instance.LoadImage("FunctionManager/SmartLight/SlaveZonesBehaviour.svg");
    }
    /// <summary>
    /// Copies every current model value into the editable properties and rebuilds the table from
    /// the stored calibration records, discarding unsaved edits.
    /// </summary>
    protected override void OnReload()
    {
        if (FxModel == null)
            return;

        DayLightK = FxModel.CtrlLux.DayLightK.CurrentValue;
        Top = FxModel.CtrlLux.Top.CurrentValue;
        MasterMin = FxModel.CtrlLux.MasterMin.CurrentValue;
        SlaveMin1 = FxModel.CtrlLux.SlaveMin1.CurrentValue;
        SlaveMin2 = FxModel.CtrlLux.SlaveMin2.CurrentValue;
        // Clearing before refilling makes the row list match the model records exactly in count
        // and order, which the index-by-index comparison in OnCheckData relies on.
        TableList.Clear();
        foreach (CalRecord item in FxModel.CtrlLux.TableCal.TableCal)
        {
            // Each row receives this editor as its owner, the same way rows are created in
            // OnDefault and by the Add command.
            RowCalTable row = new RowCalTable(item.Reference, item.Measure, item.Level, this);
            TableList.Add(row);
        }
        FailState = FxModel.CtrlLux.FailState.CurrentValue;
        TimerManualMode = FxModel.CtrlLux.TimerManual.CurrentValue;
        DisableManualWhenOff = FxModel.CtrlLux.DisableManualWhenOff.CurrentValue;
        ActionReturnConstant?.Refresh();
    }
    /// <summary>
    /// Loads model defaults into the editable copies only. The model itself is untouched until
    /// OnSave, where OnCheckData will see the differences and write them.
    /// </summary>
    protected override void OnDefault()
    {
        if (FxModel == null)
            return;

        DayLightK = FxModel.CtrlLux.DayLightK.Default;
        Top = FxModel.CtrlLux.Top.Default;
        MasterMin = FxModel.CtrlLux.MasterMin.Default;
        SlaveMin1 = FxModel.CtrlLux.SlaveMin1.Default;
        SlaveMin2 = FxModel.CtrlLux.SlaveMin2.Default;
        TableList.Clear();
        // The default table comes from the model's calibration table object and is copied row by
        // row, so later edits never change that list.
        IList<CalRecord> table = FxModel.CtrlLux.TableCal.GetDefautlTable();
        TableList.Clear();
        foreach (CalRecord item in table)
        {
            RowCalTable row = new RowCalTable(item.Reference, item.Measure, item.Level, this);
            TableList.Add(row);
        }
        FailState = FxModel.CtrlLux.FailState.Default;
        TimerManualMode = FxModel.CtrlLux.TimerManual.Default;
        DisableManualWhenOff = FxModel.CtrlLux.DisableManualWhenOff.Default;
        ActionReturnConstant?.Default();

    }
    /// <summary>
    /// Reads the dynamic settings; if the model is missing or the settings are not the smart-light
    /// kind, zone visibility keeps its previous value.
    /// </summary>
    protected override void OnRefresh()
    {
        if (FxModel?.GetDynamicSettings() is not DynamicSettingsSmartLight ds)
            return;

        // WorkMode is read as a set of flag bits, and each zone's inputs depend only on their own
        // bit. For example, with only Zone1Activation set, zone 1 is shown and zone 2 collapsed.
        SmartLightEnum.CfgFlagEnum cfgFlag = (SmartLightEnum.CfgFlagEnum)ds.WorkMode;
        Zone1Visibility = cfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.Zone1Activation) ? Visibility.Visible : Visibility.Collapsed;
        Zone2Visibility = cfgFlag.HasFlag(SmartLightEnum.CfgFlagEnum.Zone2Activation) ? Visibility.Visible : Visibility.Collapsed;

        ActionReturnConstant?.Refresh();
    }
    /// <summary>
    /// Returns whether the editable copies differ from the model. It also has side effects: in
    /// calibration mode it updates checked rows and CalTimeout, and otherwise it re-evaluates
    /// CanCal.
    /// </summary>
    protected override bool OnCheckData()
    {
        if (FxModel == null)
            return _changed;

        // During calibration each checked row receives the room's live lux reading, or 0 when
        // LuxInv is true for the room status.
        if (CalEnable)
            foreach (RowCalTable row in TableList.Where(o => o.Checked))
            {
                if (FxModel.RoomLightStatus.LuxInv.CurrentValue)
                {
                    row.LuxRoom = 0;
                    continue;
                }
                row.LuxRoom = FxModel.RoomLightStatus.Lux.CurrentValue;
            }

        // In calibration mode the method returns the previous _changed without recomputing.
        // Because of this early return, the CanCal re-evaluation at the end runs only outside
        // calibration mode.
        if (CalEnable)
        {
            CalTimeout = FxModel.CtrlLuxStatus.TimerCalibrationLive.CurrentValue;
            return _changed;
        }
        _changed = false;
        // Doubles are compared with a tolerance. For example, 0.75 against 0.750004 differs by
        // 0.000004 and counts as unchanged, while 0.75 against 0.7501 counts as changed.
        _changed |= Math.Abs(DayLightK - FxModel.CtrlLux.DayLightK.CurrentValue) > 0.00001;
        _changed |= Top != FxModel.CtrlLux.Top.CurrentValue;
        _changed |= MasterMin != FxModel.CtrlLux.MasterMin.CurrentValue;
        _changed |= SlaveMin1 != FxModel.CtrlLux.SlaveMin1.CurrentValue;
        _changed |= SlaveMin2 != FxModel.CtrlLux.SlaveMin2.CurrentValue;
        // A row count mismatch marks the table as changed before any per-record check is made.
        _changed |= FxModel.CtrlLux.TableCal.TableCal.Count != TableList.Count;
        _changed |= FailState != FxModel.CtrlLux.FailState.CurrentValue;
        _changed |= TimerManualMode != FxModel.CtrlLux.TimerManual.CurrentValue;
        _changed |= DisableManualWhenOff != FxModel.CtrlLux.DisableManualWhenOff.CurrentValue;
        // The action panel and per-record checks run only when everything above matched. Since a
        // count mismatch already sets _changed, the loop runs only with equal counts, so
        // TableList[i] stays in range.
        if (!_changed)
        {
            if (ActionReturnConstant != null)
                _changed |= ActionReturnConstant.GetModified();
            int i = 0;
            foreach (CalRecord cal in FxModel.CtrlLux.TableCal.TableCal)
            {
                _changed |= cal.Reference != TableList[i].Reference;
                _changed |= cal.Measure != TableList[i].Measure;
                _changed |= cal.Level != TableList[i].Level;
                i++;
            }
        }
        

        // CanCal is recomputed from the live installation state and LiveMode. If it turns false,
        // CalEnable drops to false through the &=, and its setter unchecks every row.
        bool state = true;
        state &= CtrlManager.GetInstallationStateTaskLive();
        state &= LiveMode;
        CanCal = state;
        CalEnable &= CanCal;
        return _changed;
    }
    /// <summary>
    /// Writes the editable copies back to the model and, in live mode, sends the lux-control
    /// parameter block to the controller.
    /// </summary>
    protected override void OnSave()
    {
        if (FxModel == null)
            return;

        // Nothing is written unless OnCheckData reports a difference. In calibration mode that
        // answer is the flag from the last full comparison.
        if (OnCheckData())
        {
            FxModel.CtrlLux.DayLightK.Value = DayLightK;
            FxModel.CtrlLux.Top.Value = Top;
            FxModel.CtrlLux.MasterMin.Value = MasterMin;
            FxModel.CtrlLux.SlaveMin1.Value = SlaveMin1;
            FxModel.CtrlLux.SlaveMin2.Value = SlaveMin2;
            // The stored table is replaced whole: existing records are cleared and one new
            // CalRecord is added per row, in list order.
            FxModel.CtrlLux.TableCal.TableCal.Clear();
            foreach (RowCalTable row in TableList)
            {
                FxModel.CtrlLux.TableCal.TableCal.Add(
                                                      new CalRecord(row.Reference, row.Measure, row.Level));
            }
            FxModel.CtrlLux.FailState.Value = FailState;
            FxModel.CtrlLux.TimerManual.Value = TimerManualMode;
            FxModel.CtrlLux.DisableManualWhenOff.Value = DisableManualWhenOff;
            // The as cast yields null if the panel returns a command that is not an
            // ActionSmartLight.
            FxModel.CtrlLux.ActionReturnConstant.Cmd = ActionReturnConstant.SaveAndGetCommand() as ActionSmartLight;

            // Offline, the model is updated but nothing is sent.
            if (IsLive)
            {
                OptManager.SendParameterDataToController(FxModel.CtrlLux.ParameterId.Value);
            }
        }
    }

    /// <summary>
    /// Handles the table and help panel buttons; unrecognized command strings are ignored.
    /// </summary>
    protected override void OnPanelCmdExecute(string cmd)
    {
        switch (cmd)
        {
            case "Add":
                    // Appends a row with Reference 100, Measure 100 and Level 30, in the same
                    // constructor order OnReload uses.
                    TableList.Add(new RowCalTable(100,100,30,this));
                break;
            case "Delete":
                // Delete acts only on the selected row; with no selection nothing happens.
                if (RowSelected != null)
                {
                    TableList.Remove(RowSelected);
                }
                break;
            case "RefreshCalOn":
                // Resends calibration for the first checked row. When no row is checked,
                // FirstOrDefault gives null and SendCalCmd returns at once.
                SendCalCmd(TableList.FirstOrDefault(o => o.Checked));
                break;
            case "Help":
                WebHelpLink? webHelpLink = new WebHelpLink(Links.Functions.SmartLight.Calibration);
                webHelpLink?.OpenLink();
                break;
            default:
                return;
        }
    }
    #endregion
    #region Fields affectation
    /// <summary>
    /// Every property below follows the same pattern: setting an equal value returns without
    /// raising PropertyChanged, and a new value stores and notifies.
    /// </summary>
    public AsyncObservableCollection<RowCalTable> TableList
    {
        get => _tableList;
        set
        {
            if (Equals(_tableList, value))
                return;
            _tableList = value;
            OnPropertyChanged();
        }
    }
    public RowCalTable RowSelected
    {
        get => _rowSelected;
        set
        {
            if (Equals(_rowSelected, value))
                return;
            _rowSelected = value;
            OnPropertyChanged();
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
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// The setter notifies on exact inequality, while OnCheckData treats differences up to 0.00001
    /// as no change.
    /// </summary>
    public double DayLightK
    {
        get => _dayLightK;
        set
        {
            if (_dayLightK == value)
                return;
            _dayLightK = value;
            OnPropertyChanged();
        }
    }
    public double DayLightKMin
    {
        get => _dayLightKMin;
        set
        {
            if (_dayLightKMin == value)
                return;
            _dayLightKMin = value;
            OnPropertyChanged();
        }
    }
    public double DayLightKMax
    {
        get => _dayLightKMax;
        set
        {
            if (_dayLightKMax == value)
                return;
            _dayLightKMax = value;
            OnPropertyChanged();
        }
    }
    public string DayLightKTxt
    {
        get => _dayLightKTxt;
        set
        {
            if (string.Equals(_dayLightKTxt, value, StringComparison.Ordinal))
                return;
            _dayLightKTxt = value;
            OnPropertyChanged();
        }
    }
    public int Top
    {
        get => _top;
        set
        {
            if (_top == value)
                return;
            _top = value;
            OnPropertyChanged();
        }
    }
    public int TopMin
    {
        get => _topMin;
        set
        {
            if (_topMin == value)
                return;
            _topMin = value;
            OnPropertyChanged();
        }
    }
    public int TopMax
    {
        get => _topMax;
        set
        {
            if (_topMax == value)
                return;
            _topMax = value;
            OnPropertyChanged();
        }
    }
    public string TopTxt
    {
        get => _topTxt;
        set
        {
            if (string.Equals(_topTxt, value, StringComparison.Ordinal))
                return;
            _topTxt = value;
            OnPropertyChanged();
        }
    }
    public int MasterMin
    {
        get => _masterMin;
        set
        {
            if (_masterMin == value)
                return;
            _masterMin = value;
            OnPropertyChanged();
        }
    }
    public int MasterMinMin
    {
        get => _masterMinMin;
        set
        {
            if (_masterMinMin == value)
                return;
            _masterMinMin = value;
            OnPropertyChanged();
        }
    }
    public int MasterMinMax
    {
        get => _masterMinMax;
        set
        {
            if (_masterMinMax == value)
                return;
            _masterMinMax = value;
            OnPropertyChanged();
        }
    }
    public string MasterMinTxt
    {
        get => _masterMinTxt;
        set
        {
            if (string.Equals(_masterMinTxt, value, StringComparison.Ordinal))
                return;
            _masterMinTxt = value;
            OnPropertyChanged();
        }
    }
    public int SlaveMin1
    {
        get => _slaveMin1;
        set
        {
            if (_slaveMin1 == value)
                return;
            _slaveMin1 = value;
            OnPropertyChanged();
        }
    }
    public int SlaveMin1Min
    {
        get => _slaveMin1Min;
        set
        {
            if (_slaveMin1Min == value)
                return;
            _slaveMin1Min = value;
            OnPropertyChanged();
        }
    }
    public int SlaveMin1Max
    {
        get => _slaveMin1Max;
        set
        {
            if (_slaveMin1Max == value)
                return;
            _slaveMin1Max = value;
            OnPropertyChanged();
        }
    }
    public string SlaveMin1Txt
    {
        get => _slaveMin1Txt;
        set
        {
            if (string.Equals(_slaveMin1Txt, value, StringComparison.Ordinal))
                return;
            _slaveMin1Txt = value;
            OnPropertyChanged();
        }
    }
    public int SlaveMin2
    {
        get => _slaveMin2;
        set
        {
            if (_slaveMin2 == value)
                return;
            _slaveMin2 = value;
            OnPropertyChanged();
        }
    }
    public int SlaveMin2Min
    {
        get => _slaveMin2Min;
        set
        {
            if (_slaveMin2Min == value)
                return;
            _slaveMin2Min = value;
            OnPropertyChanged();
        }
    }
    public int SlaveMin2Max
    {
        get => _slaveMin2Max;
        set
        {
            if (_slaveMin2Max == value)
                return;
            _slaveMin2Max = value;
            OnPropertyChanged();
        }
    }
    public string SlaveMin2Txt
    {
        get => _slaveMin2Txt;
        set
        {
            if (string.Equals(_slaveMin2Txt, value, StringComparison.Ordinal))
                return;
            _slaveMin2Txt = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// Set by OnRefresh from the Zone1Activation bit of the work mode.
    /// </summary>
    public Visibility Zone1Visibility
    {
        get => _zone1Visibility;
        set
        {
            if (_zone1Visibility == value)
                return;
            _zone1Visibility = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// Set by OnRefresh from the Zone2Activation bit of the work mode.
    /// </summary>
    public Visibility Zone2Visibility
    {
        get => _zone2Visibility;
        set
        {
            if (_zone2Visibility == value)
                return;
            _zone2Visibility = value;
            OnPropertyChanged();
        }
    }
    public int FailState
    {
        get => _failState;
        set
        {
            if (_failState == value)
                return;
            _failState = value;
            OnPropertyChanged();
        }
    }
    public int FailStateMin
    {
        get => _failStateMin;
        set
        {
            if (_failStateMin == value)
                return;
            _failStateMin = value;
            OnPropertyChanged();
        }
    }
    public int FailStateMax
    {
        get => _failStateMax;
        set
        {
            if (_failStateMax == value)
                return;
            _failStateMax = value;
            OnPropertyChanged();
        }
    }
    public string FailStateTxt
    {
        get => _failStateTxt;
        set
        {
            if (string.Equals(_failStateTxt, value, StringComparison.Ordinal))
                return;
            _failStateTxt = value;
            OnPropertyChanged();
        }
    }
    public int TimerManualMode
    {
        get => _timerManualMode;
        set
        {
            if (_timerManualMode == value)
                return;
            _timerManualMode = value;
            OnPropertyChanged();
        }
    }
    public int TimerManualModeMin
    {
        get => _timerManualModeMin;
        set
        {
            if (_timerManualModeMin == value)
                return;
            _timerManualModeMin = value;
            OnPropertyChanged();
        }
    }
    public int TimerManualModeMax
    {
        get => _timerManualModeMax;
        set
        {
            if (_timerManualModeMax == value)
                return;
            _timerManualModeMax = value;
            OnPropertyChanged();
        }
    }
    public string TimerManualModeTxt
    {
        get => _timerManualModeTxt;
        set
        {
            if (string.Equals(_timerManualModeTxt, value, StringComparison.Ordinal))
                return;
            _timerManualModeTxt = value;
            OnPropertyChanged();
        }
    }
    public bool DisableManualWhenOff
    {
        get => _disableManualWhenOff;
        set
        {
            if (_disableManualWhenOff == value)
                return;
            _disableManualWhenOff = value;
            OnPropertyChanged();
        }
    }
    public string DisableManualWhenOffTxt
    {
        get => _disableManualWhenOffTxt;
        set
        {
            if (string.Equals(_disableManualWhenOffTxt, value, StringComparison.Ordinal))
                return;
            _disableManualWhenOffTxt = value;
            OnPropertyChanged();
        }
    }
    public ActionPanelViewModel ActionReturnConstant
    {
        get => _actionReturnConstant;
        set
        {
            if (Equals(_actionReturnConstant, value))
                return;
            _actionReturnConstant = value;
            OnPropertyChanged();
        }
    }
    public string ActionReturnConstantTxt
    {
        get => _actionReturnConstantTxt;
        set
        {
            if (string.Equals(_actionReturnConstantTxt, value, StringComparison.Ordinal))
                return;
            _actionReturnConstantTxt = value;
            OnPropertyChanged();
        }
    }
    public ImageSource ImageHelper
    {
        get => _imageHelper;
        set
        {
            if (Equals(_imageHelper, value))
                return;
            _imageHelper = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// Re-entrancy guard for CheckChecked. While it is set, nested calls return without acting.
    /// </summary>
    private              bool        _disableUpdate;
    #endregion


    /// <summary>
    /// Reacts to a row's Checked change. It keeps at most one row checked, updates the in-progress
    /// indicator and sends the row's calibration state to the controller.
    /// </summary>
    public void CheckChecked(RowCalTable row)
    {
        if (row == null)
            return;
        // If unchecking other rows below calls back into this method, this return stops those
        // nested calls from unchecking or sending again.
        if (_disableUpdate)
            return;

        _disableUpdate = true;

        // Rows are renumbered 0..n-1 in list order before comparing. For example, with rows A, B,
        // C and A already checked, checking C gives indexes 0, 1, 2, A is unchecked, and only C
        // (index 2) stays checked.
        if (row.Checked)
        {
            int i = 0;
            foreach (RowCalTable rowCalTable in TableList)
            {
                rowCalTable.Index = i++;
            }
            // ToList materializes the matching rows first, so the collection is not enumerated
            // while rows are being unchecked.
            TableList.Where(o => o.Checked && o.Index != row.Index).ToList().ForEach(o => o.Checked = false);
        }
        // The indicator shows while any row remains checked and collapses once none is.
        CalInProgress = TableList.Any(o => o.Checked) ? Visibility.Visible : Visibility.Collapsed;

        // force is true, so an uncheck is sent as well, with On set to false.
        SendCalCmd(row, true);
        _disableUpdate = false;
    }

    /// <summary>
    /// Copies a row's calibration state and the current thresholds into the calibration parameter
    /// block and sends it. It does nothing offline, and for an unchecked row unless forced.
    /// </summary>
    public void SendCalCmd(RowCalTable row, bool force = false)
    {
        if (row == null)
            return;
        if (!IsLive)
            return;

        if(!force && !row.Checked)
            return;

        // Top, MasterMin, SlaveMin1 and SlaveMin2 come from the editor's current values, which may
        // be unsaved, not from the stored model.
        FxModel.CtrlLuxCal.On.Value = row.Checked;
        FxModel.CtrlLuxCal.Index.Value = row.Index;
        FxModel.CtrlLuxCal.Level.Value = row.Level;
        FxModel.CtrlLuxCal.Reference.Value = row.Reference;
        FxModel.CtrlLuxCal.Top.Value = Top;
        FxModel.CtrlLuxCal.MasterMin.Value = MasterMin;
        FxModel.CtrlLuxCal.SlaveMin1.Value = SlaveMin1;
        FxModel.CtrlLuxCal.SlaveMin2.Value = SlaveMin2;

        // The whole calibration block is sent by its parameter id immediately, independent of
        // OnSave.
        OptManager.SendParameterDataToController(FxModel.CtrlLuxCal.ParameterId.Value);
    }

    /// <summary>
    /// Static shortcut to the controller manager singleton, used for the installation live state.
    /// </summary>
    private static ICtrlManager CtrlManager => FENTATIA.Model.CtrlManager.CtrlManager.Instance;
    private IObjectTypeManager ObjManager => ObjectTypeManager.Instance;
    /// <summary>
    /// Loads the image again on every read.
    /// </summary>
    public ImageSource SendImage => ObjManager.LoadImage("Command/SendToController.svg");
    private bool      _canCal;
    /// <summary>
    /// Whether calibration is possible now. The setter also derives CanCalVisibility, which
    /// additionally requires LiveMode.
    /// </summary>
    public  bool      CanCal
    {
        get => _canCal;
        set
        {
            if (_canCal != value)
            {
                _canCal = value;
                OnPropertyChanged(nameof(CanCal));
                CanCalVisibility = CanCal && LiveMode ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }


    /// <summary>
    /// Toggles calibration mode. Each change flips two opposite visibilities, pushes CalOn to every
    /// row and unchecks all rows, so both entering and leaving the mode start with no row checked.
    /// The loop needs TableList, which OnLoad creates.
    /// </summary>
    public bool CalEnable
    {
        get => _calEnable;
        set
        {
            if (_calEnable != value)
            {
                _calEnable = value;
                OnPropertyChanged(nameof(CalEnable));
                CalEnableVisibility = CalEnable ? Visibility.Visible : Visibility.Collapsed;
                SetEnableVisibility = !CalEnable ? Visibility.Visible : Visibility.Collapsed;
                foreach (RowCalTable row in TableList)
                {
                    row.CalOn = CalEnable;
                }
                TableList.Where(o => o.Checked).ToList().ForEach(o => o.Checked = false);
            }
        }
    }
    private              bool        _calEnable;
    /// <summary>
    /// Collapsed until CanCal first becomes true.
    /// </summary>
    private              Visibility  _canCalVisibility = Visibility.Collapsed;
    public Visibility CanCalVisibility
    {
        get => _canCalVisibility;
        set
        {
            if (_canCalVisibility == value)
                return;
            _canCalVisibility = value;
            OnPropertyChanged();
        }
    }

    private              Visibility  _calEnableVisibility = Visibility.Collapsed;
    public Visibility CalEnableVisibility
    {
        get => _calEnableVisibility;
        set
        {
            if (_calEnableVisibility == value)
                return;
            _calEnableVisibility = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Left at the enum's default, which for WPF Visibility is Visible. The settings area therefore
    /// shows before CalEnable ever changes.
    /// </summary>
    private              Visibility  _setEnableVisibility;
    public Visibility SetEnableVisibility
    {
        get => _setEnableVisibility;
        set
        {
            if (_setEnableVisibility == value)
                return;
            _setEnableVisibility = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Set by CheckChecked: Visible while any row is checked.
    /// </summary>
    private              Visibility  _calInProgress = Visibility.Collapsed;
    public Visibility CalInProgress
    {
        get => _calInProgress;
        set
        {
            if (_calInProgress == value)
                return;
            _calInProgress = value;
            OnPropertyChanged();
        }
    }

    private              int         _calTimeout;
    /// <summary>
    /// Updated by OnCheckData from the live calibration timer status while calibration mode is on.
    /// </summary>
    public int CalTimeout
    {
        get => _calTimeout;
        set
        {
            if (_calTimeout == value)
                return;
            _calTimeout = value;
            OnPropertyChanged();
        }
    }
}
