/*
 * Edits the two numbers an OptionCounterFxDigitalValConsumedMode holds, one for signal activation
 * and one for deactivation, through two spinners. BindOption stores the option, limits both
 * spinners to the range -1 to 500000, and loads the values. Only after that does it attach the
 * change handlers, so the initial load is not written back. From then on each edit is copied into
 * the option at once, and Unbind detaches the handlers and drops the option.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using NLog;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per CounterFxDigitalValConsumedMode.xaml.
    /// </summary>
    public partial class CounterFxDigitalValConsumedMode : UserControl, IEditor
    {
        #region Private Fields

        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private OptionCounterFxDigitalValConsumedMode _currentOption;

        #endregion Private Fields

        #region Public Constructors

        public CounterFxDigitalValConsumedMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        #endregion Public Constructors

        #region Public Properties

        public IEditable BoundElement => _currentOption;

        #endregion Public Properties

        #region Public Methods

        public void Unbind()
        {
            // The handlers are detached first so that no later spinner change reaches the option.
            // Bind and Unbind must alternate, because each BindOption call adds another
            // subscription.
            spnRiseValue.EditValueChanged -= spnRiseValue_EditValueChanged;
            spnFallValue.EditValueChanged -= spnFallValue_EditValueChanged;
            _currentOption = null;
            DataContext = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // Any other type, or null, is logged as a warning and leaves the current binding
            // untouched.
            if (objToEdit is OptionCounterFxDigitalValConsumedMode option)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("ReleModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionCounterFxDigitalValConsumedMode optionCounterFxDigitalValConsumedMode)
        {
            const int minValue = -1;
            const int maxValue = 500000;

            _currentOption = optionCounterFxDigitalValConsumedMode;

            // With a null option the spinners keep their previous range and values, but the
            // handlers are still attached; they do nothing until an option is set.
            if (_currentOption != null)
            {
                spnRiseValue.MinValue = minValue;
                spnRiseValue.MaxValue = maxValue;

                spnFallValue.MinValue = minValue;
                spnFallValue.MaxValue = maxValue;

                // The option stores doubles and the spinners take decimals, so each value is
                // converted here on the way in and back again in the handlers.
                spnRiseValue.Value = (decimal)_currentOption.RiseValue;
                spnFallValue.Value = (decimal)_currentOption.FallValue;
            }

            spnRiseValue.EditValueChanged += spnRiseValue_EditValueChanged;
            spnFallValue.EditValueChanged += spnFallValue_EditValueChanged;
        }

        private void spnRiseValue_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_currentOption != null)
            {
                // This writes through on every edit rather than at Unbind.
                _currentOption.RiseValue = (double)spnRiseValue.Value;
            }
        }

        private void spnFallValue_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            if (_currentOption != null)
            {
                _currentOption.FallValue = (double)spnFallValue.Value;
            }
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            lblHeaderRiseValue.Content = UILabels.ValueOnSignalActivation.Localize();
            lblHeaderFallValue.Content = UILabels.ValueOnSignalDeactivation.Localize();
        }

        private void NotifyStateChanged()
        {
            StateChanged?.Invoke(this, new StateChangedEventArgs());
        }

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action)
        {
        }
        #endregion Public Methods
    }
}
