/*
 * Window showing the user notification log grid. Its view model comes from the log view's
 * DataContext and becomes the window's own DataContext. A grid filter built at construction hides
 * entries older than the moment the window was created. Closing the window detaches the view model
 * from log notifications.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpf.Grid;
using FENTATIA.Model.Interfaces;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace FENTATIA.UI.Windows.UserNotifyLog
{
    [ExcludeFromCodeCoverage]
    public partial class UserNotifyLogWindow : IWindow
    {
        public UserNotifyLogViewModel ViewModel => logView.DataContext as UserNotifyLogViewModel;
        public UserNotifyLogWindow()
        {
            InitializeComponent();
            // This reads logView.DataContext, which exists only after InitializeComponent, so the
            // order of these lines matters.
            DataContext = ViewModel;
            // The filter compares each row's TickForCurrentDate with the current time captured
            // once, here. For example, an entry logged a second before the window opened stays
            // hidden, and one logged afterwards is shown.
            logView.FilterCriteria = CriteriaOperator.Parse("([TickForCurrentDate] >= ?)", DateTime.Now.Ticks);
        }

        public void DoHide()
        {
            Hide();
        }

        public void DoShowDialog()
        {
            ShowDialog();
        }

        public void DoClose()
        {
            Close();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Removes the view model from the log manager, so a closed window stops collecting
            // entries.
            ViewModel.RemoveObserver();
            base.OnClosing(e);
        }
    }
}
