using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.PanelEditor.Components
{
    /// <summary>
    /// Interaction logic for LlpUc.xaml
    /// </summary>
    public partial class LlpUc : UserControl
    {
        /// <summary>
        /// Builds the visual tree declared in LlpUc.xaml; the markup holds only an empty grid.
        /// </summary>
        public LlpUc()
        {
            InitializeComponent();
        }
    }
}
