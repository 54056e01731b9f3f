using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainPanel.Components.LogStatus
{
    /// <summary>
    /// LogStatusUc.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class LogStatusUc : UserControl
    {
        /// <summary>
        /// Code-behind only loads the XAML; the panel holds no logic of its own.
        /// </summary>
        public LogStatusUc()
        {
            InitializeComponent();
        }
    }
}
