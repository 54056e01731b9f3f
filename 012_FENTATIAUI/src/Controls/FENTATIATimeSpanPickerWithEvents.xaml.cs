/*
 * A user control that pairs a time-span picker with radio-button sets for a night-time scenario
 * and a day-time scenario, plus a set of icons for the events that start the timer. The
 * constructor builds the XAML, localizes the captions and gives every button its image URI. The
 * events tab is shown only while the picker holds a nonzero duration. Bind sets the radio group
 * names and the data source of the night grid, UnBind clears that source, and Done passes the
 * finish call on to the picker.
 */
namespace FENTATIA.UI.Controls {
	using System.Windows;
	using System.Windows.Controls;

	using FENTATIA.UI.Common;
	using FENTATIA.UI.Extensions;

	using FENTATIA.Model.Interfaces;
	using FENTATIA.Model.Core.Functions;
	using IFunction = FENTATIA.Model.Interfaces.IFunction;
	using DevExpress.Xpf.Core;

	/// <summary>
	/// Interaction logic for FENTATIATimeSpanPickerWithEvents.xaml
	/// </summary>
	public partial class FENTATIATimeSpanPickerWithEvents : UserControl {
		public FENTATIATimeSpanPickerWithEvents() {
			InitializeComponent();

            #region LOCALIZATION
            // This must run after InitializeComponent, because the named elements it writes to are
            // only created there.
            this.LocalizeComponent();
            #endregion

            ///
            /// Scene icons
            /// 
            nS1.Content = "pack://application:,,,/UWP.UI;component/Resources/s1.png";
            // Each scene URI is used twice, once for the night set and once for the day set. The
            // pack URIs load resources from the UWP.UI assembly, not from this one.
            dS1.Content = "pack://application:,,,/UWP.UI;component/Resources/s1.png";
            nS2.Content = "pack://application:,,,/UWP.UI;component/Resources/s2.png";
            dS2.Content = "pack://application:,,,/UWP.UI;component/Resources/s2.png";
            nS3.Content = "pack://application:,,,/UWP.UI;component/Resources/s3.png";
            dS3.Content = "pack://application:,,,/UWP.UI;component/Resources/s3.png";
            nS4.Content = "pack://application:,,,/UWP.UI;component/Resources/s4.png";
            dS4.Content = "pack://application:,,,/UWP.UI;component/Resources/s4.png";
            nS5.Content = "pack://application:,,,/UWP.UI;component/Resources/s5.png";
            dS5.Content = "pack://application:,,,/UWP.UI;component/Resources/s5.png";
            n100.Content = "pack://application:,,,/UWP.UI;component/Resources/s100.png";
            d100.Content = "pack://application:,,,/UWP.UI;component/Resources/s100.png";
            nOff.Content = "pack://application:,,,/UWP.UI;component/Resources/soff.png";
            dOff.Content = "pack://application:,,,/UWP.UI;component/Resources/soff.png";
            
            ///
            /// Event icons
            /// 
            startTimeoutPirOn.Content = "pack://application:,,,/UWP.UI;component/Resources/event_pir.png";
            // The timeout buttons reuse s100.png for the full-level case and have their own
            // e-series images for the numbered scenes.
            startTimeoutS1.Content = "pack://application:,,,/UWP.UI;component/Resources/e1.png";
            startTimeoutS2.Content = "pack://application:,,,/UWP.UI;component/Resources/e2.png";
            startTimeoutS3.Content = "pack://application:,,,/UWP.UI;component/Resources/e3.png";
            startTimeoutS4.Content = "pack://application:,,,/UWP.UI;component/Resources/e4.png";
            startTimeoutS5.Content = "pack://application:,,,/UWP.UI;component/Resources/e5.png";
            startTimeout100.Content = "pack://application:,,,/UWP.UI;component/Resources/s100.png";
        }

        /// <summary>
        /// Takes each tab and group-box header, and the tooltips, from a UILabels entry through the
        /// Localize extension.
        /// </summary>
        private void LocalizeComponent() {
            this.tiDelay.Header = UILabels.Delay.Localize();
            this.tiEvents.Header = UILabels.Events.Localize();

            this.gboxStartTimeout.Header = UILabels.StartTimerBy.Localize();

            this.gboxAllNightCondition.Header = UILabels.NightTimeScenarioWhenTimerExpires.Localize();
            this.gBoxDayCondition.Header = UILabels.DayTimeScenarioWhenTimerExpires.Localize();

            // The chained assignment gives both off buttons one shared localized tooltip.
            this.dOff.ToolTip = this.nOff.ToolTip = UILabels.Off.Localize();
            this.startTimeoutPirOn.ToolTip = UILabels.PirOn.Localize();
        }

        /// <summary>
        /// If the sender is not a UWPTimeSpanPicker, the tab is left as it is. For example, a
        /// duration of 90 seconds shows the events tab, and a duration of 0 collapses it, which
        /// also removes it from the layout.
        /// </summary>
        private void fentatiaTsPicker_UserSelectionChanged(object sender, System.EventArgs e) {
            var fentatiaTsPicker = sender as UWPTimeSpanPicker;

            if (fentatiaTsPicker != null) {
                if (fentatiaTsPicker.TotalSeconds != 0) {
                    //there is an initial value to start the counter
                    this.tiEvents.Visibility = Visibility.Visible;
                }
                else {
                    this.tiEvents.Visibility = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// The two names keep the night buttons and the day buttons in separate exclusive groups,
        /// so picking a day option does not clear the night choice. WPF groups radio buttons by
        /// name across the whole window, so names unique to each instance also keep several of
        /// these controls on one screen from affecting each other.
        /// </summary>
        public void Bind(FunctionItemValuedTimeSpan currentFunctionItem, FunctionItemValuedAutosceneDimmer AutosceneDimmer, string firstRadio, string secondRadio) { 
            // Only the night options grid gets the dimmer object as its binding source.
            this.grdOptionsNightCondition.DataContext = AutosceneDimmer;
            
            #region Groups
            this.nOff.GroupName = firstRadio;
            this.nS1.GroupName = firstRadio;
            this.nS2.GroupName = firstRadio;
            this.nS3.GroupName = firstRadio;
            this.nS4.GroupName = firstRadio;
            this.nS5.GroupName = firstRadio;
            this.n100.GroupName = firstRadio;

            this.dOff.GroupName = secondRadio;
            this.dS1.GroupName = secondRadio;
            this.dS2.GroupName = secondRadio;
            this.dS3.GroupName = secondRadio;
            this.dS4.GroupName = secondRadio;
            this.dS5.GroupName = secondRadio;
            this.d100.GroupName = secondRadio;
            #endregion
        }

        public void Bind(IFunction function, FunctionItemValuedTimeSpan currentFunctionItem) { }

        /// <summary>
        /// Clearing the data source detaches the night grid from the dimmer object passed to Bind.
        /// </summary>
        public void UnBind() {
            this.grdOptionsNightCondition.DataContext = null;
        }

        public void Done() {
            this.fentatiaTsPicker.Done();
        }
	}
}
