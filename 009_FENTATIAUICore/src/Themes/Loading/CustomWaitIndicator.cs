using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.Core.Themes.Loading
{
    /// <summary>
    /// Its look comes from a default style that is looked up by this type.
    /// </summary>
    public class CustomWaitIndicator : Control
    {
        public CustomWaitIndicator()
        {
            // This associates a style defined in this assembly with this class.
            DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicator));
        }
    }
}
