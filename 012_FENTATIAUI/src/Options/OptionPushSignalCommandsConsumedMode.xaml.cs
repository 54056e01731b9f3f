/*
 * Edits an option of type OptionPushSignalCommandsFxConsumedMode by setting it as the control's
 * DataContext, so the XAML bindings operate on it. Bind passes only objects of that type to
 * BindOption, which records the option, marks it editable and attaches it. Unbind detaches the
 * option, drops the field and clears the control's own bindings. _currentOption is the state
 * shared by every member.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Interactivity;
using FENTATIA.Model.Options;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    public partial class OptionPushSignalCommandsConsumedMode: System.Windows.Controls.UserControl,FENTATIA.Model.Interfaces.IEditor
    {
        /// <summary>
        /// Null whenever no option is bound.
        /// </summary>
        private FENTATIA.Model.Options.OptionPushSignalCommandsFxConsumedMode _currentOption;

        public FENTATIA.Model.Options.OptionPushSignalCommandsFxConsumedMode CurrentOption
        {
            get
            {
                return _currentOption;
            }
        }

        public OptionPushSignalCommandsConsumedMode()
        {
            InitializeComponent();
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // A mismatched type or null is ignored, so the previous option, if any, stays bound.
            if (objToEdit is FENTATIA.Model.Options.OptionPushSignalCommandsFxConsumedMode)
            {
                BindOption(objToEdit as FENTATIA.Model.Options.OptionPushSignalCommandsFxConsumedMode);
            }

        }

        public void BindOption(FENTATIA.Model.Options.OptionPushSignalCommandsFxConsumedMode option)
        {
          
            // Precondition: option is not null, as the next line dereferences it.
            _currentOption = option;

            _currentOption.IsReadOnly = false;
            this.DataContext = _currentOption;
          
        }

        public void Unbind()
        {
            // Requires a bound option: when _currentOption is null, this line throws.
            _currentOption.IsReadOnly = true;
            // The option is read-only only while detached, and is writable again on return.
            this.DataContext = null;
            _currentOption.IsReadOnly = false;
            _currentOption = null;
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        /// <summary>
        /// Returns None regardless of the bound option.
        /// </summary>
        public FENTATIA.Model.Common.EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        public void Execute(FENTATIA.Model.Interfaces.IEditorAction action)
        {
           
        }
    }
}
