/*
 * Bare control whose whole look comes from the default style registered for its own type, set
 * through DevExpress's DefaultStyleKeyHelper.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.SharedUIConverter
{
    public class CustomWaitIndicator : Control
    {
        public CustomWaitIndicator()
        {
            DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicator));
        }
    }
}
