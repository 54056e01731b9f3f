using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMath
{
    /// <summary>
    /// Interaction logic for MathUc.xaml
    /// </summary>
    public partial class MathUc : UserControl
    {
        /// <summary>
        /// This view is an empty grid with no logic of its own.
        /// </summary>
        public MathUc()
        {
            InitializeComponent();
        }
    }
}
