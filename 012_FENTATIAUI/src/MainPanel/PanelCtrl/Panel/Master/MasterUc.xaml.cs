namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Master
{
    public partial class MasterUc : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// This control has no logic; it lists the master status lines.
        /// </summary>
        public MasterUc()
        {
            InitializeComponent();
        }
    }
}
