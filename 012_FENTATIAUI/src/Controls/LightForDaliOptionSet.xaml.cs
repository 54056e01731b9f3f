/*
 * Shows an 11-bit option word as eleven check boxes with localized captions, and converts between
 * the word and the boxes. The constructor loads the XAML and then sets every caption. SetData
 * ticks box CkBitN when bit N of the input is set, and GetData rebuilds the word from the boxes.
 * So a round trip keeps bits 0 to 10 and drops every higher bit.
 */
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for LightForDaliOptionSet.xaml
    /// </summary>
    public partial class LightForDaliOptionSet : UserControl
    {
        public LightForDaliOptionSet()
        {
            InitializeComponent();
            // This must run after InitializeComponent, because the LblBit labels only exist once
            // the XAML has loaded.
            LocalizeComponent();
        }

        private void LocalizeComponent()
        {
            this.LblBit0.Content = ModelLabels.B01_Enable.Localize();
            this.LblBit1.Content = ModelLabels.B04_TDO1_OK_light.Localize();
            this.LblBit2.Content = ModelLabels.B05_TDO2_OK_light.Localize();
            this.LblBit3.Content = ModelLabels.B06_TDO3_OK_light.Localize();
            this.LblBit4.Content = ModelLabels.B07_TDO4_OK_light.Localize();
            this.LblBit5.Content = ModelLabels.B08_TDO5_OK_light.Localize();
            this.LblBit6.Content = ModelLabels.B09_TDO6_OK_light.Localize();
            this.LblBit7.Content = ModelLabels.B10_TDO7_OK_light.Localize();
            this.LblBit8.Content = ModelLabels.B11_Driver_lamp_failure.Localize();
            this.LblBit9.Content = ModelLabels.B12_Driver_communication_failure.Localize();
            this.LblBit10.Content = ModelLabels.B13_Driver_not_compatible.Localize();

            // These four captions name fields that span several bits, such as bits 0 and 1. No
            // check box in this class reads or writes them.
            this.LblBit01.Content = ModelLabels.B02_B01_Ilumination_intensity.Localize();
            this.LblBit234.Content = ModelLabels.B05_B04_B03_Actual_ilumination_intensity.Localize();
            this.LblBit567.Content = ModelLabels.B07_B06_B05_Driver_type.Localize();
            this.LblBit8910.Content = ModelLabels.B10_B09_B08_TDO_type.Localize();
        }

        /// <summary>
        /// Bit N, with value 2^N, sets CkBitN for N from 0 to 10, and higher bits are ignored. For
        /// example, 1029 (1 + 4 + 1024) ticks CkBit0, CkBit2 and CkBit10 and clears the rest.
        /// </summary>
        public void SetData(int dataToSet)
        {
            this.CkBit0.IsChecked = (dataToSet & 1) == 1;
            this.CkBit1.IsChecked = (dataToSet & 2) == 2;
            this.CkBit2.IsChecked = (dataToSet & 4) == 4;
            this.CkBit3.IsChecked = (dataToSet & 8) == 8;
            this.CkBit4.IsChecked = (dataToSet & 16) == 16;
            this.CkBit5.IsChecked = (dataToSet & 32) == 32;
            this.CkBit6.IsChecked = (dataToSet & 64) == 64;
            this.CkBit7.IsChecked = (dataToSet & 128) == 128;
            this.CkBit8.IsChecked = (dataToSet & 256) == 256;
            this.CkBit9.IsChecked = (dataToSet & 512) == 512;
            this.CkBit10.IsChecked = (dataToSet & 1024) == 1024;
        }

        /// <summary>
        /// Every box must be plainly checked or unchecked: IsChecked.Value throws
        /// InvalidOperationException if any box is in the null (indeterminate) state. If all boxes
        /// are clear the result is 0.
        /// </summary>
        public int GetData()
        {
            var value = 0;

            if (this.CkBit0.IsChecked.Value) value |= 1;
            if (this.CkBit1.IsChecked.Value) value |= 2;
            if (this.CkBit2.IsChecked.Value) value |= 4;
            if (this.CkBit3.IsChecked.Value) value |= 8;
            if (this.CkBit4.IsChecked.Value) value |= 16;
            if (this.CkBit5.IsChecked.Value) value |= 32;
            if (this.CkBit6.IsChecked.Value) value |= 64;
            if (this.CkBit7.IsChecked.Value) value |= 128;
            if (this.CkBit8.IsChecked.Value) value |= 256;
            if (this.CkBit9.IsChecked.Value) value |= 512;
            if (this.CkBit10.IsChecked.Value) value |= 1024;

            return value;
        }
    }
}
