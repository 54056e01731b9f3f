/*
 * Code-behind for the clock panel. It reads its CtrlViewModel from DataContext and passes UI
 * events to that view model's Clock object: filtering the time-zone suggestions and toggling two
 * collapsible sections.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FENTATIA.Model.Extensions;

namespace FENTATIA.UI.MainPanel.PanelCtrl.Panel.Clock
{
    /// <summary>
    /// ClockUc.xaml 的交互逻辑
    /// </summary>
    public partial class ClockUc : UserControl
    {
        public ClockUc()
        {
            InitializeComponent();
        }
        #region Properties

        /// <summary>
        /// 視圖模型
        /// </summary>
        public CtrlViewModel ViewModel
        {
            get
            {
                // This is null when DataContext is not a CtrlViewModel, and the handlers below
                // assume it is set.
                var ret = DataContext as CtrlViewModel;
                return ret;
            }
        }

        #endregion

        #region Methods

        private void AutoSuggestEdit_OnQuerySubmitted(object sender, AutoSuggestEditQuerySubmittedEventArgs e)
        {
            // An empty query restores the whole list. Otherwise only the first 10 zone names
            // containing the text, ignoring case, are offered; for example, "lon" matches
            // "Europe/London".
            ComboTimeZone.ItemsSource = string.IsNullOrEmpty(e.Text)
                  ? ViewModel.Clock.TimeZones.ToArray()
                  : ViewModel.Clock.TimeZones.Where(x => x.ContainsInvariant(e.Text, StringComparison.InvariantCultureIgnoreCase)).Take(10).ToArray();
        }

        private void LayoutGroup_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each click flips the flag, so the section alternates between collapsed and expanded.
            ViewModel.Clock.CurrentTimeDateSettingIsCollapsed = !ViewModel.Clock.CurrentTimeDateSettingIsCollapsed;
        }

        private void LayoutGroup_MouseLeftButtonDown_1(object sender, MouseButtonEventArgs e)
        {
            ViewModel.Clock.TimeDateSettingIsCollapsed = !ViewModel.Clock.TimeDateSettingIsCollapsed;
        }

        #endregion
    }
}
