/*
 * A WPF editor control for an OptionDoubleSingleValueOnSpinEdit, which holds one double value
 * within a minimum and a maximum, shown in a DevExpress spin editor that uses decimal. BindOption
 * copies MinValue, MaxValue and CurrentValue into the editor as decimals, and copies DisplayName
 * into the header label. The EditValueChanged handler converts the editor value back to double and
 * stores it in CurrentValue. Bind passes only matching options on and logs a warning for the rest.
 */
using System;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using System.Windows.Controls;
using FENTATIA.Model.Common;
using DevExpress.Xpf.Editors;

namespace FENTATIA.UI.Options
{
    public partial class DoubleSingleValueOnSpinEditWorkMode : UserControl, IEditor
    {
        private static readonly NLog.Logger Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// The option being edited; it is null until the first successful bind.
        /// </summary>
        private OptionDoubleSingleValueOnSpinEdit _currentOption;

        public DoubleSingleValueOnSpinEditWorkMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public IEditable BoundElement
        {
            get
            {
                return _currentOption;
            }
        }

        /// <summary>
        /// Only bindings are cleared, and _currentOption is kept, so BoundElement still returns the
        /// last option.
        /// </summary>
        public void Unbind()
        {
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            var optionDoubleSingleValueOnSpinEdit = objToEdit as OptionDoubleSingleValueOnSpinEdit;
            if (optionDoubleSingleValueOnSpinEdit != null)
            {
                BindOption(optionDoubleSingleValueOnSpinEdit);
            }
            else
            {
                Logger.Warn("OptionDoubleSingleValueOnSpinEdit: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionDoubleSingleValueOnSpinEdit optionDoubleSingleValueOnSpinEdit)
        {
            // Stored before the editor values are assigned, so if assigning Value raises
            // EditValueChanged, the handler finds a non-null option.
            _currentOption = optionDoubleSingleValueOnSpinEdit;
            // The explicit double-to-decimal casts throw OverflowException for NaN, for infinity
            // or for a magnitude beyond the decimal range.
            spinDoubleValue.MinValue = (decimal)_currentOption.MinValue;
            spinDoubleValue.MaxValue = (decimal)_currentOption.MaxValue;
            spinDoubleValue.Value = (decimal)_currentOption.CurrentValue;
            lblHeader.Content = _currentOption.DisplayName;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            #region Labels
            #endregion
        }

        public EditorUiRequirements UiRequirements { get { return EditorUiRequirements.None; } }

        private void spinDoubleValue_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // The guard covers edit events raised before any option is bound.
            if (_currentOption != null)
            {
                // The decimal is converted to the nearest double; for example, 0.1m becomes the
                // double closest to 0.1.
                _currentOption.CurrentValue = (double)spinDoubleValue.Value;
            }
        }

        public void Execute(IEditorAction action)
        {
        }
    }
}
