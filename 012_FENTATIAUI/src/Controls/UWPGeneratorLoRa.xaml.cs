/*
 * Loads the LoRa generator panel and sets its frequency label to localized text with a megahertz
 * unit appended.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPGeneratorLoRa.xaml
    /// </summary>
    public partial class UWPGeneratorLoRa : UserControl
    {
        #region Ctors
        public UWPGeneratorLoRa()
        {
            InitializeComponent();
            LocalizeComponent();
        }
        #endregion

        #region Private methods
        private void LocalizeComponent()
        {
            // The unit suffix is a fixed string added after the localized text, so it reads the
            // same in every language.
            lblLoRaFrequency.Content = FENTATIA.Localization.Keys.LoRa.Module.Option.Frequency.Localize() + " (Mhz)";
        }
        #endregion
    }
}
