/*
 * WPF user control whose constructor only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxSmartLight.Pages;

public partial class FeedbackUc : UserControl
{
    public FeedbackUc()
    {
        InitializeComponent();
    }
}
