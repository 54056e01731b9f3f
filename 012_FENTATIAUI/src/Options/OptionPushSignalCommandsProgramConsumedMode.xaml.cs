/*
 * Edits an option of type OptionPushSignalCommandsProgramFxConsumedMode through data binding on
 * the DataContext. Bind checks the type and forwards a match to BindOption. BindOption keeps the
 * option in _currentOption, clears its read-only flag and attaches it. Unbind must come after a
 * bind: it detaches the option, resets the field and clears this control's bindings. CurrentOption
 * and BoundElement expose the same field.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Interactivity;
using FENTATIA.Model.Options;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    public partial class OptionPushSignalCommandsProgramConsumedMode: System.Windows.Controls.UserControl,FENTATIA.Model.Interfaces.IEditor
    {
        /// <summary>
        /// Null before the first bind and after each Unbind.
        /// </summary>
        private FENTATIA.Model.Options.OptionPushSignalCommandsProgramFxConsumedMode _currentOption;

        public FENTATIA.Model.Options.OptionPushSignalCommandsProgramFxConsumedMode CurrentOption
        {
            get
            {
                return _currentOption;
            }
        }

        public OptionPushSignalCommandsProgramConsumedMode()
        {
            InitializeComponent();
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // Null and other types do not pass this test and are dropped, leaving the current
            // binding untouched.
            if (objToEdit is FENTATIA.Model.Options.OptionPushSignalCommandsProgramFxConsumedMode)
            {
                BindOption(objToEdit as FENTATIA.Model.Options.OptionPushSignalCommandsProgramFxConsumedMode);
            }

        }

        public void BindOption(FENTATIA.Model.Options.OptionPushSignalCommandsProgramFxConsumedMode option)
        {
          
            // Precondition: option must not be null, since its IsReadOnly is written next.
            _currentOption = option;

            _currentOption.IsReadOnly = false;
            this.DataContext = _currentOption;
          
        }

        public void Unbind()
        {
            // Throws if nothing is bound, because _currentOption is dereferenced here.
            _currentOption.IsReadOnly = true;
            // Read-only covers only the moment the DataContext is cleared.
            this.DataContext = null;
            _currentOption.IsReadOnly = false;
            _currentOption = null;
            // Clears bindings on this control's own properties, not those of child elements.
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        public FENTATIA.Model.Common.EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        public void Execute(FENTATIA.Model.Interfaces.IEditorAction action)
        {


        }

    }
}
