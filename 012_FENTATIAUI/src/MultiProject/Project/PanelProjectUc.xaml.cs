/*
 * Code-behind for a WPF user control whose constructor only runs InitializeComponent to build the
 * tree declared in PanelProjectUc.xaml.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MultiProject.Project
{
    /// <summary>
    /// Interaction logic for PanelProjectUc.xaml
    /// </summary>
    public partial class PanelProjectUc : UserControl
    {
        #region Constructor

        public PanelProjectUc()
        {
            InitializeComponent();
        }

        #endregion
    }
}
