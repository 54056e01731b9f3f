/*
 * Drives the flyout that copies the driver tree row currently selected in DriverEditorViewModel.
 * Opening the panel reloads its fields from that row. The Copy command passes this object, with
 * its element name, copy count and address offset, to CopyDrvElement and then marks the editor
 * data as unsaved.
 */
using System.Windows;
using FENTATIA.Localization;
using FENTATIA.UI.MainPanel.Components.FlyOutBase;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.CopyDrvElement;

public class CopyDrvElementViewModel : FlyOutBaseViewModel
{
    private readonly DriverEditorViewModel _vm;

    private DriverEditorRowBase _row;

    private int _addressOffset;

    private string _elementName = string.Empty;

    /// <summary>
    /// Starts at 1 and is put back to 1 on every Reload.
    /// </summary>
    private int _copyNum = 1;

    private Visibility _addressOffsetVisibility = Visibility.Hidden;

    public CopyDrvElementViewModel(DriverEditorViewModel vm)
    {
        _vm = vm;
        Type = "DriverEditorCopyDrvElement";
        Name = Keys.DriverEditor.FlyOutCopyDriverHeader;
        PanelCmdText = "Copy";
        PanelCmdParameter = "Copy";
    }

    protected override void OnOpenPanel()
    {
        PanelCmdVisibility = Visibility.Visible;
        Reload(_vm.RowBaseCurrent);
    }

    /// <summary>
    /// The cmd argument is not read; each execution performs the copy and then flags the data as
    /// unsaved.
    /// </summary>
    protected override void OnPanelCmdParameterExecuted(string cmd)
    {
        _vm.CopyDrvElement(this);
        _vm.SetDataNotSaved();
    }

    #region public

    public DriverEditorRowBase Row
    {
        get => _row;
        set
        {
            if (Equals(_row, value)) return;
            _row = value;
            OnPropertyChanged(nameof(Row));
        }
    }

    public void Reload(DriverEditorRowBase row)
    {
        Row = row;

        // The address offset field is shown only for DriverEditorRowGroup rows; other row types
        // hide it. AddressOffset itself is not reset, so the last value entered is still there on
        // the next open.
        AddressOffsetVisibility = Visibility.Hidden;
        if (Row is DriverEditorRowGroup) AddressOffsetVisibility = Visibility.Visible;

        ElementName = row.Name;
        CopyNum = 1;
    }

    #endregion

    #region Properties

    public string ElementName
    {
        get => _elementName;
        set
        {
            if (string.Equals(_elementName, value)) return;
            _elementName = value;
            OnPropertyChanged(nameof(ElementName));
        }
    }

    public int CopyNum
    {
        get => _copyNum;
        set
        {
            if (_copyNum == value) return;
            _copyNum = value;
            OnPropertyChanged(nameof(CopyNum));
        }
    }

    public int AddressOffset
    {
        get => _addressOffset;
        set
        {
            if (_addressOffset == value) return;
            _addressOffset = value;
            OnPropertyChanged(nameof(AddressOffset));
        }
    }

    public Visibility AddressOffsetVisibility
    {
        get => _addressOffsetVisibility;
        set
        {
            if (_addressOffsetVisibility == value) return;
            _addressOffsetVisibility = value;
            OnPropertyChanged(nameof(AddressOffsetVisibility));
        }
    }

    public FENTATIA.Model.ModbusDrivers.ModbusDrivers Drivers => FENTATIA.Model.ModbusDrivers.ModbusDrivers.Instance;

    #endregion
}
