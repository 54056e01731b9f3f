/*
 * Loads the LoRa module header and fills its name and subnet labels and the name box hint.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPModuleLoRaHeader.xaml
    /// </summary>
    public partial class UWPModuleLoRaHeader : UserControl
    {
        #region Ctors
        public UWPModuleLoRaHeader()
        {
            InitializeComponent();
            LocalizeComponent();
        }
        #endregion

        #region Private methods
        private void LocalizeComponent()
        {
            // The Name and Subnet labels receive the key objects themselves as Content, while the
            // text box hint gets a localized string through Localize().
            lblName.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Name;
            txtModuleName.TextBoxInfo = UILabels.InsertACustomName.Localize();

            lblSubnet.Content = FENTATIA.Localization.Keys.Application.CommonEntries.Subnet;
        }
        #endregion
    }
}
