/*
 * Code-behind for a user control; the constructor only builds the component tree declared in its
 * markup by calling InitializeComponent.
 */
using FENTATIA.Localization;
using FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Components;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Widup
{
    /// <summary>
    /// Logica di interazione per ModuleDataWidupUc.xaml
    /// </summary>
    public partial class ModuleDataWidupUc
    {
        public ModuleDataWidupUc()
        {
            InitializeComponent();
        }
    }
}
