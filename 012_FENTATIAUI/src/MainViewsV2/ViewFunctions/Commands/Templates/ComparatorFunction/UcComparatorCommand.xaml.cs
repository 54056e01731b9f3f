/*
 * Code-behind for a WPF user control whose layout is defined in its XAML, which the constructor
 * loads through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.MainViewsV2.ViewFunctions.Commands.Templates.ComparatorFunction
{
    /// <summary>
    /// Interaction logic for UcComparatorCommand.xaml
    /// </summary>
    public partial class UcComparatorCommand : UserControl
    {
        public UcComparatorCommand()
        {
            InitializeComponent();
        }
    }
}
