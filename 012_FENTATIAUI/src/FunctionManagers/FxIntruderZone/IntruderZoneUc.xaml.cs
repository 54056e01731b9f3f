namespace FENTATIA.UI.FunctionManagers.FxIntruderZone
{
    using System.Windows.Controls;

    public partial class IntruderZoneUc : UserControl
    {
        #region Constructors

        /// <summary>
        /// All content is defined in the XAML part.
        /// </summary>
        public IntruderZoneUc()
        {
            this.InitializeComponent();
        }

        #endregion Constructors
    }
}
