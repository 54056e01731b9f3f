/*
 * Header control with name, module ID and subnet fields. The constructor loads the XAML and then
 * fills the labels and the name box hint. The Name and Subnet labels take key values directly,
 * while the others are passed through Localize().
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPModuleModbusTcpIpMasterHeader.xaml
    /// </summary>
    public partial class UWPModuleModbusTcpIpMasterHeader : UserControl
    {
        public UWPModuleModbusTcpIpMasterHeader()
        {
            InitializeComponent();
            this.LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            this.lblName.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Name;
            this.txtModuleName.TextBoxInfo = UILabels.InsertACustomName.Localize();
            this.lblModuleID.Content = UILabels.ModuleID.Localize();
            this.lblSubnet.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Subnet;
        }

        /// <summary>
        /// Returns the installation singleton on every access.
        /// </summary>
        internal FENTATIA.Model.Installation.Installation Installation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }
    }
}
