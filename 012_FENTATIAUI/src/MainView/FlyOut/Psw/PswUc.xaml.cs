using System.Windows.Controls;

namespace FENTATIA.UI.MainView.FlyOut.Psw
{
    /// <summary>
    /// Interaction logic for PswUc.xaml
    /// </summary>
    public partial class PswUc : UserControl
    {
        /// <summary>
        /// Code-behind for the password fly-out; behaviour lives in its view model.
        /// </summary>
        public PswUc()
        {
            InitializeComponent();
        }
    }
}
