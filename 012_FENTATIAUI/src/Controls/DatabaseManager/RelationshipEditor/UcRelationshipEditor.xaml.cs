/*
 * The code-behind for the relationship editor reads its view model from DataContext and calls Init
 * on it once the XAML has loaded.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.DatabaseManager.RelationshipEditor
{
    /// <summary>
    /// Interaction logic for UcRelationshipEditor.xaml
    /// </summary>
    public partial class UcRelationshipEditor : UserControl
    {
        public UcRelationshipEditor()
        {
            InitializeComponent();
            // This relies on InitializeComponent having set a UcRelationshipEditorViewModel as
            // DataContext, because ViewModel is just that cast and is null otherwise.
            this.ViewModel.Init();
        }
        public UcRelationshipEditorViewModel ViewModel
        {
            get => DataContext as UcRelationshipEditorViewModel;
        }

        private void CheckBox_Checked(object sender, RoutedEventArgs e)
        {
        }
    }
}
