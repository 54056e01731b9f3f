/*
 * Edits one double value of an OptionOneRangeValued with a DevExpress slider whose bounds and
 * starting value come from the option. BindOption copies the display name, minimum, maximum and
 * current value into the controls while _isSetupUi is set, so the slider handler ignores those
 * programmatic changes. After setup, each user change is written to RangeOneValueCurrentValue and
 * StateChanged is raised with the control as sender.
 */
using NLog;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per OneSliderRangeValuedDouble.xaml
    /// </summary>
    public partial class OneSliderRangeValuedDouble : UserControl, IEditor
    {
        #region Fields
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        private OptionOneRangeValued _currentOption;
        /// <summary>
        /// True only while BindOption is filling the slider; it tells the value handler to skip
        /// writing back and notifying.
        /// </summary>
        private bool _isSetupUi;
        #endregion

        #region Constructors
        /// <summary>
        /// Costruttore NEW
        /// </summary>
        public OneSliderRangeValuedDouble()
        {
            this.InitializeComponent();            
        }
        #endregion

        #region IEditor implements
        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        public void Unbind()
        {
            _currentOption = null;
            this.DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            OptionOneRangeValued objOption = objToEdit as OptionOneRangeValued;
            if (objOption != null)
            {
                this.BindOption(objOption);
            }
            else
            {
                Logger.Warn("OptionOneRangeValued: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionOneRangeValued optionToBind)
        {
            // Raised before any slider property is set, so value changes caused by new bounds or
            // the starting value are neither stored in the option nor reported.
            _isSetupUi = true;
            _currentOption = optionToBind;
            lblHeaderText.Content = _currentOption.DisplayName;
            // The bounds are set before the value, so the starting value is applied within the
            // option's own range.
            this.sldOptionOne.Minimum = _currentOption.RangeOneValueMinValue;
            this.sldOptionOne.Maximum = _currentOption.RangeOneValueMaxValue;
            // The step is fixed at 0.5 whatever the option's range is.
            this.sldOptionOne.SmallStep = 0.5;
            this.sldOptionOne.IsSnapToTickEnabled = true;
            this.sldOptionOne.Value = _currentOption.RangeOneValueCurrentValue;

            _isSetupUi = false;            
        }        

        /// <summary>
        /// Evento invocato alla modifica di qualche proprieta'
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion

        #region Private Methods
        /// <summary>
        /// The control, not the option, is the sender here; listeners can reach the option through
        /// BoundElement.
        /// </summary>
        private void NotifyStateChanged()
        {
            if (StateChanged != null)
            {
                StateChanged(this, new StateChangedEventArgs());
            }
        }

        /// <summary>
        /// Handle the slider value changed event.
        /// </summary>
        /// <param name="sender">Object that generates the event.</param>
        /// <param name="e">
        /// A <see cref="DevExpress.Xpf.Editors.EditValueChangedEventArgs"/> that contains the event data.
        /// </param>
        private void sldOptionOne_EditValueChanged(object sender, DevExpress.Xpf.Editors.EditValueChangedEventArgs e)
        {
            // Skipped during BindOption so the option's stored value is not overwritten by the
            // setup itself.
            if (!_isSetupUi)
            {
                _currentOption.RangeOneValueCurrentValue = this.sldOptionOne.Value;
                NotifyStateChanged();
            }
        }
        #endregion

        public EditorUiRequirements UiRequirements
        {
            get
            {
                return EditorUiRequirements.None;
            }
        }

        /// <summary>
        /// No editor actions are handled; any action is ignored.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }
    }
}
