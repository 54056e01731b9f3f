/*
 * Code-behind for the compile user control, plus a control type that gets its default style
 * through DevExpress.
 */
using System.Windows.Controls;

namespace FENTATIA.UI.Controls.Compile
{
    /// <summary>
    /// Logica di interazione per UcCompile.xaml
    /// </summary>
    public partial class UcCompile
    {
        #region Constructor

        public UcCompile()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Properties

        public UcCompileViewModel ViewModel
        {
            // Returns null when DataContext is unset or holds another type, so callers must check
            // the result.
            get { return DataContext as UcCompileViewModel; }
        }

        #endregion
    }

    public class CustomWaitIndicatorUcCompile : Control
    {
        #region "Constructor"

        public CustomWaitIndicatorUcCompile()
        {
            // Registers this type as its default style key, so a theme style targeting
            // CustomWaitIndicatorUcCompile supplies its template.
            DevExpress.Xpf.Core.DefaultStyleKeyHelper.SetDefaultStyleKey(this, typeof(CustomWaitIndicatorUcCompile));
        }
        #endregion
    }
}
