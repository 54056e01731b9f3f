namespace FENTATIA.UI.PanelEditors.Global.Module.SH8158;

/// <summary>
/// View model for the SH8158 panel. Its option (SH8158SignalNumber) is a plain BaseSin, so the
/// SIN handling of the base is all it has.
/// </summary>
public class UcSH8158ViewModel : GlobalPanelBaseSinViewModel
{
}
