/*
 * Code-behind for a module header that, once its XAML tree is built, fills the name and subnet
 * labels with shared entries and gives the module name box a localized hint.
 */
namespace FENTATIA.UI.Controls
{
    #region Using Directives

    using System.Windows.Controls;
    using static FENTATIA.Localization.Keys.Application;
    using FENTATIA.Model.Installation;
    using FENTATIA.UI.Common;
    using FENTATIA.UI.Extensions;

    #endregion

    public partial class FENTATIAModuleModbusRTUHeader : UserControl
    {
        #region Constructor

        public FENTATIAModuleModbusRTUHeader()
        {
            this.InitializeComponent();
            this.LocalizeComponent();
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Calls GetInstance on every read; nothing is cached in the control.
        /// </summary>
        internal Installation Installation => Installation.GetInstance();

        #endregion

        #region Methods

        /// <summary>
        /// Must run after InitializeComponent, because the named elements are created only there.
        /// </summary>
        private void LocalizeComponent()
        {
            lblName.Content = CommonEntries.Name;
            txtModuleName.TextBoxInfo = UILabels.InsertACustomName.Localize();
            lblSubnet.Content = CommonEntries.Subnet;
        }
        #endregion
    }
}
