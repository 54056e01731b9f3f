/*
 * Shows one integer option in a spin editor and writes the user's edits back to it. Bind accepts
 * any editable item but binds only this option type; for any other item it logs a warning and
 * keeps the previous option. BindOption copies the option's limits, step, value and display name
 * into the controls. The spin editor's change handler then copies each new value back to the
 * option's CurrentValue.
 */
using System;
using System.Windows.Controls;
using DevExpress.Xpf.Editors;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using NLog;

namespace FENTATIA.UI.Options
{
    public partial class IntSingleValueOnSpinEditWorkMode : UserControl, IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        private Model.Options.OptionIntSingleValueOnSpinEdit _currentOption;

        public IntSingleValueOnSpinEditWorkMode()
        {
            this.InitializeComponent();
            this.LocalizeComponent();
        }

        public IEditable BoundElement
        {
            get { return this._currentOption; }
        }

        public void Unbind()
        {
            // Only bindings are cleared. _currentOption is kept, so BoundElement still returns the
            // last option after Unbind.
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public void Bind(IEditable objToEdit)
        {
            // The `as` cast yields null for a null item or for any other type, so both cases take
            // the warning branch.
            var cfgItem = objToEdit as Model.Options.OptionIntSingleValueOnSpinEdit;
            if (cfgItem != null)
            {
                BindOption(cfgItem);
            }
            else
            {
                Logger.Warn("OptionIntSingleValueOnSpinEdit: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(Model.Options.OptionIntSingleValueOnSpinEdit optionDoubleSingleValueOnSpinEdit)
        {
            this._currentOption = optionDoubleSingleValueOnSpinEdit;
            // The limits are copied before the value, each converted to the decimal type that the
            // spin editor uses.
            spinDoubleValue.MinValue = (decimal)this._currentOption.MinValue;
            spinDoubleValue.MaxValue = (decimal)this._currentOption.MaxValue;

            this.spinDoubleValue.Value = (decimal)this._currentOption.CurrentValue;
            this.spinDoubleValue.Increment = this._currentOption.Increment; 
            this.lblHeader.Content =  this._currentOption.DisplayName;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
        }

        /// <summary>
        /// This editor asks its host for no extra UI.
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        private void spinDoubleValue_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            // This guard skips the write-back when no option has been bound yet.
            if (this._currentOption != null)
            {
                // The editor's decimal value is converted back to the double that the option
                // stores.
                this._currentOption.CurrentValue = (double) this.spinDoubleValue.Value;
            }
        }

        /// <summary>
        /// Actions sent to this editor are ignored.
        /// </summary>
        public void Execute(FENTATIA.Model.Interfaces.IEditorAction action)
        {
        }
    }
}
