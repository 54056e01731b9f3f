/*
 * Code-behind whose constructor only loads the XAML-defined editor layout.
 */
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.FunctionManagers.FxSequence.Editor;

public partial class EditorUc
{
    public EditorUc()
    {
        InitializeComponent();
    }
}
