/*
 * Links AddVarViewModel with the VarNameViewModel inside the name editor control. The view model
 * registers itself through SetViewModel. Until then Reload does nothing; afterwards it forwards
 * each list rebuild request.
 */
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.DriverEditor.Components.AddVar.VarNameEditor;

public class VarNameContent : BaseViewModel
{
    private AddVarViewModel _vm;

    public AddVarViewModel Vm
    {
        get => _vm;
        set
        {
            if (Equals(_vm, value)) return;
            _vm = value;
            OnPropertyChanged(nameof(Vm));
        }
    }

    private VarNameViewModel _cvm;

    public VarNameContent(AddVarViewModel vm)
    {
        Vm = vm;
    }

    public void SetViewModel(VarNameViewModel vm)
    {
        _cvm = vm;
    }

    public void Reload(bool isControlPanel)
    {
        _cvm?.LoadVarNameList(isControlPanel);
    }
}
