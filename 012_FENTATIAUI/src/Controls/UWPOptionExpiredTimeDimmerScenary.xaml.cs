/*
 * Sets each radio option's Content to a pack URI string for an image resource in the UWP.UI
 * assembly, then gives only the off option a localized tooltip.
 */
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPOptionExpiredTimeDimmerScenary.xaml
    /// </summary>
    public partial class UWPOptionExpiredTimeDimmerScenary : System.Windows.Controls.UserControl
    {
        public UWPOptionExpiredTimeDimmerScenary()
        {
            InitializeComponent();

            this.rbOFF.Content = "pack://application:,,,/UWP.UI;component/Resources/soff.png";
            this.rbS1.Content = "pack://application:,,,/UWP.UI;component/Resources/s1.png";
            this.rbS2.Content = "pack://application:,,,/UWP.UI;component/Resources/s2.png";
            this.rbS3.Content = "pack://application:,,,/UWP.UI;component/Resources/s3.png";
            this.rbS4.Content = "pack://application:,,,/UWP.UI;component/Resources/s4.png";
            this.rbS5.Content = "pack://application:,,,/UWP.UI;component/Resources/s5.png";
            this.rb100.Content = "pack://application:,,,/UWP.UI;component/Resources/s100.png";
            LocalizeComponent();

        }

        /// <summary>
        /// None of the other scenario buttons get a tooltip here.
        /// </summary>
        private void LocalizeComponent()
        {
            this.rbOFF.ToolTip = UILabels.Off.Localize();
        }
    }
}
