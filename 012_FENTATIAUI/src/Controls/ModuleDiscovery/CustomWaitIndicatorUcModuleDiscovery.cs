/*
 * A WPF control with no logic of its own; its constructor sets the default style key to its own
 * type, so a theme style keyed by that type supplies its look.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.Controls.ModuleDiscovery
{
    public class CustomWaitIndicatorUcModuleDiscovery : Control
    {
        public CustomWaitIndicatorUcModuleDiscovery()
        {
            DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUcModuleDiscovery));
        }
    }
}
