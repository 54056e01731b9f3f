/*
 * Edits the dimmer energy-save actions of a time-span function item for all day, day time and
 * night time, plus a delay time span. Each show wraps the three actions in fresh
 * DimmerEnergySaveActionValue objects and binds them to spin editors and combo boxes. Each hide
 * releases the wrappers and clears the bindings. Whether the function's luxmeter consumes any
 * signal decides which groups appear: the all-day group alone, or the separate day and night
 * groups. Selection and spin handlers then toggle the percentage editors and refresh the
 * percentage text through the function's state label generator.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Editors;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.Light004
{
    /// <summary>
    /// Interaktionslogik für Step_EnergySave.xaml
    /// </summary>
    public partial class Step_EnergySaveWithActions : WizardStepPage
    {
        #region Public
        //Properties
        private FunctionSignalStateLabelGenerator LabelGenerator { get; set; }
        /// <summary>
        /// The item this step edits; it supplies the three actions, the shared list of available
        /// actions and the delay time span.
        /// </summary>
        private FunctionItemValuedTimeSpanForDimmer FiTimeSpan { get; set; }
        
        //Constructor 
        public Step_EnergySaveWithActions(FunctionItemValuedTimeSpanForDimmer funItem, BaseKey header)
        {
            InitializeComponent();

            UIStepName = header;
            FiTimeSpan = funItem;
            IsCollapsable = true;
            // The owning function's StateLabel turns a numeric percentage into the text shown
            // beside each spin editor.
            LabelGenerator = funItem.OwnerFunction.StateLabel;

            AddFunctionItem(FiTimeSpan);
            IsCollapsable = true;
        }
        #endregion

        #region Private
        //Variables
        private DimmerEnergySaveActionValue _allDay;
        /// <summary>
        /// These wrappers are rebuilt on every OnBeforeShow and released in OnBeforeHide, so they
        /// are valid only while the page is shown.
        /// </summary>
        private DimmerEnergySaveActionValue _onDay;
        private DimmerEnergySaveActionValue _onNight;

        //Properties
        private BaseWizardPageViewModel PageViewModel => IPageViewModel;
        /// <summary>
        /// IWizardViewModel must be an FnViewModel; any other type makes each access throw
        /// InvalidCastException.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        //Methods
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = WizardViewModel;
            //Create DimmerEnergySaveActionValues from all three energysave functions
            _allDay = new DimmerEnergySaveActionValue(FiTimeSpan.ActionOnAllDayTime);
            // Each wrapper is built from the matching action on the item, so spin edits go through
            // the wrapper rather than straight to the item.
            _onDay = new DimmerEnergySaveActionValue(FiTimeSpan.ActionOnDayTime);
            _onNight = new DimmerEnergySaveActionValue(FiTimeSpan.ActionOnNightTime);
            // Visibility stuff
            if (WizardViewModel.CurrentFunction.Luxmeter.ConsumedSignalsCount() > 0)
            {
                    //Hiding
                    lblAllDayTimePercentage.Visibility = lblPercentageAllDayTime.Visibility = spinAllDayTimePercentage.Visibility = lblAllDayTime.Visibility = cmbAllDayTime.Visibility = Visibility.Collapsed;
                    // With one or more luxmeter signals consumed, the day and night groups replace
                    // the all-day group; with a count of 0, only the all-day group shows. The
                    // selection handlers below may later collapse the percentage parts of
                    // whichever group is visible.
                    lblOnNightTimePercentage.Visibility = lblPercentageOnNightTime.Visibility = spinOnNightTimePercentage.Visibility = lblOnNightTime.Visibility = cmbOnNightTime.Visibility = Visibility.Visible;
                    lblOnDayTimePercentage.Visibility = lblPercentageOnDayTime.Visibility = spinOnDayTimePercentage.Visibility = lblOnDayTime.Visibility = cmbOnDayTime.Visibility = Visibility.Visible;
            }
            else
            {
                //Showing
                lblAllDayTimePercentage.Visibility = lblPercentageAllDayTime.Visibility= spinAllDayTimePercentage.Visibility = lblAllDayTime.Visibility = cmbAllDayTime.Visibility = Visibility.Visible;
                lblOnNightTimePercentage.Visibility = lblPercentageOnNightTime.Visibility = spinOnNightTimePercentage.Visibility = lblOnNightTime.Visibility = cmbOnNightTime.Visibility = Visibility.Collapsed;
                lblOnDayTimePercentage.Visibility = lblPercentageOnDayTime.Visibility = spinOnDayTimePercentage.Visibility = lblOnDayTime.Visibility = cmbOnDayTime.Visibility = Visibility.Collapsed;
            }

            // cmbAllDayTime
            spinAllDayTimePercentage.DataContext = _allDay;
            // The descriptive labels bind to the item itself, while the spin editors bind to their
            // wrapper.
            lblAllDayTimePercentage.DataContext = FiTimeSpan;
            // cmbOnNightTime
            spinOnNightTimePercentage.DataContext = _onNight;
            lblOnNightTimePercentage.DataContext = FiTimeSpan;
            // cmbOnDayTime
            spinOnDayTimePercentage.DataContext = _onDay;
            lblOnDayTimePercentage.DataContext = FiTimeSpan;
            //Bind ComboBoxen for Day
            cmbOnDayTime.DataContext = _onDay;
            lblOnDayTime.DataContext = FiTimeSpan;
            // All three combo boxes share one AvailableActions list, so a given SelectedIndex
            // refers to the same action in each.
            cmbOnDayTime.ItemsSource = FiTimeSpan.AvailableActions;
            //Same for night
            cmbOnNightTime.DataContext = _onNight;
            lblOnNightTime.DataContext = FiTimeSpan;
            cmbOnNightTime.ItemsSource = FiTimeSpan.AvailableActions;
            //Same for all day
            cmbAllDayTime.DataContext = _allDay;
            lblAllDayTime.DataContext = FiTimeSpan;
            cmbAllDayTime.ItemsSource = FiTimeSpan.AvailableActions;
            //Initialise the percentage labels from the current values, otherwise zero would be displayed

            if (_allDay != null)
            {
                // GetEventLabel formats the wrapper's current spin value. The spin handlers only
                // run when a value changes, so this sets the text for the first display.
                lblPercentageAllDayTime.Content = LabelGenerator.GetEventLabel(_allDay.SpinCurrentValue);  
            }

            if (_onDay != null)
            {
                lblPercentageOnDayTime.Content = LabelGenerator.GetEventLabel(_onDay.SpinCurrentValue); 
            }

            if (_onNight != null)
            {
                lblPercentageOnNightTime.Content = LabelGenerator.GetEventLabel(_onNight.SpinCurrentValue);
            }

            //Bind DelayTimeSpan
            uwpTsPicker.Bind(FiTimeSpan.DelayTimeSpan);
        }
        /// <summary>
        /// The wrappers are created only in OnBeforeShow, so this must run after a show; otherwise
        /// _onNight is null and the call throws.
        /// </summary>
        protected override void OnBeforeHide()
        {
            _onNight.ReleaseParameter();
            _onDay.ReleaseParameter();
            _allDay.ReleaseParameter();

            // Nulling every DataContext detaches the controls from the released wrappers and the
            // item, and the next OnBeforeShow rebinds them to new wrappers.
            spinAllDayTimePercentage.DataContext = lblAllDayTimePercentage.DataContext =
                spinOnNightTimePercentage.DataContext = lblOnNightTimePercentage.DataContext =
                    spinOnDayTimePercentage.DataContext = lblOnDayTimePercentage.DataContext =
                        uwpHeader.DataContext = cmbOnDayTime.DataContext = lblOnDayTime.DataContext =
                            lblOnNightTime.DataContext = cmbOnNightTime.DataContext = lblAllDayTime.DataContext =
                                cmbAllDayTime.DataContext = null;
        }

        /// <summary>
        /// Calls Reset on the function item when the step is hidden through the advanced path.
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            FiTimeSpan.Reset();
        }
        private void cmbOnNightTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cmbOnNightTimeBox = sender as ComboBox;
            // The night percentage editor shows only when the fifth entry (index 4) is selected
            // and the luxmeter consumes a signal. For example, index 2 collapses it, and so does
            // any sender that is not a ComboBox.
            if (cmbOnNightTimeBox != null && cmbOnNightTimeBox.SelectedIndex == 4 && WizardViewModel.CurrentFunction.Luxmeter.ConsumedSignalsCount() > 0)
            {
                lblOnNightTimePercentage.Visibility = spinOnNightTimePercentage.Visibility =lblPercentageOnNightTime.Visibility = Visibility.Visible;
            }
            else
            {
                lblOnNightTimePercentage.Visibility = spinOnNightTimePercentage.Visibility = lblPercentageOnNightTime.Visibility =Visibility.Collapsed;
            }
        }
        private void cmbOnDayTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cmbOnDayTimeBox = sender as ComboBox;
            // This follows the same rule as the night handler: index 4 plus a luxmeter signal
            // shows the percentage controls, and anything else collapses them.
            if (cmbOnDayTimeBox != null && cmbOnDayTimeBox.SelectedIndex == 4 && WizardViewModel.CurrentFunction.Luxmeter.ConsumedSignalsCount() > 0)
            {
                lblOnDayTimePercentage.Visibility = spinOnDayTimePercentage.Visibility = lblPercentageOnDayTime.Visibility = Visibility.Visible;
            }
            else
            {
                lblOnDayTimePercentage.Visibility = spinOnDayTimePercentage.Visibility = lblPercentageOnDayTime.Visibility = Visibility.Collapsed;
            }
        }
        private void cmbAllDayTime_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var cmbAllDayTimeBox = sender as ComboBox;
            // The luxmeter test is reversed here (== 0) because the all-day group is the one
            // visible when the luxmeter consumes no signal.
            if (cmbAllDayTimeBox != null && cmbAllDayTimeBox.SelectedIndex == 4 && WizardViewModel.CurrentFunction.Luxmeter.ConsumedSignalsCount() == 0)
            {
                lblAllDayTimePercentage.Visibility = spinAllDayTimePercentage.Visibility = lblPercentageAllDayTime.Visibility = Visibility.Visible;
            }
            else
            {
                lblAllDayTimePercentage.Visibility = spinAllDayTimePercentage.Visibility = lblPercentageAllDayTime.Visibility = Visibility.Collapsed;
            }
        }

        private void spinOnNightTimePercentage_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            var val = Convert.ToDouble(e.NewValue);
            lblPercentageOnNightTime.Content = LabelGenerator.GetEventLabel(val);
        }
        private void spinOnDayTimePercentage_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            var val = Convert.ToDouble(e.NewValue);
            // This is the same live label update, here for the day-time spin editor.
            lblPercentageOnDayTime.Content = LabelGenerator.GetEventLabel(val);
        }
        private void spinAllDayTimePercentage_EditValueChanging(object sender, EditValueChangingEventArgs e)
        {
            var val = Convert.ToDouble(e.NewValue);
            // This is the same live label update, here for the all-day spin editor.
            lblPercentageAllDayTime.Content = LabelGenerator.GetEventLabel(val);
        }
        #endregion
    }
}
