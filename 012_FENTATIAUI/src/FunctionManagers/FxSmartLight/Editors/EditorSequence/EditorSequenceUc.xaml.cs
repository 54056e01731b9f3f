/*
 * Code-behind for a WPF user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorSequence;

public partial class EditorSequenceUc : UserControl
{
    public EditorSequenceUc()
    {
        this.InitializeComponent();
    }
}
