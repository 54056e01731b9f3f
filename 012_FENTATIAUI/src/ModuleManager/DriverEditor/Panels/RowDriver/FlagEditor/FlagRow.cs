/*
 * One selectable value in the flag editor: its numeric enum value (BitPos), its display label,
 * whether it is allowed (Enabled) and whether it is the default. Unlike the other properties, an
 * actual change to IsDefault is also reported to the owning FlagEditorViewModel, which then clears
 * the default mark on the other rows.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.FlagEditor;

public class FlagRow : BaseViewModel
{
    public FlagRow(int bitPos, string label, FlagEditorViewModel vm)
    {
        BitPos = bitPos;
        Label = label;
        Enabled = false;
        // Both flags already start false, so these assignments raise no notification and make no
        // UpdateDefault call; _vm is needed only once IsDefault really changes.
        IsDefault = false;
        _vm = vm;
    }

    public int BitPos
    {
        get { return _bitPos; }
        set
        {
            if (_bitPos == value)
            {
                return;
            }

            _bitPos = value;
            OnPropertyChanged("BitPos");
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

    public bool Enabled
    {
        get { return _enabled; }
        set
        {
            if (_enabled == value)
            {
                return;
            }

            _enabled = value;
            OnPropertyChanged("Enabled");
        }
    }

    public bool IsDefault
    {
        get { return _IsDefault; }
        set
        {
            if (value != _IsDefault)
            {
                _IsDefault = value;
                OnPropertyChanged("IsDefault");
                _vm.UpdateDefault(this);
            }
        }
    }

    private FlagEditorViewModel _vm;
    private int _bitPos;
    private string _label;
    private bool _enabled;
    private bool _IsDefault;
}
