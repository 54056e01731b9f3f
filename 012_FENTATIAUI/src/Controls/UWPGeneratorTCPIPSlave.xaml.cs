namespace FENTATIA.UI.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// The bus settings panel of the master generator wizard's steps; its DataContext is the
    /// submaster's BusInfo.
    /// </summary>
    public partial class UWPGeneratorTCPIPSlave : UserControl
    {
        public UWPGeneratorTCPIPSlave()
        {
            InitializeComponent();
        }
    }
}
