/*
 * Carries what a LabelUnitEditorUc needs for one variable row: the owning PanelRowVarViewModel and
 * the DriverVar being edited. Once the editor's view model registers through SetViewModel, the
 * panel can ask it to refresh. Reload and Default call the view model's Reload with false and true
 * respectively; before registration both do nothing.
 */
using FENTATIA.UI.Controls;
using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
using FENTATIA.ObjectModel.ModbusDriverEditor.Models;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowVar.LabelUnitEditor;

public class LabelUnitEditorContent : BaseViewModel
{
    private PanelRowVarViewModel _panelBaseViewModel;
    private LabelUnitEditorViewModel _vm;
    private DriverVar _drvVar;

    public LabelUnitEditorContent(PanelRowVarViewModel panelRowVarVm)
    {
        PanelBaseViewModel = panelRowVarVm;
    }

    public PanelRowVarViewModel PanelBaseViewModel
    {
        get => _panelBaseViewModel;
        set
        {
            if (Equals(_panelBaseViewModel, value))
            {
                return;
            }

            _panelBaseViewModel = value;
            OnPropertyChanged(nameof(PanelBaseViewModel));
        }
    }

    public DriverVar DrvVar
    {
        get => _drvVar;
        set
        {
            if (Equals(_drvVar, value))
            {
                return;
            }

            _drvVar = value;
            OnPropertyChanged(nameof(DrvVar));
        }
    }

    /// <summary>
    /// Only stores the variable; the editor shows it after the next Reload or Default, or when this
    /// content is first assigned to it.
    /// </summary>
    public void SetDriverVar(DriverVar drvVar)
    {
        DrvVar = drvVar;
    }

    public void SetViewModel(LabelUnitEditorViewModel vm)
    {
        _vm = vm;
    }

    public void Reload()
    {
        _vm?.Reload(false);
    }

    public void Default()
    {
        _vm?.Reload(true);
    }
}
