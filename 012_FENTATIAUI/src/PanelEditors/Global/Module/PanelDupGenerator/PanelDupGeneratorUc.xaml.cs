namespace FENTATIA.UI.PanelEditors.Global.Module.PanelDupGenerator
{
    /// <summary>
    /// PanelDupGeneratorUc.xaml 的交互逻辑
    /// </summary>
    public partial class PanelDupGeneratorUc : System.Windows.Controls.UserControl, IGlobalEditorPanel
    {
        public PanelDupGeneratorUc()
        {
            InitializeComponent();
        }

        /// <summary>
        /// GetViewModel method:
        /// 2018-01-12: Base Method
        /// </summary>
        /// <returns></returns>
        public GlobalPanelBaseViewModel  GetViewModel()
        {
            // Returns null when DataContext is not a PanelDupGeneratorViewModel.
            return this.ViewModel;
        }

        /// <summary>
        /// ViewModel property.
        /// </summary>
        private PanelDupGeneratorViewModel ViewModel
        {
            get
            {
                return base.DataContext as PanelDupGeneratorViewModel;
            }
        }

        /// <summary>
        /// State of Editor Changed
        /// </summary>
        public event System.EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;
    }

    /// <summary>
    /// Only allow to edit the Panel Number
    /// so set the SaVisibility to collapsed
    /// </summary>
    public class PanelDupGeneratorViewModel : Generic.UcSinSimpleViewModel
    {
        /// <summary>
        /// Reuses the simple single editor but hides the Sa field, so only the panel number can be
        /// changed on a duplicated panel.
        /// </summary>
        public PanelDupGeneratorViewModel()
        {
            SaVisibility = System.Windows.Visibility.Collapsed;
        }
    }
}
