/*
 * Shows a gear's diagnostic status byte as eight flags, R0 to R7, each watching one bit from 0 to
 * 7 and carrying a localized tooltip. Reload splits an int into a type byte and a status byte. It
 * updates the flags only when the type is 1 and otherwise hides the data area.
 */
using System.Windows;
using FENTATIA.UI.Controls;
using FENTATIA.UI.ModuleManager.Dali2.Gears.Components.Flag;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Components.DiagStatus;

public class DiagStatusViewModel : BaseViewModel
{
    public DiagStatusViewModel()
    {
        R0 = new FlagVm(0, (string)FENTATIA.Localization.Keys.Dali2.Gear.Diag.FailureGear);
        R1 = new FlagVm(1, (string)FENTATIA.Localization.Keys.Dali2.Gear.Diag.FailureLamp);
        R2 = new FlagVm(2, (string)FENTATIA.Localization.Keys.Dali2.Gear.Diag.LampOn);
        R3 = new FlagVm(3, (string)FENTATIA.Localization.Keys.Dali2.Gear.Diag.LimitErr);
        R4 = new FlagVm(4, (string)FENTATIA.Localization.Keys.Dali2.Gear.Diag.FadeOn);
        R5 = new FlagVm(5, (string)FENTATIA.Localization.Keys.Dali2.Gear.Diag.ResetState);
        R6 = new FlagVm(6, (string)FENTATIA.Localization.Keys.Dali2.Gear.Diag.SaMask);
        R7 = new FlagVm(7, (string)FENTATIA.Localization.Keys.Dali2.Gear.Diag.PowerOn);
    }

    public void Reload(int diag, Visibility vis)
    {
        // Bits 8–15 give the type and bits 0–7 the status; higher bits are dropped. For example,
        // 0x0105 gives type 1 and status 5, so R0 and R2 become 1 and the rest become 0.
        var type = (diag >> 8) & 0xff;
        var status = diag & 0xff;
        // For any other type the flags keep their previous states and only the visibility changes.
        if (type != 1)
        {
            DataVisibility = Visibility.Hidden;
            return;
        }

        // The caller's visibility is applied only when the type is 1.
        DataVisibility = vis;
        R0.Update(status);
        R1.Update(status);
        R2.Update(status);
        R3.Update(status);
        R4.Update(status);
        R5.Update(status);
        R6.Update(status);
        R7.Update(status);
    }

    public FlagVm R0 { get; }
    public FlagVm R1 { get; }
    public FlagVm R2 { get; }
    public FlagVm R3 { get; }
    public FlagVm R4 { get; }
    public FlagVm R5 { get; }
    public FlagVm R6 { get; }
    public FlagVm R7 { get; }

    private Visibility _dataVisibility = Visibility.Hidden;
    public Visibility DataVisibility
    {
        get => _dataVisibility;
        set
        {
            if (_dataVisibility == value) return;
            _dataVisibility = value;
            OnPropertyChanged();
        }
    }
}
