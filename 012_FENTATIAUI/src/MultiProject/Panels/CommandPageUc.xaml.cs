/*
 * Code-behind whose constructor only calls InitializeComponent, building the element tree declared
 * in CommandPageUc.xaml.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.MultiProject.Panels
{
    /// <summary>
    /// Interaction logic for CommandPageUc.xaml
    /// </summary>
    public partial class CommandPageUc : UserControl
    {
        #region Constructor

        public CommandPageUc()
        {
            InitializeComponent();
        }

        #endregion
    }
}
