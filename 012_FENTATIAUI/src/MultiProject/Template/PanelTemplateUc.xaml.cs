/*
 * Code-behind for a WPF user control whose constructor only runs InitializeComponent to build the
 * tree declared in PanelTemplateUc.xaml.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MultiProject.Template
{
    /// <summary>
    /// Interaction logic for PanelTemplateUc.xaml
    /// </summary>
    public partial class PanelTemplateUc : UserControl
    {
        #region Constructor

        public PanelTemplateUc()
        {
            InitializeComponent();
        }

        #endregion
    }
}
