/*
 * Code-behind for the feedback page; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.FunctionManagers.FxDctOutputAnalog.Pages;

public partial class FeedbackUc : UserControl
{
    public FeedbackUc() => this.InitializeComponent();
}
