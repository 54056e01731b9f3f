using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxAlarm.Editor;

/// <summary>
/// Interaction logic for EditorUc.xaml
/// </summary>
public partial class EditorUc
{
    /// <summary>
    /// Builds the controls declared in EditorUc.xaml.
    /// </summary>
    public EditorUc()
    {
        InitializeComponent();
    }
}
