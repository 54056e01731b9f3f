using System.Collections.Generic;
using System.Windows.Controls;

namespace FENTATIA.UI.Options.LoRaModuleOptions
{
    /// <summary>
    /// Interaction logic for LoRaFrequencyUserControl.xaml: picks the Frequency of the bound LoRa bus
    /// from the list the module variant offers.
    /// </summary>
    public partial class LoRaFrequencyUserControl : UserControl
    {
        public LoRaFrequencyUserControl()
        {
            InitializeComponent();
        }

        public void SetFrequencies(List<double> frequencies)
        {
            cmbFrequency.ItemsSource = frequencies;
        }
    }
}
