/*
 * Custom control whose default style is looked up by its own type through the DevExpress
 * DefaultStyleKeyHelper.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.Controls.ConverterManager
{
    public class CustomWaitIndicatorUCConverter : Control
    {
        public CustomWaitIndicatorUCConverter()
        {
            DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUCConverter));
        }
    }
}
