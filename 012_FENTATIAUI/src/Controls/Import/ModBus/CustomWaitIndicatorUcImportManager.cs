/*
 * Custom control whose constructor uses DevExpress's DefaultStyleKeyHelper to make its own type
 * the default style key, so its look comes from a style keyed to that type.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Import.ModBus
{

    public class CustomWaitIndicatorUcImportManager : Control
    {

        public CustomWaitIndicatorUcImportManager()
        {
            DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUcImportManager));
        }

    }
}
