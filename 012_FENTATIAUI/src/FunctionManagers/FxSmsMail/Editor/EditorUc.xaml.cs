namespace FENTATIA.UI.FunctionManagers.FxSmsMail.Editor
{
    /// <summary>
    /// Interaction logic for EditorUc.xaml
    /// </summary>
    public partial class EditorUc
    {
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
