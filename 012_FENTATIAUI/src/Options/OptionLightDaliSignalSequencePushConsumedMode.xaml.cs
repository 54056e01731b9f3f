/*
 * Edits an option of type OptionLightDaliSignalSequencePushFxConsumedMode by making it the
 * control's DataContext, so the XAML bindings read and write it directly. Bind accepts only that
 * type and hands it to BindOption, which stores it in _currentOption, marks it editable and sets
 * the DataContext. Unbind reverses these steps. CurrentOption and BoundElement both return that
 * one field.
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
    public partial class OptionLightDaliSignalSequencePushConsumedMode: System.Windows.Controls.UserControl, FENTATIA.Model.Interfaces.IEditor
    {
        /// <summary>
        /// Null until BindOption runs and again after Unbind.
        /// </summary>
        private FENTATIA.Model.Options.OptionLightDaliSignalSequencePushFxConsumedMode _currentOption;

        public FENTATIA.Model.Options.OptionLightDaliSignalSequencePushFxConsumedMode CurrentOption
        {
            get
            {
                return _currentOption;
            }
        }

        public OptionLightDaliSignalSequencePushConsumedMode()
        {
            InitializeComponent();
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // Other types and null fail this test and are ignored, leaving any earlier binding as
            // it was.
            if (objToEdit is FENTATIA.Model.Options.OptionLightDaliSignalSequencePushFxConsumedMode)
            {
                BindOption(objToEdit as FENTATIA.Model.Options.OptionLightDaliSignalSequencePushFxConsumedMode);
            }

        }

        public void BindOption(FENTATIA.Model.Options.OptionLightDaliSignalSequencePushFxConsumedMode option)
        {
          
            // Precondition: option is not null, since the next line writes to it.
            _currentOption = option;

            _currentOption.IsReadOnly = false;
            this.DataContext = _currentOption;
          
        }

        /// <summary>
        /// Needs a prior bind: with _currentOption null, the first line throws.
        /// </summary>
        public void Unbind()
        {
            // Read-only is set only around clearing the DataContext, and the option leaves this
            // method writable.
            _currentOption.IsReadOnly = true;
            this.DataContext = null;
            _currentOption.IsReadOnly = false;
            _currentOption = null;
            // Clears bindings on this control itself, not on its child elements.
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
