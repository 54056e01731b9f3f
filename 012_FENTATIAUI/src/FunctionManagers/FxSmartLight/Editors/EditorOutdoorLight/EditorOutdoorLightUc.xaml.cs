/*
 * Code-behind for the outdoor light editor user control: the constructor only calls
 * InitializeComponent to build the control from its XAML, and no other logic lives here.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.UI.PanelEditors.ActionPanels;
using VerticalAlignment = System.Windows.VerticalAlignment;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Editors.EditorOutdoorLight
{
    public partial class EditorOutdoorLightUc : UserControl
    {

        public EditorOutdoorLightUc()
        {
            InitializeComponent();
        }
    }
}
