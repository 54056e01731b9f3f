/*
 * A user control that registers two int dependency properties, CurrentValue and MinColourValue.
 * Its constructor fills AvailableColour with three DimmerColourSet choices, each paired with a
 * localized caption.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPDimmerColourSet.xaml
    /// </summary>
    public partial class UWPDimmerColourSet : UserControl
    {

        /// <summary>
        /// The field names lack the usual Property suffix. The values are still stored under the
        /// registered names "CurrentValue" and "MinColourValue". With no default given in the
        /// metadata, each reads as 0 until it is set.
        /// </summary>
        public static readonly DependencyProperty CurrentValue =
                 DependencyProperty.Register(
                      "CurrentValue",
                      typeof(int),
                      typeof(UWPDimmerColourSet), new UIPropertyMetadata(new PropertyChangedCallback(OnCurrentValueChanged))
                 );

        public static readonly DependencyProperty MinColourValue =
                 DependencyProperty.Register(
                      "MinColourValue",
                      typeof(int),
                      typeof(UWPDimmerColourSet), new UIPropertyMetadata(new PropertyChangedCallback(OnMinColourValueChanged))
                 );

        private static void OnCurrentValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
        }

        private static void OnMinColourValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

        }

        public UWPDimmerColourSet()
        {
            InitializeComponent();

            // The dictionary is created in the constructor, so it is not null after construction
            // unless the setter replaces it. Colour_Intensity is captioned with the OptionOn
            // label, not an intensity label. Add throws ArgumentException if a key repeats.
            this.AvailableColour = new Dictionary<DimmerColourSet, string>();
            this.AvailableColour.Add(DimmerColourSet.Colour_Temperature, ModelLabels.ColourTemperature.Localize());
            this.AvailableColour.Add(DimmerColourSet.Colour_Intensity, ModelLabels.OptionOn.Localize());
            this.AvailableColour.Add(DimmerColourSet.RGB_Other, ModelLabels.RGB.Localize());

        }

        /// <summary>
        /// The public setter lets a caller replace the whole set of choices. Any binding made to
        /// the old dictionary keeps pointing at the old one.
        /// </summary>
        public Dictionary<DimmerColourSet, string> AvailableColour
        {
            get;
            set;
        }

        internal void SetupDataCurrentValue(int optValue)
        {
        }

        internal int SaveData()
        {
            return 0;
        }
    }
}
