/*
 * Code-behind for a WPF user control that only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
namespace FENTATIA.UI.FunctionManagers.FxSmartCalendar.Pages;

public partial class FeedbackUc : UserControl
{
    public FeedbackUc()
    {
        InitializeComponent();
    }


}
