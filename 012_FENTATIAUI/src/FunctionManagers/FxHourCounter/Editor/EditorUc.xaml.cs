/*
 * Builds the hour counter editor's XAML-defined content; all editing logic sits in the view model.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxHourCounter.Editor
{
    /// <summary>
    /// Interaction for EditorUc.xaml
    /// </summary>
    public partial class EditorUc : UserControl
    {
        public EditorUc()
        {
            InitializeComponent();
        }
    }
}
