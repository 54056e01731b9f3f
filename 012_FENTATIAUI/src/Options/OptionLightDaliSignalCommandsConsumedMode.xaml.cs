/*
 * Edits an option of type OptionLightDaliSignalFunctionsFxConsumedMode through WPF data binding.
 * Bind filters the incoming editable by type. BindOption stores the option, marks it editable,
 * makes it the DataContext and calls PopulateDinamicOptOpt on it. Unbind detaches it again. The
 * field _currentOption is the only state, and CurrentOption and BoundElement both read it. The
 * constructor also fills tooltips and expander headers with localized digital and analogue labels.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Interactivity;
using FENTATIA.Model.Options;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;
using System.Windows.Data;

namespace FENTATIA.UI.Options
{
    public partial class OptionLightDaliSignalCommandsConsumedMode : System.Windows.Controls.UserControl, FENTATIA.Model.Interfaces.IEditor
    {
        /// <summary>
        /// Null until BindOption runs and null again after Unbind.
        /// </summary>
        private FENTATIA.Model.Options.OptionLightDaliSignalFunctionsFxConsumedMode _currentOption;

        public FENTATIA.Model.Options.OptionLightDaliSignalFunctionsFxConsumedMode CurrentOption
        {
            get
            {
                return _currentOption;
            }
        }

        public OptionLightDaliSignalCommandsConsumedMode()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the named elements it writes to exist only
            // once the XAML has been loaded.
            LocalizeComponent();
        }

        public event EventHandler<FENTATIA.Model.Common.StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // Any other type, and null, fails this test and is ignored, so an earlier binding
            // stays in place.
            if (objToEdit is FENTATIA.Model.Options.OptionLightDaliSignalFunctionsFxConsumedMode)
            {
                BindOption(objToEdit as FENTATIA.Model.Options.OptionLightDaliSignalFunctionsFxConsumedMode);
            }

        }

        /// <summary>
        /// Precondition: option must not be null, because its IsReadOnly flag is written straight
        /// away.
        /// </summary>
        public void BindOption(FENTATIA.Model.Options.OptionLightDaliSignalFunctionsFxConsumedMode option)
        {
          
            _currentOption = option;

            _currentOption.IsReadOnly = false;
            this.DataContext = _currentOption;

            // Called after the DataContext is set, and on every bind, including a rebind of the
            // same option.
            option.PopulateDinamicOptOpt();
        }

       

        /// <summary>
        /// Needs a prior bind: with no option bound, the first line dereferences null.
        /// </summary>
        public void Unbind()
        {
            // The option is read-only only while the DataContext is cleared, and is writable again
            // when this method returns.
            _currentOption.IsReadOnly = true;
            this.DataContext = null;
            _currentOption.IsReadOnly = false;
            _currentOption = null;
            // Removes bindings set on this control's own properties; bindings on child elements
            // are not cleared by this call.
            System.Windows.Data.BindingOperations.ClearAllBindings(this);
        }

        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        private void LocalizeComponent()
        {
            TbWorkingModeDigital.ToolTip = UILabels.Digital.Localize();
            TbWorkingModeAnalogue.ToolTip = UILabels.Analogue.Localize();

            ExDigital.Header = UILabels.Digital.Localize();
            ExAnalogue.Header = UILabels.Analogue.Localize();
        }

        /// <summary>
        /// Returns None whatever option is bound.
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
