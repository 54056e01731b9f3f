using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.Components.FlyOutBase
{
    /// <summary>
    /// FlyOutBaseUc.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FlyOutBaseUc : UserControl
    {
        /// <summary>
        /// Builds the fly-out panel from its XAML.
        /// </summary>
        public FlyOutBaseUc()
        {
            InitializeComponent();
        }
    }
}
