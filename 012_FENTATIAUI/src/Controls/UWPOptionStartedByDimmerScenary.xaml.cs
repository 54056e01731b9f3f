/*
 * Wraps six toggle options, S1 to S5 and 100, each with a pack URI image as Content, in paired
 * bool setters and getters over their IsChecked values. The getters collapse the nullable
 * IsChecked so that only an explicit true reads as true. The setters write plain true or false,
 * never an indeterminate state.
 */
using DevExpress.Xpf.Editors;
using System.Windows;

namespace FENTATIA.UI.Controls
{
    /// <summary>
    /// Interaction logic for UWPOptionStartedByDimmerScenary.xaml
    /// </summary>
    public partial class UWPOptionStartedByDimmerScenary : System.Windows.Controls.UserControl
    {
        public UWPOptionStartedByDimmerScenary()
        {
            InitializeComponent();

            this.nS1.Content ="pack://application:,,,/UWP.UI;component/Resources/e1.png";
            this.nS2.Content = "pack://application:,,,/UWP.UI;component/Resources/e2.png";
            this.nS3.Content = "pack://application:,,,/UWP.UI;component/Resources/e3.png";
            this.nS4.Content = "pack://application:,,,/UWP.UI;component/Resources/e4.png";
            this.nS5.Content = "pack://application:,,,/UWP.UI;component/Resources/e5.png";
            // The full-level option reuses the s100.png resource of the expired-time control,
            // while the five levels use the e-prefixed images.
            this.n100.Content = "pack://application:,,,/UWP.UI;component/Resources/s100.png";
            LocalizeComponent();

        }

        private void LocalizeComponent()
        {
           
        }

        /// <summary>
        /// Each setter writes one option's check state directly; the matching getter reads it back.
        /// </summary>
        public void SetStartScenarioS1(bool value)
        {
            this.nS1.IsChecked = value;
        }

        public void SetStartScenarioS2(bool value)
        {
            this.nS2.IsChecked = value;
        }

        public void SetStartScenarioS3(bool value)
        {
            this.nS3.IsChecked = value;
        }

        public void SetStartScenarioS4(bool value)
        {
            this.nS4.IsChecked = value;
        }

        public void SetStartScenarioS5(bool value)
        {
            this.nS5.IsChecked = value;
        }

        public void SetStartScenario100(bool value)
        {
            this.n100.IsChecked = value;
        }

        /// <summary>
        /// IsChecked is a bool?, so true gives true, while false and null (indeterminate) both give
        /// false. The same mapping holds for every getter below.
        /// </summary>
        public bool GetStartScenarioS1()
        {
            if(this.nS1.IsChecked == true)
            {
                return true;
            }

            return false;
        }

        public bool GetStartScenarioS2()
        {
            if (this.nS2.IsChecked == true)
            {
                return true;
            }

            return false;
        }

        public bool GetStartScenarioS3()
        {
            if (this.nS3.IsChecked == true)
            {
                return true;
            }

            return false;
        }

        public bool GetStartScenarioS4()
        {
            if (this.nS4.IsChecked == true)
            {
                return true;
            }

            return false;
        }

        public bool GetStartScenarioS5()
        {
            if (this.nS5.IsChecked == true)
            {
                return true;
            }

            return false;
        }

        public bool GetStartScenario100()
        {
            if (this.n100.IsChecked == true)
            {
                return true;
            }

            return false;
        }
    }
}
