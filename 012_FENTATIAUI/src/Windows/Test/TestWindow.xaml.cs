/*
 * Code-behind for a plain window whose constructor only loads its XAML-defined layout.
 */
using System.Windows;

namespace FENTATIA.UI.Windows.Test
{
    /// <summary>
    /// Interação lógica para TestWindow.xaml
    /// </summary>
    public partial class TestWindow : Window
    {
        #region Controls Constructors

        public TestWindow()
        {
            // Builds the controls declared in the markup.
            InitializeComponent();
        }

        #endregion Controls Constructors
    }
}
