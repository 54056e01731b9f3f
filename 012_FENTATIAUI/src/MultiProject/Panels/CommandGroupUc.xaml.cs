/*
 * Code-behind for a WPF user control whose constructor only runs InitializeComponent to build the
 * tree declared in CommandGroupUc.xaml.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MultiProject.Panels
{
    /// <summary>
    /// Interaction logic for CommandGroupUc.xaml
    /// </summary>
    public partial class CommandGroupUc : UserControl
    {
        #region Constructor

        public CommandGroupUc()
        {
            InitializeComponent();
        }

        #endregion
    }
}
