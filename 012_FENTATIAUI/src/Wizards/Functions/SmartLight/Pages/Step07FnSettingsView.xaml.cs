/*
 * Code-behind for the settings page of a smart light function wizard, working on the shared
 * FnViewModel that all its handlers read and write. Before the page is shown, it sets every
 * section's visibility from the selected work mode and from which sensor and zone signals are
 * linked. It then sets the DALI 8 editor ranges from values loaded from the signal properties.
 * Editor events refresh the colour temperature labels, re-run the DALI 8 range setup and redraw
 * the custom curve graph. When the settings tabs change visibility, a handler keeps a visible tab
 * selected, and leaving the page calls GetTableTcValueWithinRange on the view model.
 */
#region

using System;
using System.Windows;
using System.Collections.Generic;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using FENTATIA.Localization.Keys;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.UI.Core.Wizards;

#endregion

namespace FENTATIA.UI.Wizards.Functions.SmartLight.Pages
{
    /// <summary>
    /// Interaction logic for Step07FnSettingsView.xaml
    /// </summary>
    public partial class Step07FnSettingsView
    {
        /// <summary>
        /// Casts the page's generic wizard view model on every access. A direct cast throws
        /// InvalidCastException if the wizard supplies any other type.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        /// <summary>
        /// Constructs an instance of <see cref="Step07FnSettingsView" />
        /// </summary>
        /// <param name="collapsable">Indicates if the associated view can be collapsed</param>
        public Step07FnSettingsView(BaseKey header = null, bool collapsable = false)
        {
            // The XAML must be loaded first, because the handlers and ManageVisibilityOptions
            // refer to named controls such as tiDali8Settings and canGraph.
            InitializeComponent();
            // A null header falls back to a plain "Settings" string key, so the step name is never
            // left null.
            UIStepName = header ?? new BaseStringKey("Settings");
            IsCollapsable = collapsable;
        }

        /// <summary>
        /// Doess the binding
        /// </summary>
        public override void DoDataBinding()
        {
            base.DoDataBinding();
            // The page is flagged as bound only after the base binding has completed.
            IsDataBound = true;

            // The tab control and the header both take the same view model as data context, so
            // their bindings resolve against the object that ManageVisibilityOptions and
            // ManageDali8Settings write to.
            tbSmartLightSettings.DataContext = WizardViewModel;

            uwpHeader.DataContext = WizardViewModel;
        }

        /// <summary>
        /// Process before the display and allow control of the display
        /// </summary>
        protected override void OnBeforeShow()
        {
            // Base show handling runs first, and then the page recomputes its state each time it
            // is shown rather than only once.
            base.OnBeforeShow();

            // Visibility is recomputed on every show, so a work mode or signal link changed on an
            // earlier step takes effect here.
            ManageVisibilityOptions();

            // Runs for every work mode, even when the DALI 8 tab is collapsed, so the DALI 8
            // ranges always reflect the current signal properties.
            ManageDali8Settings();
        }

        /// <summary>
        /// Runs each time the page is left, after the base hide handling, so the view model's table
        /// Tc check happens on every exit from this step.
        /// </summary>
        protected override void OnBeforeHide()
        {
            base.OnBeforeHide();
            WizardViewModel.GetTableTcValueWithinRange();

        }

        #region User modification events

        /// <summary>
        /// Rebuilds the lowest Tc label from the new editor value. Convert.ToInt32 turns a null
        /// value into 0 and rounds a double to the nearest integer, so 2700.4 becomes 2700 before
        /// it is passed to TcLabel.
        /// </summary>
        private void Step07Dali8LowestTcChanged(object sender, EditValueChangedEventArgs e)
        {
            WizardViewModel.Step07Dali8LowestTcKelvinLabel = WizardViewModel.FxModel.TcLabel(Convert.ToInt32(e.NewValue));
        }
        /// <summary>
        /// Same conversion as the lowest Tc handler, but it writes the highest Tc label.
        /// </summary>
        private void Step07Dali8HighestTcChanged(object sender, EditValueChangedEventArgs e)
        {
            WizardViewModel.Step07Dali8HighestTcKelvinLabel = WizardViewModel.FxModel.TcLabel(Convert.ToInt32(e.NewValue));
        }
        /// <summary>
        /// Re-runs the whole DALI 8 range setup whenever the bound control raises this event. Each
        /// load-from-signal flag is applied again, so switching one on pins its range at once.
        /// </summary>
        private void Dali8Event(object sender, RoutedEventArgs e)
        {
            ManageDali8Settings();
        }

