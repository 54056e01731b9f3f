namespace FENTATIA.UI.Controls.TemplateManager
{
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for UcTemplateManager.xaml
    /// </summary>
    public partial class UcTemplateManager : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UcTemplateManager"/> class.
        /// </summary>
        public UcTemplateManager()
        {
            // The view model comes from DataContext. ViewModel returns null until a
            // UcTemplateManagerViewModel is assigned there.
            this.InitializeComponent();
        }

        /// <summary>
        /// The view model.
        /// </summary>
        public UcTemplateManagerViewModel ViewModel => this.DataContext as UcTemplateManagerViewModel;
    }
}
