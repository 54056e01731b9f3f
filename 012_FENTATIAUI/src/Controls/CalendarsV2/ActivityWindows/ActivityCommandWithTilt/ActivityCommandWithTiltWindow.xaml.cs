/*
 * Edits a raise position and a fall position, each as a movement spin plus a tilt spin, and keeps
 * them in step with a view model that stores each position as one integer word. On opening, both
 * pairs are filled from the view model's stored words. After that, every spin change rebuilds the
 * word through MovementAndTiltHelper, writes it back to the view model, refreshes the text label
 * and updates the sketch's mark. A separate level spin only drives its state label and the
 * sketch's enabled mark.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using FENTATIA.Events;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Helpers;

namespace FENTATIA.UI.Controls.CalendarsV2.ActivityWindows.ActivityCommandWithTilt
{
    public partial class ActivityCommandWithTiltWindow : DXWindow
    {
        public ActivityCommandWithTiltWindow(FunctionItemValuedCalendarV2 calendarFunctionItem,
            ActivityViewModel activityCommandWithTiltVm)
        {
            // Must run first, because the spins, labels and sketch used below are created here.
            InitializeComponent();

            ActivityVm = activityCommandWithTiltVm;
            CalendarFunctionItem = calendarFunctionItem;
            LabelGenerator = calendarFunctionItem.OwnerFunction.StateLabel;

            DataContext = ActivityVm;
            ActivityVm.CloseOnDone(this);

            // Seeds both pairs from the stored words, so the window opens showing the current
            // raise and fall selection rather than default spin values.
            UpdateUIbyModel(spinRaiseMovement, spinRaiseTilting, ActivityVm.SelectedRaiseIndex,
                lblSelectedOnRaiseMovementAndTilting);

            UpdateUIbyModel(spinFallMovement, spinFallTilting, ActivityVm.SelectedFallIndex,
                lblSelectedOnFallMovementAndTilting);
        }


        public ActivityViewModel ActivityVm { get; set; }

        private FunctionSignalStateLabelGenerator LabelGenerator { get; set; }

        private FunctionItemValuedCalendarV2 CalendarFunctionItem { get; set; }


        private void OnSpinRaiseMovement(object sender, EditValueChangedEventArgs e)
        {
            if (spinRaiseMovement.Value == 101 || spinRaiseMovement.Value == 102)
            {
                // Vent variable ou nulls sont forcéger à 0 lorsqu'il est montant
                spinRaiseTilting.Value = 0;
                spinRaiseTilting.IsEnabled = false;
            }
            else
            {
                spinRaiseTilting.IsEnabled = true;
            }

            // The word is rebuilt after the tilt reset, so for movement 101 or 102 it always
            // encodes a tilt of 0.
            ActivityVm.SelectedRaiseIndex = GetWordByUI(spinRaiseMovement, spinRaiseTilting,
                lblSelectedOnRaiseMovementAndTilting);

            UpdateRaiseUi();
        }

        private void OnSpinRaiseTilting(object sender, EditValueChangedEventArgs e)
        {
            // Only the tilt changed, but the word is rebuilt from both spins, since it encodes
            // movement and tilt together.
            ActivityVm.SelectedRaiseIndex = GetWordByUI(spinRaiseMovement, spinRaiseTilting,
                lblSelectedOnRaiseMovementAndTilting);

            UpdateRaiseUi();
        }

        private void OnSpinFallMovement(object sender, EditValueChangedEventArgs e)
        {
            if (spinFallMovement.Value == 101 || spinFallMovement.Value == 102)
            {
                // Vent variable ou nulls sont forcéger à 0 lorsqu'il est descendant            
                spinFallTilting.Value = 0;
                spinFallTilting.IsEnabled = false;
            }
            else
            {
                spinFallTilting.IsEnabled = true;
            }

            ActivityVm.SelectedFallIndex =
                GetWordByUI(spinFallMovement, spinFallTilting, lblSelectedOnFallMovementAndTilting);

            UpdateFallUi();
        }

        private void OnSpinFallTilting(object sender, EditValueChangedEventArgs e)
        {
            ActivityVm.SelectedFallIndex =
                GetWordByUI(spinFallMovement, spinFallTilting, lblSelectedOnFallMovementAndTilting);
            UpdateFallUi();
        }

        private void UpdateFallUi()
        {
            // The fall mark is shown only while the word is below 65535; a word of 65535 or more
            // clears it.
            calActSketch.IsFallSelected = ActivityVm.SelectedFallIndex < 65535;
        }

        private void UpdateRaiseUi()
        {
            calActSketch.IsRiseSelected = ActivityVm.SelectedRaiseIndex < 65535;
        }

        private void UpdateEventUi()
        {
            // Any level of 1 or more marks the sketch as enabled; 0 or a negative value clears the
            // mark.
            calActSketch.IsEnabledSelected = spinLevel.Value >= 1;
        }


        private int GetWordByUI(SpinEdit spinMovement, SpinEdit spinTilting, Label lblToUpdate)
        {
            // Convert.ToInt32 rounds to the nearest integer and sends halves to the even
            // neighbour, so a movement of 2.5 becomes 2 and 3.5 becomes 4.
            var i = Convert.ToInt32(spinMovement.Value);
            var j = Convert.ToInt32(spinTilting.Value);
            var p = MovementAndTiltHelper.GetPositionFromMoveAndTilt(i, j);
            lblToUpdate.Content = p.GetMovementAndTiltingAsText();
            return p.GetPositionAsWord();
        }

        private void UpdateUIbyModel(SpinEdit spinMovement, SpinEdit spinTilting, double positionAsWord,
            Label lblToUpdate)
        {
            // The ranges are assigned before the values, so the values are written against the
            // final limits: movement runs from -1 to 102 and tilt from -1 to 100.
            const int minRangeLabel = -1;
            const int maxRangeLabelMovement = 102;
            const int maxRangeLabelTilt = 100;

            // boucle range + curseur en mode position
            spinTilting.MinValue = spinMovement.MinValue = minRangeLabel;
            spinMovement.MaxValue = maxRangeLabelMovement;
            spinTilting.MaxValue = maxRangeLabelTilt;
            // The double word is truncated by the cast, so 300.9 is read as 300.
            var position = MovementAndTiltHelper.GetPositionFromWord((int)positionAsWord);
            spinMovement.Value = position.GetMovementForPercentage();
            spinTilting.Value = position.GetTiltForPercentage();
            lblToUpdate.Content = position.GetMovementAndTiltingAsText();
        }

        private void OnSpinLevelChanged(object sender, EditValueChangedEventArgs e)
        {
            double level;
            // If e.NewValue does not parse as a float under the invariant culture, the label and
            // the sketch both stay as they were.
            if (double.TryParse(Convert.ToString(e.NewValue), NumberStyles.Float, CultureInfo.InvariantCulture,
                    out level))
            {
                lblSelectedOnLevel.Content = LabelGenerator.GetLevelLabel(level);
                UpdateEventUi();
            }
        }

        private void OnEdtEndTimeValidate(object sender, ValidationEventArgs e)
        {
        }
    }
}
