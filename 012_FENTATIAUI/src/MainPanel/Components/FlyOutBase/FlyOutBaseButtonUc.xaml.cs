using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.Components.FlyOutBase
{
    /// <summary>
    /// FlyOutBaseButtonUc.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FlyOutBaseButtonUc : UserControl
    {
        /// <summary>
        /// Builds the button part of the fly-out from its XAML.
        /// </summary>
        public FlyOutBaseButtonUc()
        {
            InitializeComponent();
        }
    }
}
