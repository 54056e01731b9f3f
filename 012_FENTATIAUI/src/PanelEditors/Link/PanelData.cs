/*
 * Pairs a user control with its link panel view model so the two can be held and bound together,
 * and raises change notification whenever either one is replaced.
 */
using System.Windows.Controls;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.PanelEditors.Link;

public class PanelData : BaseViewModel
{
    private UserControl _uc = null;
    private LinkPanelBaseViewModel _vm = null;

    public UserControl Uc
    {
        get { return _uc; }
        set
        {
            if (Equals(_uc, value))
                return;
            _uc = value;
            OnPropertyChanged(nameof(Uc));
        }
    }

    public LinkPanelBaseViewModel Vm
    {
        get { return _vm; }
        set
        {
            if (Equals(_vm, value))
                return;
            _vm = value;
            OnPropertyChanged(nameof(Vm));
        }
    }

    public bool Valid()
    {
        return Uc != null && Vm != null;
    }

    public void Delete()
    {
        // Both are cleared through their setters, so bindings are notified of the nulls and Valid
        // then returns false.
        Uc = null;
        Vm = null;
    }
}
