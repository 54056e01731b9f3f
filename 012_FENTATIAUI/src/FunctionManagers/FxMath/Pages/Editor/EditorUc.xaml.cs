/*
 * Code-behind for a WPF user control; the constructor only calls InitializeComponent.
 */
namespace FENTATIA.UI.FunctionManagers.FxMath.Pages.Editor
{
    using System.Windows.Controls;

    public partial class EditorUc : UserControl
    {
        #region Ctor

        public EditorUc()
        {
            InitializeComponent();
        }

        #endregion
    }
}
