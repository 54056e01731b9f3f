/*
 * Holds two value converters that return their input unchanged in both directions, and the
 * code-behind of a rollerblind wind-speed step. The step edits two events, low speed on and low
 * speed off. Each event has a movement spinner, a tilt spinner and a status label. On show, each
 * event's stored word is decoded into movement and tilt percentages. Any spinner edit re-encodes
 * both values into a word on the model. IsUiInitialized keeps those edit handlers from writing
 * while the show code fills the spinners.
 */
using DevExpress.Xpf.Grid;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.ConsumedSignalsLinker;
using FENTATIA.Model.Options;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Common;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace FENTATIA.UI.Wizards.AddFunction.Rollerblind001
{
    #region Converter

    /// <summary>
    /// Both directions return the value as given, so a binding that uses this converter behaves as
    /// if it had none.
    /// </summary>
    public class MovementConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }

    /// <summary>
    /// This is the same pass-through as MovementConverter.
    /// </summary>
    public class TiltingConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter,
                              System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            return value;
        }

        #endregion
    }

    #endregion


    /// <summary>
    /// Interaction logic for Step_WindSpeedOptions.xaml
    /// </summary>
    public partial class Step_WindSpeedOptions
    {
        private static readonly NLog.Logger _logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// This is false while OnBeforeShow sets the spinner values, so the change events those
        /// assignments raise do not write back into the model.
        /// </summary>
        private bool IsUiInitialized;

        #region Properties

        private FunctionItemSignalRollerblindWindSpeed FIWindOpt { get; set; }

        #endregion

        #region Methtods

        #region Overrides

        protected override void OnBeforeShow()
        {
            IsUiInitialized = false;
            uwpHeader.DataContext = IWizardViewModel;
            grdInner.DataContext = FIWindOpt;
            // The "on" event is loaded first and the "off" event second. Each one fills its own
            // spinner pair and label.
            UpdateUIbyModel(spnEventLowSpeedOn, spnEventLowSpeedTiltOn, FIWindOpt.EventLowSpeedOn,
                            lblEventLowSpeedOnState);
            UpdateUIbyModel(spnEventLowSpeedOff, spnEventLowSpeedTiltOff, FIWindOpt.EventLowSpeedOff,
                            lblEventLowSpeedOffState);
            // Edit handlers write to the model only from this point on.
            IsUiInitialized = true;
        }

        protected override void OnBeforeHide()
        {
            // A failure while unbinding is logged and not rethrown, so the wizard can still leave
            // the step.
            try
            {
                uwpHeader.DataContext = null;
                grdInner.DataContext = null;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Error on unbind step Rollerblind.WindSpeedOption");
            }
        }

        public override void OnBeforeAdvancedHide()
        {
            // Unlike OnBeforeShow and OnBeforeHide, this resets the function item itself.
            FIWindOpt.Reset();
        }

        #endregion

        #region Public

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="functionItemWindOpt"></param>
        /// <param name="header"></param>
        public Step_WindSpeedOptions(FunctionItemSignalRollerblindWindSpeed functionItemWindOpt, BaseKey header,
                                     bool isCollapsable = true)
        {
            InitializeComponent();
            UIStepName = header;
            FIWindOpt = functionItemWindOpt;
            AddFunctionItem(FIWindOpt);
            IsCollapsable = isCollapsable;
        }

        #endregion

        #region EventHandler

        /// <summary>
        /// The movement and tilt handlers call the same update, because a single word value encodes
        /// both.
        /// </summary>
        private void OnLowSpeedOnMovementChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIWindOpt.EventLowSpeedOn, spnEventLowSpeedOn, spnEventLowSpeedTiltOn,
                                lblEventLowSpeedOnState);
            }
        }

        private void OnLowSpeedOnTiltChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIWindOpt.EventLowSpeedOn, spnEventLowSpeedOn, spnEventLowSpeedTiltOn,
                                lblEventLowSpeedOnState);
            }
        }

        private void OnLowSpeedOffMovementChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIWindOpt.EventLowSpeedOff, spnEventLowSpeedOff, spnEventLowSpeedTiltOff,
                                lblEventLowSpeedOffState);
            }
        }

        private void OnLowSpeedOffTiltChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (IsUiInitialized)
            {
                UpdateModelByUI(FIWindOpt.EventLowSpeedOff, spnEventLowSpeedOff, spnEventLowSpeedTiltOff,
                                lblEventLowSpeedOffState);
            }
        }

        #endregion

        #region Private Methods

        private void UpdateModelByUI(OptionRangeValued<int> currentModel, DevExpress.Xpf.Editors.SpinEdit spinMovement,
                                     DevExpress.Xpf.Editors.SpinEdit spinTilting, Label lblToUpdate)
        {
            // Both spinners are limited to the range -1 to 100. These bounds are set after the
            // current values have been read.
            var coorMin = -1;
            var coorMax = 100;
            // SpinEdit.Value is a decimal, and Convert.ToInt32 rounds it to the nearest integer,
            // with halves going to the even number. For example, 2.5 becomes 2 and 3.5 becomes 4.
            var movement = Convert.ToInt32(spinMovement.Value);
            var tilt = Convert.ToInt32(spinTilting.Value);
            spinMovement.MinValue = spinTilting.MinValue = coorMin;
            spinMovement.MaxValue = spinTilting.MaxValue = coorMax;
            //Converting movement and tilt in word in order to update model
            var newposition = MovementAndTiltHelper.GetPositionFromMoveAndTilt(movement, tilt);
            currentModel.CurrentValue = newposition.GetPositionAsWord();
            lblToUpdate.Content = newposition.GetMovementAndTiltingAsText();
        }

        private void UpdateUIbyModel(DevExpress.Xpf.Editors.SpinEdit spinMovement,
                                     DevExpress.Xpf.Editors.SpinEdit spinTilting, OptionRangeValued<int> currentModel,
                                     Label lblToUpdate)
        {
            // This is the reverse of UpdateModelByUI: the stored word is decoded into a position,
            // and that position is split into movement and tilt percentages for the spinners.
            var position = MovementAndTiltHelper.GetPositionFromWord(currentModel.CurrentValue);
            spinMovement.Value = position.GetMovementForPercentage();
            spinTilting.Value = position.GetTiltForPercentage();
            lblToUpdate.Content = position.GetMovementAndTiltingAsText();
        }

        #endregion

        #endregion
    }
}
