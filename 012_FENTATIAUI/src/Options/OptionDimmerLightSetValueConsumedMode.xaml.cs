/*
 * Edits one OptionDimmerSetValueConsumedMode object by making it the DataContext of the XAML
 * bindings. Bind passes only an object of that type on to BindOption. Unbind clears the control,
 * the radio-button grid and the stored option. The header label is localized only once, at
 * construction.
 */
using DevExpress.Xpf.Core;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FENTATIA.Localization;
using FENTATIA.Model;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per OptionDimmerLightSetValueConsumedMode.xaml
    /// </summary>
    public partial class OptionDimmerLightSetValueConsumedMode : IEditor
    {
        public OptionDimmerLightSetValueConsumedMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public OptionDimmerSetValueConsumedMode CurrentOption
        {
            get { return _currentOption; }
        }
        private OptionDimmerSetValueConsumedMode _currentOption;

        #region IEditor Members

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Bind(FENTATIA.ObjectModel.Interfaces.IEditable objToEdit)
        {
            // A null or mismatched object is dropped silently, and the existing binding is left as
            // it was.
            if (objToEdit is OptionDimmerSetValueConsumedMode)
            {
                BindOption(objToEdit as OptionDimmerSetValueConsumedMode);
            }
        }

        public void BindOption(OptionDimmerSetValueConsumedMode option)
        {
            // Going through null forces a DataContext change even when the same option is bound
            // again, so the bindings refresh.
            this.DataContext = null;
            _currentOption = option;
            this.DataContext = _currentOption;

        }

        public void Unbind()
        {
            this.DataContext = null;
            // Nulling the control's DataContext would not reset a value set locally on the grid,
            // so the grid is cleared on its own.
            grdRadioButtons.DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        public FENTATIA.ObjectModel.Interfaces.IEditable BoundElement
        {
            get { return _currentOption; }
        }

        private void LocalizeComponent()
        {
            lblHeaderWorkmode.Content = FENTATIA.UI.Common.UILabels.Value.Localize();
        }

        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        /// Actions are accepted but have no effect on this editor.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }

        #endregion
    }
}
