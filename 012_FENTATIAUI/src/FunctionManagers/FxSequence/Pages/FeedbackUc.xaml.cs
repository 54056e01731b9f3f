/*
 * Code-behind for a WPF user control whose constructor only loads its XAML content.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;

namespace FENTATIA.UI.FunctionManagers.FxSequence.Pages;
public partial class FeedbackUc : UserControl
{
    public FeedbackUc()
    {
        InitializeComponent();
    }
}
