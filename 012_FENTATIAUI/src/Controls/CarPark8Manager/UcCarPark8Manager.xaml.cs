/*
 * Hosts a log list that stays scrolled to its newest entry. The constructor subscribes to the view
 * model's LogText collection, each change scrolls the list to the bottom, and ReleaseEventHandle
 * removes that subscription again.
 */
using DevExpress.Xpf.Charts;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace FENTATIA.UI.Controls.CarPark8Manager
{
    /// <summary>
    /// Interaktionslogik für UcCarPark8Manager.xaml
    /// </summary>
    public partial class UcCarPark8Manager : UserControl
    {
        /// <summary>
        /// Null when DataContext is unset or holds another type, since the cast uses as.
        /// </summary>
        public FENTATIA.UI.Controls.CarPark8Manager.UcCarPark8ViewModel ViewModel { get { return DataContext as FENTATIA.UI.Controls.CarPark8Manager.UcCarPark8ViewModel; } }

        public UcCarPark8Manager()
        {
            InitializeComponent();

            // Needs DataContext to already be a UcCarPark8ViewModel once InitializeComponent
            // returns, or ViewModel is null here.
            ViewModel.LogText.CollectionChanged += LogText_CollectionChanged;
        }


        private void LogText_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // The list has no visual children until its template is applied, so early changes are
            // skipped.
            if (VisualTreeHelper.GetChildrenCount(LvLogText) > 0)
            {
                // Expects the template's first child to be a Border whose first child is the
                // ScrollViewer.
                Border border = (Border)VisualTreeHelper.GetChild(LvLogText, 0);
                ScrollViewer scrollViewer = (ScrollViewer)VisualTreeHelper.GetChild(border, 0);
                scrollViewer.ScrollToBottom();
            }
        }

        internal void ReleaseEventHandle()
        {
            // Until this runs, the collection holds a reference to this control through the
            // handler.
            ViewModel.LogText.CollectionChanged -= LogText_CollectionChanged;
        }
    }
}
