/*
 * Drives the module manager's Excel import panel by loading a workbook into one flat list of
 * device rows, each followed by its signal rows, and comparing them with the current project. Open
 * parses on a background task through ExcelManager, and then UpdateExist has the module manager
 * helper re-evaluate each device row. Panel commands add new modules or update changed ones in the
 * project tree, then rerun UpdateExist so that row states and the AddAll button follow. The
 * constructor subscribes to progress and log events, and Close releases those subscriptions.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

using DevExpress.Xpf.Grid;

using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.Events;
using FENTATIA.Model.Excel;
using FENTATIA.Model.WorkSpace ;

using EventsExcel = FENTATIA.Model.Excel.Events;
using ModuleManagerHelper = FENTATIA.UI.ModuleManager.ProjectItems.ExcelHelper;
using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;

namespace FENTATIA.UI.ModuleManager.Excel;

public class ExcelImportViewModel : BaseViewModel
{
    #region attributes

    private string _fileName;
    
    /// <summary>
    /// Owning module manager; it supplies the project tree (ProjectItems) for focus, add and update
    /// calls, and it receives the log lines.
    /// </summary>
    private readonly ModuleManagerViewModel _mmvm;
    /// <summary>
    /// Subscription handles returned by the event service, kept so Close can unsubscribe both.
    /// </summary>
    private readonly int _evt1;
    private readonly int _evt2;
    
    /// <summary>
    /// These accessors read the shared instances on every use; EvtService asks the factory each
    /// time.
    /// </summary>
    private static ExcelManager ExcelManager =>
        ExcelManager.Instance;
    
    protected static FENTATIA.Model.WorkSpace.WorkSpace WorkSpace =>
        FENTATIA.Model.WorkSpace.WorkSpace.Instance;
    
    private static IEventService EvtService =>
        FactoryEventService.GetEventService();
    
    #endregion

    #region constructor

    /// <summary>
    /// Subscribes before any import starts, so progress and log events raised during a later Open
    /// reach this instance.
    /// </summary>
    public ExcelImportViewModel(ModuleManagerViewModel mmvm)
    {
        _mmvm = mmvm;
        PanelCmd = new PanelCommand(this);
        ExcelItems = new AsyncObservableCollection<ExcelImportRow>();
        
        _evt1 = EvtService.Subscribe(OnExcelEvent, EventsExcel.ExcelProgressEvent.Name, BaseEventFilter.FilterRules.Ignore);
        _evt2 = EvtService.Subscribe(OnExcelLogEvent, EventsExcel.ExcelLogEvent.Name, BaseEventFilter.FilterRules.Ignore);
    }

    #endregion

    #region properties

    private PanelCommand _panelCmd;

    public PanelCommand PanelCmd
    {
        get => _panelCmd;
        set
        {
            if (Equals(_panelCmd, value))
                return;
            _panelCmd = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Starts hidden; ToggleSearchPanel switches only between Always and Never.
    /// </summary>
    private ShowSearchPanelMode _searchPanelMode = ShowSearchPanelMode.Never;

    public ShowSearchPanelMode SearchPanelMode
    {
        get => _searchPanelMode;
        set
        {
            if (_searchPanelMode == value)
                return;
            _searchPanelMode = value;
            OnPropertyChanged();
        }
    }

    private bool _addAllIsEnable;

    /// <summary>
    /// Recomputed by UpdateExist: true when at least one device row is in S05SinNew after the
    /// check.
    /// </summary>
    public bool AddAllIsEnable
    {
        get => _addAllIsEnable;
        set
        {
            if (_addAllIsEnable == value)
                return;
            _addAllIsEnable = value;
            OnPropertyChanged();
        }
    }
    
    private AsyncObservableCollection<ExcelImportRow> _excelItems;

    public AsyncObservableCollection<ExcelImportRow> ExcelItems
    {
        get => _excelItems;
        set
        {
            if (Equals(_excelItems, value))
                return;
            _excelItems = value;
            OnPropertyChanged();
        }
    }

    private ExcelImportRow _selectedItem;
    
    /// <summary>
    /// A new non-null selection focuses the project-tree item with the device's part number and
    /// Sin. For a signal row the signal's ObjEnum replaces the device's type. Clearing the
    /// selection leaves the focus as it was.
    /// </summary>
    public ExcelImportRow SelectedItem
    {
        get => _selectedItem;
        set
        {
            if (_selectedItem != value)
            {
                _selectedItem = value;
                OnPropertyChanged();

                if (SelectedItem != null && SelectedItem.Device != null)
                {
                    var pn = SelectedItem.Device?.PartNumber;
                    var sn = SelectedItem.Device?.Sin;
                    var type = SelectedItem.Device?.ObjEnum ?? ObjEnum.Default; 
                    
                    if (SelectedItem.Variable != null)
                        type = SelectedItem.Variable.ObjEnum;
                    
                    ModuleManagerHelper.SetFocus(pn, sn, type, _mmvm.ProjectItems);
                }
            }
        }
    }
    
    private int _barTotal;

    public int BarTotal
    {
        get => _barTotal;
        set
        {
            if (_barTotal == value)
                return;
            _barTotal = value;
            OnPropertyChanged();
        }
    }

    private int _barProgress;

    public int BarProgress
    {
        get => _barProgress;
        set
        {
            if (_barProgress == value)
                return;
            _barProgress = value;
            OnPropertyChanged();
        }
    }

    private string _barString;

    public string BarString
    {
        get => _barString;
        set
        {
            if (string.Equals(_barString, value, StringComparison.Ordinal))
                return;
            _barString = value;
            OnPropertyChanged();
        }
    }

    private Visibility _barVisibility;

    public Visibility BarVisibility
    {
        get => _barVisibility;
        set
        {
            if (_barVisibility == value)
                return;
            _barVisibility = value;
            OnPropertyChanged();
        }
    }
    #endregion

    #region methods publics

    /// <summary>
    /// Resets the grid and the progress bar on the calling thread, then imports on a thread-pool
    /// task, so Open returns before any row exists. Change notifications stay off while rows are
    /// added, and the bound data is refreshed once at the end.
    /// </summary>
    public void Open(string fileName)
    {
        _fileName = fileName;
        AddAllIsEnable = false;

        ExcelItems.Clear();

        BarTotal = 0;
        BarProgress = 0;
        BarString = string.Empty;
        BarVisibility = Visibility.Collapsed;

        var importTask = new Task(() =>
        {
            ExcelItems.IsNotificationEnabled = false;

            ExcelManager.FileImport(_fileName);
            ExcelManager.BuildDevices();

            foreach (var dev in ExcelManager.GetDevices())
            {
                var row = new ExcelImportRow(dev, this);

                ExcelItems.Add(row);

                // Signal rows are added right after their device row, so in the list each device
                // is followed by its own signals.
                foreach (var sig in dev.Signals)
                    ExcelItems.Add(new ExcelImportRow(sig, dev, this));
            }

            ExcelItems.IsNotificationEnabled = true;
            ExcelItems.RefreshBoundData();
            
            // Runs only after all rows exist, because UpdateExist looks up each device's signals
            // across the whole list.
            UpdateExist();
        });

        importTask.Start();
    }
    
    /// <summary>
    /// Releases the two subscriptions made by the constructor.
    /// </summary>
    public void Close()
    {
        EvtService.UnSubscribe(_evt1);
        EvtService.UnSubscribe(_evt2);
    }

    #endregion

    #region managers

    /// <summary>
    /// Ignores a null argument and any event that is not an ExcelProgressEvent. Example: Max 200
    /// and Actual 50 give BarTotal 200, BarProgress 50 and the text "50/200", and the bar becomes
    /// visible.
    /// </summary>
    private void OnExcelEvent(IEventArgs ea)
    {
        if ((ea?.Event as EventsExcel.ExcelProgressEvent) is not { } e)
            return;
        
        BarTotal = e.Max;
        BarProgress = e.Actual;
        BarString = $"{BarProgress}/{BarTotal}";
        BarVisibility=Visibility.Visible;
    }
    
    private void OnExcelLogEvent(IEventArgs ea)
    {
        if ((ea?.Event as EventsExcel.ExcelLogEvent) is not { } e)
            return;
        
        // Forwards the level and text to the module manager log, tagged with the source "Excel".
        _mmvm.AddToLog(e.Level, e.Log,"Excel");
         
    }

    #endregion

    #region panel commands

    /// <summary>
    /// Runs the panel button named by cmd; null or empty strings and unknown names do nothing.
    /// </summary>
    public void PanelCmdExecute(string cmd)
    {
        if (string.IsNullOrEmpty(cmd))
            return;

        switch (cmd)
        {
            case "AddAll":
                {
                    // The first pass adds every S05SinNew row as a new module with all of its
                    // signal rows, and one AddModuleInit/AddModuleClose pair on the current
                    // project item wraps the whole batch.
                    var newDevices =
                    (from o in ExcelItems
                     where o.Device != null && o.State == ExcelRowState.S05SinNew
                     select o).ToList();

                    if (newDevices.Any())
                    {
                        var project = _mmvm.ProjectItems.CurrentItem;

                        ModuleManagerHelper.AddModuleInit(_mmvm.ProjectItems, project);

                        foreach (var dev in newDevices)
                        {
                            var signals = (from o in ExcelItems
                                       where o.RowParKey == dev.RowKey && o.Variable != null
                                       select o).ToList();

                            ModuleManagerHelper.AddModule(dev, signals, _mmvm.ProjectItems);
                        }

                        ModuleManagerHelper.AddModuleClose(_mmvm.ProjectItems);
                        // Re-evaluated before looking for changed devices, so the second query
                        // sees the statuses as they are after the additions.
                        UpdateExist();
                    }

                    // The second pass updates S07SinExistDiff modules and passes only their signal
                    // rows that are in S12SigExistDiff.
                    var changedDevices =
                    (from o in ExcelItems
                     where o.Device != null && o.State == ExcelRowState.S07SinExistDiff
                     select o).ToList();

                    if (!changedDevices.Any())
                        break;

                    foreach (var dev in changedDevices)
                    {
                        var signals = (from o in ExcelItems
                                   where o.RowParKey == dev.RowKey && o.Variable != null && o.State == ExcelRowState.S12SigExistDiff
                                   select o).ToList();
                        
                        ModuleManagerHelper.UpdateModule(dev, signals, _mmvm.ProjectItems);
                    }

                    UpdateExist();
                    break;
                }

            case "AddRow":
                {
                    // Acts only on the selected row, and only for three states; any other state
                    // leaves the project as it is.
                    if (SelectedItem == null)
                        break;

                    // A new module gets the same Init, Add and Close sequence as AddAll, but for
                    // this one device and all of its signals.
                    if (SelectedItem.State == ExcelRowState.S05SinNew)
                    {
                        var project = _mmvm.ProjectItems.CurrentItem;
                        
                        ModuleManagerHelper.AddModuleInit(_mmvm.ProjectItems, project);

                        var signals = (from o in ExcelItems
                                   where o.RowParKey == SelectedItem.RowKey && o.Variable != null
                                   select o).ToList();

                        ModuleManagerHelper.AddModule(SelectedItem, signals, _mmvm.ProjectItems);
                        ModuleManagerHelper.AddModuleClose(_mmvm.ProjectItems);
                        
                        UpdateExist();
                    }
                    else if (SelectedItem.State == ExcelRowState.S07SinExistDiff)
                    {
                        // A changed module is updated with only its differing signal rows.
                        var signals = (from o in ExcelItems
                                   where o.RowParKey == SelectedItem.RowKey && o.Variable != null && o.State == ExcelRowState.S12SigExistDiff
                                   select o).ToList();

                        ModuleManagerHelper.UpdateModule(SelectedItem, signals, _mmvm.ProjectItems);

                        UpdateExist();
                    }
                    else if (SelectedItem.State == ExcelRowState.S12SigExistDiff)
                    {
                        // For a changed signal, the parent is the row whose RowKey equals this
                        // row's RowParKey, and the signal list holds only the selected row, so the
                        // update receives just that one signal.
                        var dev = (from o in ExcelItems
                                   where o.RowKey == SelectedItem.RowParKey
                                   select o).FirstOrDefault();

                        var signals = (from o in ExcelItems
                                   where o.RowKey == SelectedItem.RowKey && o.Variable != null
                                   select o).ToList();

                        ModuleManagerHelper.UpdateModule(dev, signals, _mmvm.ProjectItems);

                        UpdateExist();
                    }

                    break;
                }

            case "ToggleSearchPanel":
                SearchPanelMode = (SearchPanelMode == ShowSearchPanelMode.Always)
                    ? ShowSearchPanelMode.Never
                    : ShowSearchPanelMode.Always;
                break;

            case "Check":
                UpdateExist();
                break;

            case "Help":
                // Opens the "ImportExcel" help topic through the web helper.
                FENTATIA.UI.Helpers.WebHelper.OpenHelper("ImportExcel");
                break;
        }
    }
    
    #endregion

    #region calculator

   
    /// <summary>
    /// Device rows are those with Device set and Variable null. Each one's signal rows are gathered
    /// by RowParKey and passed, with the full device-row list and the project tree, to
    /// UpdateDeviceStatus, after which the row's State is read. The flag is ORed over all rows, so
    /// one S05SinNew device enables AddAll, and with no device rows it stays false.
    /// </summary>
    public void UpdateExist()
    {
        var devs = (from o in ExcelItems where o.Device != null && o.Variable == null select o).ToList() ;

        var flag = false;
        
        foreach (var row in devs)
        {
            var sigs = (from o in ExcelItems
                where o.RowParKey == row.RowKey && o.Variable != null
                select o).ToList() ;
            
            ModuleManagerHelper.UpdateDeviceStatus(row, devs, sigs, _mmvm.ProjectItems);
            flag |= row.State == ExcelRowState.S05SinNew;
        }

        AddAllIsEnable = flag;
    }
    #endregion
}
