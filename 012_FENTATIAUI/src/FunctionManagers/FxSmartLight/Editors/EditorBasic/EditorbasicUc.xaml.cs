/*
 * Code-behind for the basic smart-light editor view; it only loads its markup.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorBasic
{
    using System.Windows.Controls;

    public partial class EditorBasicUc
    {
        public EditorBasicUc()
        {
            this.InitializeComponent();
        }
    }
}
