/*
 * Shows the DCT driver versioning log. The view model comes from the log view's own data context
 * and is reused as the window's. The grid is filtered to events whose ticks are at or after the
 * moment the window was constructed, so entries logged earlier stay out of view. IWindow maps onto
 * Hide, ShowDialog and Close, and closing detaches the view model from the log manager before the
 * base closing logic runs.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.XtraPrinting;
using DevExpress.Xpf.Scheduler;

using FENTATIA.UI.Windows.DctDriverVersioning;
using FENTATIA;
using FENTATIA.UI;
using FENTATIA.IO;
using FENTATIA.Model.Interfaces;


namespace FENTATIA.UI.Windows.DctDriverVersioning
{
    /// <summary>
    /// 對應的畫面為 DctDriverVersioningWindow.xaml
    /// 此檔為xaml畫面對應的 logic code 
    /// </summary>
    public partial class DctDriverVersioningWindow : DXWindow,IWindow
    {
        #region Properties

        public DctDriverVersioningViewModel ViewModel
        {
            get { return this.logView.DataContext as DctDriverVersioningViewModel; }
        }
        #endregion Properties

        #region Constructor
        public DctDriverVersioningWindow()
        {
            this.InitializeComponent();

            // ViewModel reads logView.DataContext, so this relies on InitializeComponent having
            // created logView and its view model. For example, an event stamped one second before
            // construction has fewer ticks than DateTime.Now and fails the filter set below.
            this.DataContext = this.ViewModel;

            //** FilterCriteria, 此頁面的過濾器至少需要日他，因為可能會累積太久 **//
            //** DX 的相關時間需要使用ticks **//
            this.logView.FilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.Parse(
                "([TickForCurrentDate] >= ?)"
                , DateTime.Now.Ticks
                );

        }
        #endregion Constructor

        #region IWindow
        public void DoHide()
        {
            this.Hide();
        }

        public void DoShowDialog()
        {
            this.ShowDialog();
        }

        public void DoClose()
        {
            this.Close();
        }

        /// <summary>
        /// when closing, viewModel should be remove(from manager) firstly
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            this.ViewModel.RemoveObserver();
            base.OnClosing(e);
        }
        #endregion IWindow


    }
}
