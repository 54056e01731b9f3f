/*
 * Represents one line of the Excel import grid as a bindable view model, either a device or one of
 * that device's signals. Each constructor copies display values from the parsed Excel objects and
 * then sets the starting state. Setting State rebuilds the command cell's image, tooltip, enabled
 * flag and visibility through UpdateCmd, so the cell follows the state. Device rows leave Variable
 * and RowParKey null, while signal rows carry both Device and Variable and point to their device
 * through RowParKey.
 */
using System;
using System.Windows;
using System.Windows.Media;

using FENTATIA.Model.Excel.Object;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

using ObjEnum = FENTATIA.Model.ToolBehaviour.ObjectTypes.ObjectTypes.ObjEnum;
using LangExcel = FENTATIA.Localization.Keys.ModuleManager.Excel
    ;
namespace FENTATIA.UI.ModuleManager.Excel;

public class ExcelImportRow : BaseViewModel
{
    
    /// <summary>
    /// Owning import view model, given by either constructor; it is a plain public field, so
    /// assigning it raises no change notification.
    /// </summary>
    public  ExcelImportViewModel _vm;
    #region properties

    #region pas all
   
    private ExcelDevice _device;

    /// <summary>
    /// Parsed device the row comes from, set on device rows and signal rows alike, so Device alone
    /// does not tell the two kinds apart.
    /// </summary>
    public ExcelDevice Device
    {
        get => _device;
        internal set
        {
            if (Equals(_device, value))
                return;
            _device = value;
            
            OnPropertyChanged();
        }
    }

    private ExcelSignal _variable;

    /// <summary>
    /// Parsed signal on signal rows; it stays null on device rows, and that null is what the view
    /// model and UpdateCmd test to tell the kinds apart.
    /// </summary>
    public ExcelSignal Variable
    {
        get => _variable;
        internal set
        {
            if (Equals(_variable, value))
                return;
            _variable = value;
            OnPropertyChanged();
        }
    }
    private string _rowKey;

    /// <summary>
    /// Row identity: the device's ExcelRow on device rows, or device and signal ExcelRow joined
    /// with a dot on signal rows. String setters here compare ordinally, so keys that differ only
    /// by case count as different.
    /// </summary>
    public string RowKey
    {
        get => _rowKey;
        set
        {
            if (string.Equals(_rowKey, value, StringComparison.Ordinal))
                return;
            _rowKey = value;
            OnPropertyChanged();
        }
    }

    private string _rowParKey;

    /// <summary>
    /// Set only on signal rows, to the parent device's ExcelRow, which equals the parent row's
    /// RowKey; the view model finds a device's signals by matching this against it.
    /// </summary>
    public string RowParKey
    {
        get => _rowParKey;
        set
        {
            if (string.Equals(_rowParKey, value, StringComparison.Ordinal))
                return;
            _rowParKey = value;
            OnPropertyChanged();
        }
    }
    private string _partNumber;

    /// <summary>
    /// Filled only by the device constructor; signal rows leave it null.
    /// </summary>
    public string PartNumber
    {
        get => _partNumber;
        set
        {
            if (string.Equals(_partNumber, value, StringComparison.Ordinal))
                return;
            _partNumber = value;
            OnPropertyChanged();
        }
    }
    private string _snTxt;

    public string SinTxt
    {
        get => _snTxt;
        set
        {
            if (string.Equals(_snTxt, value, StringComparison.Ordinal))
                return;
            _snTxt = value;
            OnPropertyChanged();
        }
    }

    private string _name;

    public string Name
    {
        get => _name;
        set
        {
            if (string.Equals(_name, value, StringComparison.Ordinal))
                return;
            _name = value;
            OnPropertyChanged();
        }
    }

    private int _ordinal;

    /// <summary>
    /// Signal position copied from the signal; device rows keep 0.
    /// </summary>
    public int Ordinal
    {
        get => _ordinal;
        set
        {
            if (_ordinal == value)
                return;
            _ordinal = value;
            OnPropertyChanged();
        }
    }

