/*
 * Limits a WPF text box to digit characters. Typed input is swallowed in PreviewTextInput unless
 * every character is a digit. A paste is cancelled unless the clipboard offers a string made only
 * of digits.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FENTATIA.UI.Core
{
    /// <summary>
    /// A text box that takes digits only, typed or pasted.
    /// </summary>
    public class UWPNumericTextBox : TextBox
    {
        public UWPNumericTextBox()
        {
            PreviewTextInput += (sender, e) => e.Handled = !IsNumber(e.Text);
            DataObject.AddPastingHandler(this, OnPasting);
        }

        private static bool IsNumber(string text)
        {
            // All is true for an empty string, so empty input passes. char.IsDigit accepts any
            // Unicode decimal digit, not only 0 to 9.
            return text.All(char.IsDigit);
        }

        private static void OnPasting(object sender, DataObjectPastingEventArgs e)
        {
            var text = e.DataObject.GetData(typeof(string)) as string;
            if (text == null || !IsNumber(text))
            {
                e.CancelCommand();
            }
        }
    }
}
