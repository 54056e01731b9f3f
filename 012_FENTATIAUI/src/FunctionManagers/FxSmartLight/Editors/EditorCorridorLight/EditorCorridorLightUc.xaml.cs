/*
 * Code-behind for the corridor-light editor view; it only loads its markup.
 */
namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorCorridorLight
{
    using System.Windows.Controls;

    public partial class EditorCorridorLightUc
    {
        public EditorCorridorLightUc()
        {
            InitializeComponent();
        }
    }
}
