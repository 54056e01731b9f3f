/*
 * Edits which values of one setting are allowed and which of them is the default; the data lives
 * in a comma-separated flag string on the row driver view model. Setting StateContent picks the
 * kind of setting and the parent, and LoadList then builds one FlagRow per enum value and marks
 * rows from the parent's string. While the panel is open, rows report default changes through
 * UpdateDefault, which clears the other defaults. The Close command turns the enabled rows back
 * into a flag string and stores it on the parent, so changes reach the parent only on close.
 */
using System.Linq;
using System;
using System.Text.RegularExpressions;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.FlagEditor;

public class FlagEditorViewModel : BaseViewModel
{
    public FlagEditorViewModel()
    {
        PanelCmd = new PanelCommand(this);
        FlagList = new AsyncObservableCollection<FlagRow>();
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

    public AsyncObservableCollection<FlagRow> FlagList
    {
        get { return _flagList; }
        set
        {
            if (Equals(_flagList, value))
            {
                return;
            }

            _flagList = value;
            OnPropertyChanged("FlagList");
        }
    }

    public FlagEditorContent StateContent
    {
        get => _StateContent;
        set
        {
            // Null and the same instance are ignored. The order matters: the content gets this
            // view model first, then the type and parent are read from it, and only after that can
            // LoadList pick the right flag string.
            if (!ReferenceEquals(_StateContent, value) && value != null)
            {
                _StateContent = value;
                OnPropertyChanged("StateContent");
                _StateContent.SetViewModel(this);
                _TypeData = _StateContent.TypeData;
                _pbvm = StateContent.PanelBaseViewModel;

                LoadList();
            }
        }
    }

    /// <summary>
    /// Rebuilds FlagList from scratch. Rows come from the enum that matches _TypeData and are
    /// labelled with each value's description; then each entry of the parent's flag string enables
    /// the row whose label equals it. _disableUpdate stays set throughout, so IsDefault changes
    /// made here do not run UpdateDefault. A _TypeData that is not one of the four known kinds
    /// leaves the list empty.
    /// </summary>
    private void LoadList()
    {
        _disableUpdate = true;

        // Change notifications are switched off for the bulk rebuild, and the bound data is
        // refreshed once at the end.
        FlagList.IsNotificationEnabled = false;
        FlagList.Clear();

        var flagStr = string.Empty;

        switch (_TypeData)
        {
            case "baud":
            {
                flagStr = _pbvm.BaudFlags;

                foreach (BaudRateEnum item in Enum<BaudRateEnum>.EnumToList())
                {
                    FlagList.Add(new FlagRow((int)item, item.GetDescription(), this));
                }

                break;
            }

            case "parity":
            {
                flagStr = _pbvm.ParityFlags;

                foreach (ParityEnum item in Enum<ParityEnum>.EnumToList())
                {
                    FlagList.Add(new FlagRow((int)item, item.GetDescription(), this));
                }

                break;
            }

            case "dataBit":
            {
                flagStr = _pbvm.DataBitFlags;

                foreach (DataBitsEnum item in Enum<DataBitsEnum>.EnumToList())
                {
                    FlagList.Add(new FlagRow((int)item, item.GetDescription(), this));
                }

                break;
            }

            case "stopBit":
            {
                flagStr = _pbvm.StopBitFlags;

                foreach (StopBitsEnum item in Enum<StopBitsEnum>.EnumToList())
                {
                    FlagList.Add(new FlagRow((int)item, item.GetDescription(), this));
                }

                break;
            }
        }

        DefaultString = string.Empty;
        // Entries are split on commas. An entry containing * counts as the default: its first
        // character is dropped and the rest is the label. For example, 'A,*B' enables the rows
        // labelled A and B, marks B as default and sets DefaultString to B. An empty string gives
        // one empty entry, which matches no row.
        var strmod = Regex.Split(flagStr, ",");
        foreach (var s in strmod)
        {
            var str = s;
            var isDefBit = false;
            if (str.IndexOf("*") >= 0)
            {
                isDefBit = true;
                str = str.Substring(1);
                DefaultString = str;
            }

            // Labels must match exactly. An entry that names no row is skipped, although a starred
            // entry has already set DefaultString above.
            var flag = FlagList.FirstOrDefault(o => o.Label == str);
            if (flag != null)
            {
                flag.Enabled = true;
                flag.IsDefault = isDefBit;
            }
        }

        FlagList.IsNotificationEnabled = true;
        FlagList.RefreshBoundData();

        _disableUpdate = false;
    }

    /// <summary>
    /// Called by a FlagRow whenever its IsDefault flips. When the row has become the default, every
    /// other default row with a different BitPos is cleared and DefaultString takes this row's
    /// label. Clearing a row's own default changes nothing else. The _disableUpdate guard ignores
    /// calls made during LoadList and also stops the IsDefault = false assignments below from
    /// re-entering this method.
    /// </summary>
    public void UpdateDefault(FlagRow row)
    {
        if (_disableUpdate)
        {
            return;
        }

        _disableUpdate = true;

        if (row.IsDefault)
        {
            foreach (var item in FlagList.Where(o => o.IsDefault && o.BitPos != row.BitPos).ToList())
            {
                item.IsDefault = false;
            }
        }

        if (row.IsDefault)
        {
            DefaultString = row.Label;
        }

        _disableUpdate = false;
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
    /// Anything other than Open or Close, including null or empty, is ignored.
    /// </summary>
    public void PanelCmdExecute(string cmd)
    {
        if (string.IsNullOrEmpty(cmd))
        {
            return;
        }

        if (cmd == "Open")
        {
            // Editing is allowed only if a parent exists and allows editing at the moment the
            // panel opens.
            IsEnabledEditing = _pbvm != null && _pbvm.IsEnabledEditing;
            ShowPanel = true;
        } else if (cmd == "Close")
        {
            ShowPanel = false;

            if (_pbvm != null)
            {
                // Builds the flag string from enabled rows only, in FlagList order, with * placed
                // before the default's label. For example, rows A (enabled), B (enabled, default)
                // and C (disabled) give 'A,*B'. With no enabled rows, an empty string is stored,
                // and a default row that is not enabled is left out.
                var strMod = string.Empty;
                foreach (var item in FlagList.Where(o => o.Enabled).ToList())
                {
                    if (!string.IsNullOrEmpty(strMod))
                    {
                        strMod += ",";
                    }

                    if (item.IsDefault)
                    {
                        strMod += "*";
                        DefaultString = item.Label;
                    }

                    strMod += item.Label;
                }

                // Writes back to the same parent property that LoadList read for this kind; an
                // unknown kind writes nothing.
                switch (_TypeData)
                {
                    case "baud":
                    {
                        _pbvm.BaudFlags = strMod;
                        break;
                    }
                    case "parity":
                    {
                        _pbvm.ParityFlags = strMod;
                        break;
                    }
                    case "dataBit":
                    {
                        _pbvm.DataBitFlags = strMod;
                        break;
                    }
                    case "stopBit":
                    {
                        _pbvm.StopBitFlags = strMod;
                        break;
                    }
                }
            }
        }
    }

    private string _TypeData = string.Empty;
    private bool _isEnabledEditing;
    private AsyncObservableCollection<FlagRow> _flagList;
    private PanelRowDriverViewModel _pbvm;
    private FlagEditorContent _StateContent;
    private bool _disableUpdate;
    private string _defaultString;
    private PanelCommand _panelCmd;
    private bool _showPanel;
}
