/*
 * Templated control that gets all of its appearance from the default style keyed to its own type.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.ModuleMatch
{
    public class CustomWaitIndicatorUcModuleMatch : Control
    {
        public CustomWaitIndicatorUcModuleMatch()
        {
            DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUcModuleMatch));
        }
    }
}
