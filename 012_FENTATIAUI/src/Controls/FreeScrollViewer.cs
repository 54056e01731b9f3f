namespace FENTATIA.UI.Controls
{
    using System.Windows.Controls;

    /// <summary>
    /// The scroll viewer of the DALI-2 add fly-outs: ScrollBarVisibility sets the vertical bar, the horizontal one
    /// is set on its own.
    /// </summary>
    public class FreeScrollViewer : ScrollViewer
    {
        public ScrollBarVisibility ScrollBarVisibility
        {
            get => VerticalScrollBarVisibility;
            set => VerticalScrollBarVisibility = value;
        }
    }
}
