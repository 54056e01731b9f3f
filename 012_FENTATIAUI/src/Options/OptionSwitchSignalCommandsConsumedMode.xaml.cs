/*
 * Edits an option of type OptionSwitchSignalCommandsFxConsumedMode by setting it as the control's
 * DataContext, so the XAML bindings work on it. Bind passes only that type on to BindOption.
 * Unbind clears the DataContext, the field and the control's own bindings. Unlike the other
 * editors here, neither method changes the option's IsReadOnly flag.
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
    public partial class OptionSwitchSignalCommandsConsumedMode: System.Windows.Controls.UserControl, FENTATIA.Model.Interfaces.IEditor
    {
        /// <summary>
        /// Null until bound and after Unbind.
        /// </summary>
        private FENTATIA.Model.Options.OptionSwitchSignalCommandsFxConsumedMode _currentOption;

        public FENTATIA.Model.Options.OptionSwitchSignalCommandsFxConsumedMode CurrentOption
        {
            get
            {
                return _currentOption;
            }
        }

        public OptionSwitchSignalCommandsConsumedMode()
        {
            InitializeComponent();
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // Null and other types are ignored, and any earlier binding stays.
            if (objToEdit is FENTATIA.Model.Options.OptionSwitchSignalCommandsFxConsumedMode)
            {
                BindOption(objToEdit as FENTATIA.Model.Options.OptionSwitchSignalCommandsFxConsumedMode);
            }

        }

        public void BindOption(FENTATIA.Model.Options.OptionSwitchSignalCommandsFxConsumedMode option)
        {
            // Clearing first makes a rebind of the same option still reset every binding, since
            // setting DataContext to the value it already holds raises no change.
            this.DataContext = null;
            // Null is accepted here because nothing on option is dereferenced; the view is left
            // without data.
            _currentOption = option;
            this.DataContext = _currentOption;
           

        }

        

        /// <summary>
        /// Can be called with nothing bound, since _currentOption is never dereferenced.
        /// </summary>
        public void Unbind()
        {
            this.DataContext = null;
            _currentOption = null;
            // Removes bindings on this control's own properties only.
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
