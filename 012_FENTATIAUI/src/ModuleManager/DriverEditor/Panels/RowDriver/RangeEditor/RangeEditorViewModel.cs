/*
 * View model behind the range editor panel for one numeric setting of a row driver. It wraps a
 * RangeData and links that object to the parent row driver view model, so value edits are reported
 * straight to the parent. It also holds the help flyout's image and the label text. The panel
 * command opens and closes the panel. Closing writes nothing back, because edits have already
 * reached the parent through RangeData.
 */
using System;
using System.Windows;
using System.Windows.Media;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.RangeEditor;

public class RangeEditorViewModel : BaseViewModel
{
    public RangeEditorViewModel(RangeData rd, PanelRowDriverViewModel pbvm, ImageSource image, string loc)
    {
        PanelCmd = new PanelCommand(this);
        RangeData = rd;

        // A null RangeData is accepted; it is simply left unlinked.
        if (RangeData != null)
        {
            RangeData.vm = pbvm;
        }

        _pbvm = pbvm;

        FlayoutHelpImage = image;
        Label = loc;
    }

    /// <summary>
    /// Read from the parent on each access, and Collapsed when there is no parent. This class
    /// raises no change notification for this property.
    /// </summary>
    public Visibility VisibilityModbusTcpIp
    {
        get
        {
            if (_pbvm != null)
            {
                return _pbvm.VisibilityModbusTcpIp;
            }

            return Visibility.Collapsed;
        }
    }

    public bool IsEnabledEditing
    {
        get { return _isEnabledEditing; }
        set
        {
            if (_isEnabledEditing == value)
            {
                return;
            }

            _isEnabledEditing = value;
            OnPropertyChanged("IsEnabledEditing");
        }
    }

    public RangeData RangeData
    {
        get { return _rangeData; }
        set
        {
            if (Equals(_rangeData, value))
            {
                return;
            }

            _rangeData = value;
            OnPropertyChanged("RangeData");
        }
    }

    /// <summary>
    /// Flipped by the control's help button handler, which also sets the flyout's placement target.
    /// </summary>
    public bool FlayoutHelpIsOpen
    {
        get { return _flayoutHelpIsOpen; }
        set
        {
            if (_flayoutHelpIsOpen == value)
            {
                return;
            }

            _flayoutHelpIsOpen = value;
            OnPropertyChanged("FlayoutHelpIsOpen");
        }
    }

    public ImageSource FlayoutHelpImage
    {
        get { return _flayoutHelpImage; }
        set
        {
            if (Equals(_flayoutHelpImage, value))
            {
                return;
            }

            _flayoutHelpImage = value;
            OnPropertyChanged("FlayoutHelpImage");
        }
    }

    public string DefaultString
    {
        get { return _defaultString; }
        set
        {
            if (string.Equals(_defaultString, value, StringComparison.Ordinal))
            {
                return;
            }

            _defaultString = value;
            OnPropertyChanged("DefaultString");
        }
    }

    public string Label
    {
        get { return _label; }
        set
        {
            if (string.Equals(_label, value, StringComparison.Ordinal))
            {
                return;
            }

            _label = value;
            OnPropertyChanged("Label");
        }
    }

    public PanelCommand PanelCmd
    {
        get { return _panelCmd; }
        set
        {
            if (Equals(_panelCmd, value))
            {
                return;
            }

            _panelCmd = value;
            OnPropertyChanged("PanelCmd");
        }
    }

    public bool ShowPanel
    {
        get { return _showPanel; }
        set
        {
            if (_showPanel == value)
            {
                return;
            }

            _showPanel = value;
            OnPropertyChanged("ShowPanel");
        }
    }

    /// <summary>
    /// Open copies the parent's editing flag at that moment, and Close only hides the panel. Null,
    /// empty and any other strings are ignored.
    /// </summary>
    public void PanelCmdExecute(string cmd)
    {
        if (string.IsNullOrEmpty(cmd))
        {
            return;
        }

        if (cmd == "Open")
        {
            IsEnabledEditing = _pbvm != null && _pbvm.IsEnabledEditing;
            ShowPanel = true;
        } else if (cmd == "Close")
        {
            ShowPanel = false;
        }
    }

    private bool _isEnabledEditing;
    private RangeData _rangeData;
    private PanelRowDriverViewModel _pbvm;
    private bool _flayoutHelpIsOpen;
    private ImageSource _flayoutHelpImage;
    private string _defaultString;
    private string _label;
    private PanelCommand _panelCmd;
    private bool _showPanel;
}