    private string _direction;

    /// <summary>
    /// Text form of the signal's direction, produced with ToString; null on device rows.
    /// </summary>
    public string Direction
    {
        get => _direction;
        set
        {
            if (string.Equals(_direction, value, StringComparison.Ordinal))
                return;
            _direction = value;
            OnPropertyChanged();
        }
    }

    private string _locationPath;

    public string LocationPath
    {
        get => _locationPath;
        set
        {
            if (string.Equals(_locationPath, value, StringComparison.Ordinal))
                return;
            _locationPath = value;
            OnPropertyChanged();
        }
    }

    private ObjEnum _objEnum;

    /// <summary>
    /// Object type of the device or signal; when focusing the project tree, the view model uses a
    /// signal row's value in place of its device's.
    /// </summary>
    public ObjEnum ObjEnum
    {
        get => _objEnum;
        set
        {
            if (_objEnum == value)
                return;
            _objEnum = value;
            OnPropertyChanged();
        }
    }

    private ExcelRowState _state;

    /// <summary>
    /// Import status of the row; both constructors start it at S01PnErr, and the view model's
    /// status check replaces it later.
    /// </summary>
    public ExcelRowState State
    {
        get => _state;
        set
        {
            if (_state != value)
            {
                _state = value;
                OnPropertyChanged();
                // UpdateCmd runs after the change notification and only when the value really
                // changes, so the four Cmd properties are refreshed once per state change.
                UpdateCmd(this);
            }
        }
    }
    
    #endregion
    
    #region cmd

    private ImageSource _cmdImage;

    /// <summary>
    /// Icon for the command cell, loaded by UpdateCmd from an SVG resource path through
    /// ObjectTypeManager.
    /// </summary>
    public ImageSource CmdImage
    {
        get => _cmdImage;
        set
        {
            if (Equals(_cmdImage, value))
                return;
            _cmdImage = value;
            OnPropertyChanged();
        }
    }

    
    private string _cmdTooltip;

    /// <summary>
    /// Status entry that UpdateCmd takes from the Excel localization keys, named after the current
    /// state.
    /// </summary>
    public string CmdTooltip
    {
        get => _cmdTooltip;
        set
        {
            if (string.Equals(_cmdTooltip, value, StringComparison.Ordinal))
                return;
            _cmdTooltip = value;
            OnPropertyChanged();
        }
    }

    private bool _cmdEnable;

