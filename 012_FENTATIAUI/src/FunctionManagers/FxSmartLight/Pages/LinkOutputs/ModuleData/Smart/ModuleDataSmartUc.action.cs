namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages.LinkOutputs.ModuleData.Smart
{
    /// <summary>
    /// Logica di interazione per ModuleDataSmartUc.xaml
    /// </summary>
    public partial class ModuleDataSmartUc
    {
        /// <summary>
        /// Code-behind only builds the XAML view.
        /// </summary>
        public ModuleDataSmartUc()
        {
            InitializeComponent();
        }
    }
}
