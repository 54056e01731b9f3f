/*
 * Edits an option of type OptionLightDaliSignalSequenceSwitchFxConsumedMode by binding the XAML to
 * it through the DataContext. Calls are expected in the order Bind or BindOption first, then
 * Unbind. Bind keeps only objects of the matching type. BindOption stores the option, clears its
 * read-only flag and sets it as the DataContext. Unbind detaches it and clears the control's own
 * bindings.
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
    public partial class OptionLightDaliSignalSequenceSwitchConsumedMode: System.Windows.Controls.UserControl, FENTATIA.Model.Interfaces.IEditor
    {
        /// <summary>
        /// Holds the bound option; null before the first bind and after Unbind.
        /// </summary>
        private FENTATIA.Model.Options.OptionLightDaliSignalSequenceSwitchFxConsumedMode _currentOption;

        public FENTATIA.Model.Options.OptionLightDaliSignalSequenceSwitchFxConsumedMode CurrentOption
        {
            get
            {
                return _currentOption;
            }
        }

        public OptionLightDaliSignalSequenceSwitchConsumedMode()
        {
            InitializeComponent();
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // A null or differently typed argument is ignored without error.
            if (objToEdit is FENTATIA.Model.Options.OptionLightDaliSignalSequenceSwitchFxConsumedMode)
            {
                BindOption(objToEdit as FENTATIA.Model.Options.OptionLightDaliSignalSequenceSwitchFxConsumedMode);
            }

        }

        public void BindOption(FENTATIA.Model.Options.OptionLightDaliSignalSequenceSwitchFxConsumedMode option)
        {
          
            // Precondition: option must not be null, because IsReadOnly is set on it next.
            _currentOption = option;

            _currentOption.IsReadOnly = false;
            this.DataContext = _currentOption;
          
        }

        public void Unbind()
        {
            // Flags the option read-only only while the DataContext is removed, then sets it back
            // to false.
            _currentOption.IsReadOnly = true;
            this.DataContext = null;
            _currentOption.IsReadOnly = false;
            // After this, CurrentOption and BoundElement return null.
            _currentOption = null;
            // Affects bindings on this control's own properties only.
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
