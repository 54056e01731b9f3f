/*
 * Editor control for the switch-mode commands option, with the same binding lifecycle as the push
 * variant. Bind filters by type. BindOption stores the option, clears its read-only flag, exposes
 * it as the DataContext, and calls PopulateDinamicOptOpt after the DataContext is set. Unbind then
 * needs a stored option, since it writes IsReadOnly before clearing the reference, so it must not
 * be called while nothing is bound.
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
    ///     Interaction logic for OptionLightDaliSignalCommandsSwitchConsumedMode.xaml
    ///</summary>
    public partial class OptionLightDaliSignalCommandsSwitchConsumedMode : UserControl, IEditor
    {
        private OptionLightDaliSignalCommandsSwitchFxConsumedMode _currentOption;

        public OptionLightDaliSignalCommandsSwitchConsumedMode()
        {
            InitializeComponent();
        }

        public OptionLightDaliSignalCommandsSwitchFxConsumedMode CurrentOption => _currentOption;

        #region Implementation of IEditor

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // A null argument or another option type is ignored, and the current binding is left
            // as it was.
            if (!(objToEdit is OptionLightDaliSignalCommandsSwitchFxConsumedMode))
                return;
            BindOption(objToEdit as OptionLightDaliSignalCommandsSwitchFxConsumedMode);
        }

        public void BindOption(OptionLightDaliSignalCommandsSwitchFxConsumedMode option)
        {
            _currentOption = option;
            _currentOption.IsReadOnly = false;

            DataContext = _currentOption;
            _currentOption.PopulateDinamicOptOpt();
        }

        public void Unbind()
        {
            // The read-only flag is on while the DataContext is cleared and off again once that is
            // done.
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
