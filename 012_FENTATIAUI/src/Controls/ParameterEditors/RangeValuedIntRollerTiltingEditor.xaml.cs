/*
 * Edits an integer parameter that packs a movement and a tilt into one value, using two spinners.
 * Bind subscribes to the ParameterManager singleton and to the parameter's PropertyChanged, lays
 * out the spinners by editor type, and fills them by decoding CurrentValue through
 * MovementAndTiltHelper. Typing or spinning turns the spinners yellow. The send button encodes the
 * spinner values back into CurrentValue, sends a set-value command through the installation's
 * communication manager, clears the yellow and logs the change. Bind must run before Unbind,
 * because Unbind dereferences the bound parameter.
 */
using DevExpress.Xpf.Editors;
using NLog;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Converters;
using FENTATIA.Model.Parameters;
using FENTATIA.IO;
using FENTATIA.IO.LiveSignals;
using FENTATIA.IO.RemoteCommands.Params;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Controls.ParameterEditors
{
    /// <summary>
    /// Interaction logic for RangeValuedIntRollerTiltingEditor.xaml
    /// </summary>
    public partial class RangeValuedIntRollerTiltingEditor : UserControl, IParameterEditor
    {
        /// <summary>
        /// Null until Bind. Bind casts with as, so it expects an IParameterRangeValued&lt;int&gt;.
        /// </summary>
        IParameterRangeValued<int> _boundedParameter = null;

        protected static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public RangeValuedIntRollerTiltingEditor()
        {
            InitializeComponent();

            // Only the starting state; later changes arrive through PManager_PropertyChanged once
            // Bind has subscribed.
            IsEnabled = PManager.AllowUserToEditParameters;
        }


        #region IParameterEditor Members

        public void Bind(IParameter parameterToEdit)
        {
            var parameter = parameterToEdit as IParameterRangeValued<int>;

            // The manager is a singleton, so this handler must be removed in Unbind or the
            // singleton keeps referencing this control.
            PManager.PropertyChanged += PManager_PropertyChanged;
            _boundedParameter = parameter;

            // XAML bindings in this control resolve against the bound parameter.
            this.DataContext = _boundedParameter;

            //update control by model
            _boundedParameter.PropertyChanged += toBeBound_PropertyChanged;

            // A roller spin edit has movement only. Its spinner widens to 120 and spans both columns, and
            // the tilt spinner is hidden. Otherwise each spinner is 59 wide and they sit side by
            // side.
            if (_boundedParameter.EditorType == ParameterEditorTypes.SpinEditIntForRoller)
            {
                spnMovement.Width = 120;
                spnTilting.Visibility = Visibility.Hidden;
                spnMovement.SetValue(Grid.ColumnSpanProperty, 2);
            }
            else
            {
                spnMovement.Width = 59;
                spnTilting.Visibility = Visibility.Visible;
                spnMovement.SetValue(Grid.ColumnSpanProperty, 1);
            }

            // Initial fill of the spinners and the label from the model's current value.
            UpdateUIbyModel(spnMovement, spnTilting, _boundedParameter, lblEventState);
        }

        public void Unbind()
        {
            DataContext = null;
            _boundedParameter.PropertyChanged -= toBeBound_PropertyChanged;
            PManager.PropertyChanged -= PManager_PropertyChanged;
        }

        /// <summary>
        /// Looks up the singleton on every access; no instance is cached.
        /// </summary>
        private ParameterManager PManager { get { return ParameterManager.GetInstance(); } }

        /// <summary>
        /// The manager may raise this off the UI thread, so IsEnabled is set through the
        /// dispatcher.
        /// </summary>
        private void PManager_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "AllowUserToEditParameters")
            {
                if (PManager.AllowUserToEditParameters)
                {
                    this.Dispatcher.InvokeIfRequired(() =>
                    {
                        IsEnabled = true;
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
                else
                {
                    this.Dispatcher.InvokeIfRequired(() =>
                    {
                        IsEnabled = false;
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
        }

        private void toBeBound_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            if (e.PropertyName == "CurrentValue")
            {
                // While editing is disallowed, model changes no longer refresh the spinners
                // either.
                if (!PManager.AllowUserToEditParameters) { return; };

                // Skipped while UpdateModelByUI is writing CurrentValue, so the control's own
                // write does not re-enter here.
                if (!_isModelUpdatingByUI)
                {
                    this.Dispatcher.InvokeIfRequired(() =>
                    {
                        UpdateUIbyModel(spnMovement, spnTilting, _boundedParameter, lblEventState);
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }

                // After refreshing, the spinner values are encoded and written back, so
                // CurrentValue is normalised through the helper's decode/encode round trip; the
                // guard makes that write's change notification skip both blocks.
                if (!_isModelUpdatingByUI)
                {
                    this.Dispatcher.InvokeIfRequired(() =>
                    {
                        if (_boundedParameter.EditorType == ParameterEditorTypes.SpinEditIntForRoller)
                        {
                            UpdateModelByUI(_boundedParameter, spnMovement, null, lblEventState);
                        }
                        else
                        {
                            UpdateModelByUI(_boundedParameter, spnMovement, spnTilting, lblEventState);
                        }
                        
                    }, System.Windows.Threading.DispatcherPriority.Normal);
                }
            }
        }

        #endregion

        #region Flag que indica que el control esta siendo actualizado por la UI
        /// <summary>
        /// True only around the CurrentValue assignment in UpdateModelByUI, which stops a
        /// synchronous change notification from looping back into UpdateModelByUI.
        /// </summary>
        bool _isModelUpdatingByUI = false;
        bool _isUIUpdatingByModel = false;
        #endregion

        /// <summary>
        /// Yellow marks an edit not yet sent; BtnSendParameter_OnClick resets both spinners to
        /// transparent.
        /// </summary>
        private void spnValue_Spin(object sender, SpinEventArgs e)
        {
            spnMovement.Background = new SolidColorBrush(Colors.Yellow);
            spnTilting.Background = new SolidColorBrush(Colors.Yellow);
        }

        /// <summary>
        /// Reads the spinners, packs them into a position with MovementAndTiltHelper, stores it as
        /// a word in CurrentValue, and shows its text in the label when one is given.
        /// </summary>
        private void UpdateModelByUI( IParameterRangeValued<int> currentModel, SpinEdit spinMovement, SpinEdit spinTilting, Label lblToUpdate)
        {
            var movement = Convert.ToInt32(spinMovement.Value);
            // Passed as the tilting value when no tilt spinner is given, which is the roller case.
            var tilting = -1;
            if (spinTilting != null)
            {
                tilting = Convert.ToInt32(spinTilting.Value);
            }
            var positionToStore = MovementAndTiltHelper.GetPositionFromMoveAndTilt(movement, tilting);

            _isModelUpdatingByUI = true;
            currentModel.CurrentValue = positionToStore.GetPositionAsWord();
            _isModelUpdatingByUI = false;

            if (lblToUpdate != null)
            {
                lblToUpdate.Content = positionToStore.GetMovementAndTiltingAsText();
            }
        }

        /// <summary>
        /// Sets both spinners to the range -1 to 100 and shows the movement and tilt percentages
        /// decoded from CurrentValue.
        /// </summary>
        private void UpdateUIbyModel(SpinEdit spinMovement, SpinEdit spinTilting, IParameterRangeValued<int> currentModel, Label lblToUpdate)
        {
            var minValue = -1;
            var maxValue = 100;


            _isUIUpdatingByModel = true;
            spinMovement.MinValue = minValue;
            spinMovement.MaxValue = maxValue;

            MovementAndTiltHelper.Position positionToShow = MovementAndTiltHelper.GetPositionFromWord(currentModel.CurrentValue);
            spinMovement.Value = positionToShow.GetMovementForPercentage();

            // The tilt spinner is filled even when Bind has hidden it for a roller.
            if (spnTilting != null)
            {
                spinTilting.MinValue = minValue;
                spinTilting.MaxValue = maxValue;
                spinTilting.Value = positionToShow.GetTiltForPercentage();
            }

            if (lblToUpdate != null)
            {
                lblToUpdate.Content = positionToShow.GetMovementAndTiltingAsText();
            }
            _isUIUpdatingByModel = false;
        }

        /// <summary>
        /// The spinner values are committed to the model first, so the command carries what the
        /// user sees.
        /// </summary>
        private void BtnSendParameter_OnClick(object sender, RoutedEventArgs e)
        {
            if (_boundedParameter.EditorType == ParameterEditorTypes.SpinEditIntForRoller)
            {
                UpdateModelByUI(_boundedParameter, spnMovement, null, lblEventState);
            }
            else
            {
                UpdateModelByUI(_boundedParameter, spnMovement, spnTilting, lblEventState); 
            }

            var cmdToSend = new Param_SetValue();
            // The controller identifies the parameter by its UId.
            cmdToSend.ParamId = _boundedParameter.UId;

            spnMovement.Background = new SolidColorBrush(Colors.Transparent);
            spnTilting.Background = new SolidColorBrush(Colors.Transparent);

            // The packed word written by UpdateModelByUI, sent as a decimal string.
            cmdToSend.ParamData = _boundedParameter.CurrentValue.ToString(); 

            Installation.GetInstance().CommunicationManager.SendCommand(
                CommunicationManagerFactory.GetCommand_ParameterSetValue(
                    cmdToSend));

            // The new value is read again from the model for the log message.
            LogController.AddLogTrace(_logger,
                String.Format("User has changed parameter with id: {0} and name: {1}. Its new value {2} sent to the controller", _boundedParameter.UId, _boundedParameter.Name, _boundedParameter.CurrentValue.ToString("0:00")),
                    new string[] { "UI", "Control", "Parameter", "Developer" });
        }

        /// <summary>
        /// Any key press in a spinner counts as an unsent edit.
        /// </summary>
        private void spnValue_KeyDown(object sender, KeyEventArgs e)
        {
            spnMovement.Background = new SolidColorBrush(Colors.Yellow);
            spnTilting.Background = new SolidColorBrush(Colors.Yellow);
        }
    }
}