        #endregion

        /// <summary>
        /// Keeps a visible tab selected after tab visibility changes. If the current selection is
        /// still visible, nothing changes; otherwise the first visible output tab in a fixed order
        /// is selected.
        /// </summary>
        public void Step07SettingsTabControlVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            var tab = sender as TabControl;
            // Every item is treated as a UIElement so that its IsVisible can be read.
            foreach (UIElement item in tab.Items)
            {
                // IsVisible is false for a collapsed tab as well as for a tab whose parent is not
                // shown, so a selected tab that has just been collapsed does not count.
                if (item.IsVisible == false)
                    continue;
                if (tab.SelectedItem != item)
                    continue;
                // A visible item that is already selected ends the handler without changing the
                // selection.
                return;
            }

            // The order is DALI 8, DALI, Smart Dupline, Widup, 1-10V, then the basic dimmer or
            // digital tab. ManageVisibilityOptions makes exactly one of these visible, so the
            // chain picks that tab. For example, a change from Dimmer_Dali to Dimmer_10V collapses
            // the DALI tab, and the 1-10V tab gets selected. If none is visible, the selection is
            // left as it is.
            if (WizardViewModel.Step07SettingsDali8Visibility == Visibility.Visible)
            {
                tab.SelectedItem = tiDali8Settings;
                return;
            }
            if (WizardViewModel.Step07SettingsDaliVisibility == Visibility.Visible)
            {
                tab.SelectedItem = tiDaliSettings;
                return;
            }

            if (WizardViewModel.Step07SettingsSmartDuplineVisibility == Visibility.Visible)
            {
                tab.SelectedItem = tiSmartDuplineSettings;
                return;
            }

            if (WizardViewModel.Step07SettingsWidupVisibility == Visibility.Visible)
            {
                tab.SelectedItem = tiWidupSettings;
                return;
            }

            if (WizardViewModel.Step07Settings10VVisibility == Visibility.Visible)
            {
                tab.SelectedItem = ti10VSettings;
                return;
            }

