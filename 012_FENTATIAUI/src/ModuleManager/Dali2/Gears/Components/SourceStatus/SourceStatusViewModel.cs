/*
 * Shows where a gear's data comes from as two indicators, each with a localized label. R0 is 1 for
 * Field and R1 is 1 for Project.
 */
using System.Windows;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.ModuleManager.Dali2.Gears.Components.SourceStatus;

public class SourceStatusViewModel : BaseViewModel
{
    public SourceStatusViewModel()
    {
        R0Txt = (string)FENTATIA.Localization.Keys.Dali2.Source.Field;
        R1Txt = (string)FENTATIA.Localization.Keys.Dali2.Source.Project;
    }

    public void Reload(SourceEnum diag)
    {
        // Field or Project sets exactly one of R0 and R1 to 1; any other SourceEnum value sets
        // both to 0.
        R0 = diag is SourceEnum.Field ? 1 : 0;
        R1 = diag is SourceEnum.Project ? 1 : 0;
    }

    private int _r0;
    public int R0
    {
        get => _r0;
        set
        {
            if (_r0 == value) return;
            _r0 = value;
            OnPropertyChanged();
        }
    }

    private int _r1;
    public int R1
    {
        get => _r1;
        set
        {
            if (_r1 == value) return;
            _r1 = value;
            OnPropertyChanged();
        }
    }

    public string R0Txt { get; }
    public string R1Txt { get; }

    /// <summary>
    /// Starts Hidden, and Reload never changes it, so it changes only when set from outside.
    /// </summary>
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
