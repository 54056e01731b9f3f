namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Master
{
    public partial class MasterUc : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// This control has no logic; its markup is empty.
        /// </summary>
        public MasterUc()
        {
            InitializeComponent();
        }
    }
}
