/*
 * Edits an option of type OptionSwitchSignalCommandsProgramFxConsumedMode by making it the
 * DataContext the XAML binds to. Bind forwards only matching objects to BindOption, which stores
 * the option, sets IsReadOnly to false and attaches it. Unbind undoes this and must follow a bind.
 * The single field _currentOption backs both CurrentOption and BoundElement.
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
    public partial class OptionSwitchSignalCommandsProgramConsumedMode: System.Windows.Controls.UserControl,FENTATIA.Model.Interfaces.IEditor
    {
        /// <summary>
        /// Holds the bound option; null when nothing is bound.
        /// </summary>
        private FENTATIA.Model.Options.OptionSwitchSignalCommandsProgramFxConsumedMode _currentOption;

        public FENTATIA.Model.Options.OptionSwitchSignalCommandsProgramFxConsumedMode CurrentOption
        {
            get
            {
                return _currentOption;
            }
        }

        public OptionSwitchSignalCommandsProgramConsumedMode()
        {
            InitializeComponent();
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // Anything else, including null, is skipped, so an earlier binding is kept.
            if (objToEdit is FENTATIA.Model.Options.OptionSwitchSignalCommandsProgramFxConsumedMode)
            {
                BindOption(objToEdit as FENTATIA.Model.Options.OptionSwitchSignalCommandsProgramFxConsumedMode);
            }

        }

        /// <summary>
        /// Precondition: option is not null, since the next lines write to it.
        /// </summary>
        public void BindOption(FENTATIA.Model.Options.OptionSwitchSignalCommandsProgramFxConsumedMode option)
        {
          
            _currentOption = option;

            _currentOption.IsReadOnly = false;
            this.DataContext = _currentOption;
          
        }

        public void Unbind()
        {
            // With no option bound, this line throws; the read-only flag is set only while the
            // DataContext is cleared.
            _currentOption.IsReadOnly = true;
            this.DataContext = null;
            // Leaves the option writable once it is detached.
            _currentOption.IsReadOnly = false;
            _currentOption = null;
            // Clears bindings on this control's own properties, not on its children.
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