    /// <summary>
    /// Every branch of UpdateCmd sets this to true.
    /// </summary>
    public bool CmdEnable
    {
        get => _cmdEnable;
        set
        {
            if (_cmdEnable == value)
                return;
            _cmdEnable = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Starts collapsed, so the command cell stays hidden until UpdateCmd decides otherwise.
    /// </summary>
    private Visibility _cmdVisibility = Visibility.Collapsed ;

    public Visibility CmdVisibility
    {
        get => _cmdVisibility;
        set
        {
            if (_cmdVisibility == value)
                return;
            _cmdVisibility = value;
            OnPropertyChanged();
        }
    }
    
    
    #endregion
        
    #endregion

    #region constructor

    /// <summary>
    /// Builds a device row: RowKey comes from the device's ExcelRow, and RowParKey and Variable
    /// stay null.
    /// </summary>
    public ExcelImportRow(ExcelDevice dev,ExcelImportViewModel vm)
    {
        _vm = vm;
        
        RowKey = dev.ExcelRow ;
        Device = dev;
        PartNumber = dev.PartNumber;
        SinTxt = dev.Sin;
        Name = dev.Name;
        ObjEnum = dev.ObjEnum;
        LocationPath = dev.LocationPath;
        // Assigned last because its setter runs UpdateCmd, which reads Variable to pick the
        // visibility.
        State = ExcelRowState.S01PnErr;
    }

    /// <summary>
    /// Builds a signal row under dev. Example: device ExcelRow "12" and signal ExcelRow "3" give
    /// RowParKey "12" and RowKey "12.3", so the view model finds this row by matching RowParKey
    /// with the device row's RowKey "12".
    /// </summary>
    public ExcelImportRow(ExcelSignal sig, ExcelDevice dev, ExcelImportViewModel vm)
    {
        _vm = vm;
        RowParKey =  dev.ExcelRow ;
        RowKey = dev.ExcelRow + "." + sig.ExcelRow;

        Device = dev;
        Variable = sig; 
        
        Name = sig.Name;
        Ordinal = sig.Ordinal;
        Direction = sig.Direction.ToString();
        ObjEnum = sig.ObjEnum;
        State = ExcelRowState.S01PnErr;
    }

    #endregion

    #region partes pa las celdas

    /// <summary>
    /// Maps the state to the command cell. Device states S01 to S08 show the cell only on device
    /// rows (Variable null), S09Sig always hides it, and signal states S10 to S13 show it only on
    /// signal rows. Icons: ImportError for the error states, Command/Add for S05, S09 and S10,
    /// ImportOk for S06 and S11, and ImportUpdate for S07 and S12.
    /// </summary>
    private static void UpdateCmd(ExcelImportRow row)
    {
        switch (row.State)
        {
            // The default branch covers S01PnErr and any state without its own case, giving the
            // error icon and the S01PnErr tooltip.
            default:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("ModuleManager/ImportError.svg") ;
                row.CmdTooltip =  LangExcel.Status.S01PnErr ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable == null? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S02SinErr:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("ModuleManager/ImportError.svg") ;
                row.CmdTooltip =  LangExcel.Status.S02SinErr ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable == null? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S03SinNull:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("ModuleManager/ImportError.svg") ;
                row.CmdTooltip =  LangExcel.Status.S03SinNull ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable == null? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S04SinExistExcel:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("ModuleManager/ImportError.svg") ;
                row.CmdTooltip =  LangExcel.Status.S04SinExistExcel ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable == null? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S05SinNew:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("Command/Add.svg") ;
                row.CmdTooltip =  LangExcel.Status.S05SinNew ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable == null? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S06SinExist:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("ModuleManager/ImportOk.svg") ;
                row.CmdTooltip =  LangExcel.Status.S06SinExist ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable == null? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S07SinExistDiff:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("ModuleManager/ImportUpdate.svg") ;
                row.CmdTooltip =  LangExcel.Status.S07SinExistDiff ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable == null? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S08SinDuplicated:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("ModuleManager/ImportError.svg") ;
                row.CmdTooltip =  LangExcel.Status.S08SinDuplicated ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable == null? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            // Hidden on both row kinds, whatever Variable holds.
            case ExcelRowState.S09Sig:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("Command/Add.svg") ;
                row.CmdTooltip =  LangExcel.Status.S09Sig ;
                row.CmdEnable =  true ;
                row.CmdVisibility = Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S10SigNew:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("Command/Add.svg") ;
                row.CmdTooltip =  LangExcel.Status.S10SigNew ;
                row.CmdEnable =  true ;
                // The condition is reversed from the device states, so only signal rows show the
                // cell.
                row.CmdVisibility = row.Variable != null ? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S11SigExist:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("ModuleManager/ImportOk.svg") ;
                row.CmdTooltip =  LangExcel.Status.S11SigExist ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable != null? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S12SigExistDiff:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("ModuleManager/ImportUpdate.svg") ;
                row.CmdTooltip =  LangExcel.Status.S12SigExistDiff ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable != null? Visibility.Visible : Visibility.Collapsed ;
                break;
            
            case ExcelRowState.S13SigErr:
                row.CmdImage =  ObjectTypeManager.Instance.LoadImage("ModuleManager/ImportError.svg") ;
                row.CmdTooltip =  LangExcel.Status.S13SigErr ;
                row.CmdEnable =  true ;
                row.CmdVisibility = row.Variable != null? Visibility.Visible : Visibility.Collapsed ;
                break;
        }
    }
    
    #endregion
        
}
