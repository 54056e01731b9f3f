using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxMotor.Editors.EditorBasic
{
    /// <summary>
    /// Логика взаимодействия для EditorUc.xaml
    /// </summary>
    public partial class EditorUc
    {
        /// <summary>
        /// Code-behind only loads the XAML; the view model comes from the DataContext.
        /// </summary>
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
