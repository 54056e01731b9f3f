/*
 * Code-behind for this user control; its constructor only calls InitializeComponent to load and
 * wire the control's XAML, and the partial class holds no other logic.
 */
using FENTATIA.Model.Core.Functions.v2;
using FENTATIA.Model.Core.Functions;
using FENTATIA.UI.FunctionManagers.BaseEditor;
using FENTATIA.WebHelp;
using FENTATIA.WebHelp.Links;

namespace FENTATIA.UI.FunctionManagers.FxAnalogOutput10V
{
    /// <summary>
    /// Interaction logic for AnalogOutput10VUc.xaml
    /// </summary>
    public partial class AnalogOutput10VUc
    {
        public AnalogOutput10VUc()
        {
            InitializeComponent();
        }
    }
}