            if (WizardViewModel.Step07SettingsBasicDimmerOrDigitalVisibility == Visibility.Visible)
            {
                tab.SelectedItem = tiBasicDimmerOrDigitalSettings;
                return;
            }
        }
        /// <summary>
        /// Only triggers a redraw. The graph is built from the view model's custom points, not from
        /// the selected curve item.
        /// </summary>
        private void cmbCurve_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateGraphUserControl();
        }

        /// <summary>
        /// Moving the focused row in the custom points grid also redraws the graph, so edits made
        /// in the previous row are shown.
        /// </summary>
        private void viewCustomPoints_FocusedRowHandleChanged(object sender, FocusedRowHandleChangedEventArgs e)
        {
            UpdateGraphUserControl();
        }

        /// <summary>
        /// Copies the view model's custom points into (Index, PointValue) pairs in collection order
        /// and hands them to the graph. For example, points (0, 10) and (1, 50) become the list
        /// [(0,10), (1,50)]. An empty collection gives an empty list.
        /// </summary>
        private void UpdateGraphUserControl()
        {
            var points = new List<KeyValuePair<int, int>>();

            foreach (var item in WizardViewModel.Step07ObsCustomPoints)
            {
                points.Add(new KeyValuePair<int, int>(item.Index, item.PointValue));
            }

            canGraph.UpdateGraph(points);
        }

        #region lis items to be hidden

        /// <summary>
        /// Sets every tab's visibility from the selected work mode and the linked signals. Exactly
        /// one output tab is visible: DALI 8, DALI, Smart Dupline, Widup, 1-10V, or Output for any
        /// other mode. Speed is shown only for the DALI, Smart Dupline, Widup and 1-10V dimmer
        /// modes. Lux calibration and Algorithm are shown for the constant light modes. Virtual
        /// off depends only on whether a room lux sensor is linked. The colour rows are shown only
        /// for the two DALI type 8 colour modes.
        /// </summary>
        private void ManageVisibilityOptions()
        {
            // see if there are luxmeter or output zone signals
            var roomLuxSensorLinked = WizardViewModel.FxModel.RoomLuxSensor.ConsumedSignalsCount() > 0;
            // A zone counts as linked when it consumes at least one signal. These flags control
            // only the zone calibration rows below.
            var zone1Linked = WizardViewModel.FxModel.OutputZone1.ConsumedSignalsCount() > 0;
            var zone2Linked = WizardViewModel.FxModel.OutputZone2.ConsumedSignalsCount() > 0;

            // DALI type
            if (WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Dimmer_Dali8 ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_Dali8 ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.DimmerWithColour_Dali8 ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.ConstantWithColour_Dali8)
            {
                // All four DALI 8 modes, including the two colour modes, share the single DALI 8
                // output tab.
                WizardViewModel.Step07SettingsDali8Visibility = Visibility.Visible;
                WizardViewModel.Step07SettingsDaliVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsSmartDuplineVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsWidupVisibility = Visibility.Collapsed;
                WizardViewModel.Step07Settings10VVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsBasicDimmerOrDigitalVisibility = Visibility.Collapsed;
            }
            else if (WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Dimmer_Dali ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_Dali)
            {
                WizardViewModel.Step07SettingsDali8Visibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsDaliVisibility = Visibility.Visible;
                WizardViewModel.Step07SettingsSmartDuplineVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsWidupVisibility = Visibility.Collapsed;
                WizardViewModel.Step07Settings10VVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsBasicDimmerOrDigitalVisibility = Visibility.Collapsed;
            }
            else if (WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Dimmer_SmartDupline ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_SmartDupline)
            {
                WizardViewModel.Step07SettingsDali8Visibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsDaliVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsSmartDuplineVisibility = Visibility.Visible;
                WizardViewModel.Step07SettingsWidupVisibility = Visibility.Collapsed;
                WizardViewModel.Step07Settings10VVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsBasicDimmerOrDigitalVisibility = Visibility.Collapsed;
            }
            else if (WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Dimmer_Widup ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_Widup)
            {
                WizardViewModel.Step07SettingsDali8Visibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsDaliVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsSmartDuplineVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsWidupVisibility = Visibility.Visible;
                WizardViewModel.Step07Settings10VVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsBasicDimmerOrDigitalVisibility = Visibility.Collapsed;
            }
            else if (WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Dimmer_10V ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_10V)
            {
                WizardViewModel.Step07SettingsDali8Visibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsDaliVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsSmartDuplineVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsWidupVisibility = Visibility.Collapsed;
                WizardViewModel.Step07Settings10VVisibility = Visibility.Visible;
                WizardViewModel.Step07SettingsBasicDimmerOrDigitalVisibility = Visibility.Collapsed;
            }
            else
            {
                // Any work mode not matched above falls through to the basic dimmer or digital
                // tab.
                WizardViewModel.Step07SettingsDali8Visibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsDaliVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsSmartDuplineVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsWidupVisibility = Visibility.Collapsed;
                WizardViewModel.Step07Settings10VVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsBasicDimmerOrDigitalVisibility = Visibility.Visible;
            }

            // speed
            if (WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Dimmer_Dali ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Dimmer_SmartDupline ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Dimmer_Widup ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Dimmer_10V)
            {
                // Neither DALI 8 dimmer mode is in this list, so speed stays collapsed for
                // Dimmer_Dali8 and DimmerWithColour_Dali8.
                WizardViewModel.Step07SettingsSpeedVisibility = Visibility.Visible;
            }
            else
            {
                WizardViewModel.Step07SettingsSpeedVisibility = Visibility.Collapsed;
            }


            // zones calibration

            if (WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_Dali8 ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_Dali ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_SmartDupline ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_Widup ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_10V ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.ConstantWithColour_Dali8)

            {
                // The six constant modes here are the same as in the zone settings check below,
                // and they include the DALI 8 colour constant mode.
                WizardViewModel.Step07SettingsLuxCalVisibility = Visibility.Visible;
                WizardViewModel.Step07SettingsAlgorithmVisibility = Visibility.Visible;
            }
            else
            {
                WizardViewModel.Step07SettingsLuxCalVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsAlgorithmVisibility = Visibility.Collapsed;
            }



            // Virtual off

            if (roomLuxSensorLinked)
            {
                // Depends only on the room lux sensor link, whatever the work mode.
                WizardViewModel.Step07SettingsVirtualOffVisibility = Visibility.Visible;
            }
            else
            {
                WizardViewModel.Step07SettingsVirtualOffVisibility = Visibility.Collapsed;
            }


            // Zones Settings
            if (WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_Dali8 ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_Dali ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_SmartDupline ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_Widup ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.Constant_10V ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.ConstantWithColour_Dali8)

            {
                // In the constant modes, the zone group row is shown when at least one zone is
                // linked, and each zone row follows its own link. For example, with zone 1 linked
                // and zone 2 not, the group and zone 1 rows are visible and zone 2 is collapsed.
                if (zone1Linked && zone2Linked)
                {
                    WizardViewModel.Step07SettingsZoneCalVisibility = Visibility.Visible;
                    WizardViewModel.Step07SettingsZone1CalVisibility = Visibility.Visible;
                    WizardViewModel.Step07SettingsZone2CalVisibility = Visibility.Visible;
                }
                else if (zone1Linked)
                {
                    WizardViewModel.Step07SettingsZoneCalVisibility = Visibility.Visible;
                    WizardViewModel.Step07SettingsZone1CalVisibility = Visibility.Visible;
                    WizardViewModel.Step07SettingsZone2CalVisibility = Visibility.Collapsed;
                }
                else if (zone2Linked)
                {
                    WizardViewModel.Step07SettingsZoneCalVisibility = Visibility.Visible;
                    WizardViewModel.Step07SettingsZone1CalVisibility = Visibility.Collapsed;
                    WizardViewModel.Step07SettingsZone2CalVisibility = Visibility.Visible;
                }
                else
                {
                    WizardViewModel.Step07SettingsZoneCalVisibility = Visibility.Collapsed;
                    WizardViewModel.Step07SettingsZone1CalVisibility = Visibility.Collapsed;
                    WizardViewModel.Step07SettingsZone2CalVisibility = Visibility.Collapsed;
                }
            }
            else
            {
                // Every non-constant mode hides all three zone rows, even when zones are linked.
                WizardViewModel.Step07SettingsZoneCalVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsZone1CalVisibility = Visibility.Collapsed;
                WizardViewModel.Step07SettingsZone2CalVisibility = Visibility.Collapsed;
            }


            // Colour
            if (WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.DimmerWithColour_Dali8 ||
                WizardViewModel.GlobalSelectedWorkMode == SmartLightWorkModes.ConstantWithColour_Dali8)
            {
                // Only the two DALI 8 colour modes show the colour rows, so the two plain DALI 8
                // modes keep them collapsed.
                WizardViewModel.Step07SettingsColourVisibility = Visibility.Visible;
            }
            else
            {
                WizardViewModel.Step07SettingsColourVisibility = Visibility.Collapsed;
            }

        }

        #endregion

        #region Dali 8 Management
        /// <summary>
        /// Limits are always loaded from the signal properties first. Then each of the five
        /// parameters is handled the same way: if its load-from-signal flag is set, the current
        /// value, minimum and maximum are all set to the signal value; otherwise only the range is
        /// reset to fixed bounds.
        /// </summary>
        private void ManageDali8Settings()
        {
            // Load parameters from signals
            FENTATIA.Model.PredefinedFunctions.FnSmartLight.Dali8Limits dali8Parameters = WizardViewModel.FxModel.LoadDali8ParameterFromSignalProperties();

            // Lowest level
            if (WizardViewModel.Step07Dali8LoadLowestLevelFromSignalCurrentValue)
            {
                // Setting min and max to the same value leaves the editor only one allowed value.
                // For example, if LevelLowest is 10, the current value, minimum and maximum are
                // all 10.
                WizardViewModel.Step07Dali8LowestLevelCurrentValue = dali8Parameters.LevelLowest;
                WizardViewModel.Step07Dali8LowestLevelMinValue = dali8Parameters.LevelLowest;
                WizardViewModel.Step07Dali8LowestLevelMaxValue = dali8Parameters.LevelLowest;
            }
            else
            {
                // When the flag is off, the current value is not changed. Only the bounds are set
                // back to 1 to 254.
                WizardViewModel.Step07Dali8LowestLevelMinValue = 1;
                WizardViewModel.Step07Dali8LowestLevelMaxValue = 254;
            }

            // Highest level
            if (WizardViewModel.Step07Dali8LoadHighestLevelFromSignalCurrentValue)
            {
                WizardViewModel.Step07Dali8HighestLevelCurrentValue = dali8Parameters.LevelHighest;
                WizardViewModel.Step07Dali8HighestLevelMinValue = dali8Parameters.LevelHighest;
                WizardViewModel.Step07Dali8HighestLevelMaxValue = dali8Parameters.LevelHighest;
            }
            else
            {
                // Same 1 to 254 bounds as the lowest level. The current value is left as it is.
                WizardViewModel.Step07Dali8HighestLevelMinValue = 1;
                WizardViewModel.Step07Dali8HighestLevelMaxValue = 254;
            }

            // lowest Tc 
            if (WizardViewModel.Step07Dali8LoadLowestTcFromSignalCurrentValue)
            {
                // Unlike the level branches, the signal value goes into GlobalColourUserMin rather
                // than into a Step07 current-value property. The min and max are still pinned to
                // the same value.
                WizardViewModel.GlobalColourUserMin = dali8Parameters.TcLowest;
                WizardViewModel.Step07Dali8LowestTcMinValue = dali8Parameters.TcLowest;
                WizardViewModel.Step07Dali8LowestTcMaxValue = dali8Parameters.TcLowest;
            }
            else
            {
                // The Tc bounds are 1 to 65534, much wider than the level bounds.
                WizardViewModel.Step07Dali8LowestTcMinValue = 1;
                WizardViewModel.Step07Dali8LowestTcMaxValue = 65534;
            }

            // high Tc 
            if (WizardViewModel.Step07Dali8LoadHighestTcFromSignalCurrentValue)
            {
                // The highest Tc comes from the TclHighest field and is written to
                // GlobalColourUserMax. Its range is pinned to that value.
                WizardViewModel.GlobalColourUserMax = dali8Parameters.TclHighest;
                WizardViewModel.Step07Dali8HighestTcMinValue = dali8Parameters.TclHighest;
                WizardViewModel.Step07Dali8HighestTcMaxValue = dali8Parameters.TclHighest;
            }
            else
            {
                WizardViewModel.Step07Dali8HighestTcMinValue = 1;
                WizardViewModel.Step07Dali8HighestTcMaxValue = 65534;
            }

            // fade rate
            if (WizardViewModel.Step07Dali8LoadFadeRateFromSignalCurrentValue)
            {
                // The current value, minimum and maximum all come from FadeRateLowest, so the
                // editor is pinned to one value.
                WizardViewModel.Step07Dali8FadeRateCurrentValue = dali8Parameters.FadeRateLowest;
                WizardViewModel.Step07Dali8FadeRateMinValue = dali8Parameters.FadeRateLowest;
                WizardViewModel.Step07Dali8FadeRateMaxValue = dali8Parameters.FadeRateLowest;
            }
            else
            {
                // The fade rate range starts at 0, unlike the level and Tc ranges, which start at
                // 1.
                WizardViewModel.Step07Dali8FadeRateMinValue = 0;
                WizardViewModel.Step07Dali8FadeRateMaxValue = 15;
            }
        }

        #endregion

    }
}
