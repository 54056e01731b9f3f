/*
 * Two WPF controls with no logic of their own. Each constructor points the default style key at
 * its own type through the DevExpress helper, so all of the control's appearance comes from the
 * matching theme style.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;

namespace FENTATIA.UI.Controls.Download
{
    public class CustomWaitIndicatorUcDownload : Control
    {

        public CustomWaitIndicatorUcDownload()
        {
            DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUcDownload));
        }
    }

    public class CustomWaitIndicatorUCDownload : Control
    {

        public CustomWaitIndicatorUCDownload()
        {
            DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUCDownload));
        }
    }
}
