/*
 * Editor control for the push-mode commands option. Bind accepts only
 * OptionLightDaliSignalCommandsPushFxConsumedMode and hands it to BindOption. BindOption stores
 * the option, makes it writable, sets it as the DataContext the XAML binds to, and then has it
 * populate its dynamic options. Unbind undoes this and must follow a successful bind, because it
 * dereferences the stored option.
 */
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
    ///<summary>
    ///     Interaction logic for OptionLightDaliSignalCommandsPushConsumedMode.xaml
    ///</summary>
    public partial class OptionLightDaliSignalCommandsPushConsumedMode : UserControl, IEditor
    {
        private OptionLightDaliSignalCommandsPushFxConsumedMode _currentOption;

        public OptionLightDaliSignalCommandsPushConsumedMode()
        {
            InitializeComponent();
        }

        public OptionLightDaliSignalCommandsPushFxConsumedMode CurrentOption => _currentOption;

        #region Implementation of IEditor

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // Null and every other type fail this check, so the call does nothing and any earlier
            // binding stays in place.
            if (!(objToEdit is OptionLightDaliSignalCommandsPushFxConsumedMode))
                return;
            BindOption(objToEdit as OptionLightDaliSignalCommandsPushFxConsumedMode);
        }

        public void BindOption(OptionLightDaliSignalCommandsPushFxConsumedMode option)
        {
            _currentOption = option;
            _currentOption.IsReadOnly = false;

            DataContext = _currentOption;
            _currentOption.PopulateDinamicOptOpt();
        }

        public void Unbind()
        {
            // The option stays read-only while the DataContext is cleared, then is made writable
            // again before the reference is dropped.
            _currentOption.IsReadOnly = true;
            DataContext = null;
             _currentOption.IsReadOnly = false;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        public IEditable BoundElement => _currentOption;

        public EditorUiRequirements UiRequirements => EditorUiRequirements.None;

        public void Execute(IEditorAction action) { }

        #endregion
    }
}
