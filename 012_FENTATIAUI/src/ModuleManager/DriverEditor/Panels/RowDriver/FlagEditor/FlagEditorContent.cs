/*
 * Carries what a flag editor needs in order to load: which setting it edits (TypeData, read as
 * baud, parity, dataBit or stopBit) and the row driver view model that holds that setting's flag
 * string. The FlagEditorViewModel that receives this object calls SetViewModel on it, so the
 * content also keeps a reference back to that editor. Both public properties raise a change
 * notification only when the new value differs.
 */
using System;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.FlagEditor;

public class FlagEditorContent : BaseViewModel
{
    public PanelRowDriverViewModel PanelBaseViewModel
    {
        get { return _panelBaseViewModel; }
        set
        {
            if (Equals(_panelBaseViewModel, value))
            {
                return;
            }

            _panelBaseViewModel = value;
            OnPropertyChanged("PanelBaseViewModel");
        }
    }

    public string TypeData
    {
        get { return _typeData; }
        set
        {
            if (string.Equals(_typeData, value, StringComparison.Ordinal))
            {
                return;
            }

            _typeData = value;
            OnPropertyChanged("TypeData");
        }
    }

    public FlagEditorContent(string typ, PanelRowDriverViewModel pbvm)
    {
        TypeData = typ;
        PanelBaseViewModel = pbvm;
    }

    public void SetViewModel(FlagEditorViewModel vm)
    {
        _vm = vm;
    }

    private PanelRowDriverViewModel _panelBaseViewModel;
    private string _typeData;
    private FlagEditorViewModel _vm;
}
