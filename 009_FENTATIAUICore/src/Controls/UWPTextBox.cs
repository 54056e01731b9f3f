using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Core
{
    /// <summary>
    /// A text box with an explaining text (TextBoxInfo), shown as its tool tip.
    /// </summary>
    public class UWPTextBox : TextBox
    {
        public static readonly DependencyProperty TextBoxInfoProperty = DependencyProperty.Register("TextBoxInfo",
            typeof(string), typeof(UWPTextBox), new PropertyMetadata(null, (d, e) => ((UWPTextBox)d).ToolTip = e.NewValue));

        public string TextBoxInfo
        {
            get { return (string)GetValue(TextBoxInfoProperty); }
            set { SetValue(TextBoxInfoProperty, value); }
        }
    }
}
