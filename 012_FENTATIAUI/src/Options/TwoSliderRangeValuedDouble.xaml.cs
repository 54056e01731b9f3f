/*
 * Edits two linked double values, One and Two, of an OptionTwoRangeValued<double> with a pair of
 * sliders. BindOption copies the captions, limits, step and current values into the sliders while
 * _isSetupUi is raised, so the change handlers ignore those programmatic updates. After that, each
 * user edit goes through a handler that keeps Two at least 3 above One, writes the new value to
 * the option, and raises StateChanged. When Two is below 4, there is no room for One at or above
 * 1, so One's slider and labels are disabled.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for TwoSliderRangeValuedDouble.xaml
    /// </summary>
    public partial class TwoSliderRangeValuedDouble : UserControl, IEditor
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();
        private Model.Options.OptionTwoRangeValued<double> _currentOption;
        /// <summary>
        /// True only while BindOption is filling the sliders. Both handlers return immediately
        /// while it is set, so binding neither rebalances values nor reports a change.
        /// </summary>
        private bool _isSetupUi;

        public TwoSliderRangeValuedDouble()
        {
            InitializeComponent();
        }
        #region IEditor Members

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            if (objToEdit is Model.Options.OptionTwoRangeValued<double> option)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("OptionTwoRangeValued: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Limits and step come from each sub-option. Values are assigned after the snap setting,
        /// and the enabled state is chosen from the bound Two value without adjusting One.
        /// </summary>
        public void BindOption(Model.Options.OptionTwoRangeValued<double> optionToBind)
        {
            _isSetupUi = true;
            _currentOption = optionToBind;
            lblHeaderText.Content = _currentOption.DisplayName;
            sldOptionOne.Minimum = _currentOption.One.MinValue;
            sldOptionOne.Maximum = _currentOption.One.MaxValue;
            sldOptionOne.SmallStep = _currentOption.One.StepsGap;
            lblHeaderText2.Content = _currentOption.DisplayNameTwo;
            sldOptionTwo.Minimum = _currentOption.Two.MinValue;
            sldOptionTwo.Maximum = _currentOption.Two.MaxValue;
            sldOptionTwo.SmallStep = _currentOption.Two.StepsGap;
            sldOptionOne.IsSnapToTickEnabled = true;
            sldOptionOne.Value = _currentOption.One.CurrentValue;
            sldOptionTwo.IsSnapToTickEnabled = true;
            sldOptionTwo.Value = _currentOption.Two.CurrentValue;
            // Example: Two = 3 gives Two − 3 = 0, which is below the floor of 1 used in
            // sldOptionTwo_ValueChanged, so One is disabled. Two = 4 leaves room for One = 1.
            if (sldOptionTwo.Value < 4)
            {
                sldOptionOne.IsEnabled = lblHeaderText.IsEnabled = lblValueOne.IsEnabled = false;
            }
            else
            {
                sldOptionOne.IsEnabled = lblHeaderText.IsEnabled = lblValueOne.IsEnabled = true;
            }

            // Cleared last so that only later user edits reach the model and StateChanged.
            _isSetupUi = false;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        /// <summary>
        /// Raised after every accepted user edit, once the model holds the new value.
        /// </summary>
        private void NotifyStateChanged()
        {
            if (StateChanged != null)
            {
                StateChanged(this, new StateChangedEventArgs());
            }
        }
        #endregion

        /// <summary>
        /// The slider value is compared with the model's old One value, which is only updated at
        /// the end. So the order of these steps matters.
        /// </summary>
        private void sldOptionOne_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (_isSetupUi)
            {
                return;
            }
            // Pushes Two up only when One increases. Example: One 2 → 5 with Two at 6; since 6 <
            // 8, both the model and the slider for Two become 8.
            if (sldOptionOne.Value > _currentOption.One.CurrentValue && _currentOption.Two.CurrentValue < sldOptionOne.Value + 3)
            {
                _currentOption.Two.CurrentValue = sldOptionTwo.Value = sldOptionOne.Value + 3;
            }
            _currentOption.One.CurrentValue = sldOptionOne.Value;
            NotifyStateChanged();
        }

        /// <summary>
        /// The comparisons use the model's old Two value, which is written only after rebalancing.
        /// </summary>
        private void sldOptionTwo_ValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            if (_isSetupUi)
            {
                return;
            }
            // Pulls One down when Two decreases and the gap would fall below 3. Example: Two 9 → 6
            // with One at 5 gives 5 > 3, so One becomes 3 and stays enabled. Example: Two 9 → 3
            // with One at 2 gives 0 < 1, so One is set to 1 and disabled.
            if (sldOptionTwo.Value < _currentOption.Two.CurrentValue &&
                _currentOption.One.CurrentValue > sldOptionTwo.Value - 3)
            {
                if (sldOptionTwo.Value - 3 < 1)
                {
                    _currentOption.One.CurrentValue = sldOptionOne.Value = 1;
                    // Not a mistake
                    sldOptionOne.IsEnabled = lblHeaderText.IsEnabled = lblValueOne.IsEnabled = false;
                }
                else
                {
                    _currentOption.One.CurrentValue = sldOptionOne.Value = sldOptionTwo.Value - 3;
                    // Not a mistake
                    sldOptionOne.IsEnabled = lblHeaderText.IsEnabled = lblValueOne.IsEnabled = true;
                }
            }
            // Re-enables One whenever Two reaches 4 or more, even when the rebalancing branch
            // above did not run. Below 4, the enabled state is left as it was unless that branch
            // changed it.
            if (sldOptionTwo.Value >= 4)
            {
                sldOptionOne.IsEnabled = lblHeaderText.IsEnabled = lblValueOne.IsEnabled = true;
            }
            
            _currentOption.Two.CurrentValue = sldOptionTwo.Value;
            NotifyStateChanged();
        }

        /// <summary>
        /// No extra UI support is requested from the host.
        /// </summary>
        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action)
        {
            // no actions
        }
    }
}
