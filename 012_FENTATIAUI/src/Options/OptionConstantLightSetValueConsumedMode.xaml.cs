/*
 * Edits one OptionConstantSetValueConsumedMode object by making it the DataContext of the XAML
 * bindings. Bind filters the incoming editable and passes only a matching option to BindOption.
 * Unbind clears the control, the radio-button grid and the stored option. Only the header label is
 * localized, once, at construction.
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
    /// Logica di interazione per OptionConstantLightSetValueConsumedMode.xaml
    /// </summary>
    public partial class OptionConstantLightSetValueConsumedMode : IEditor
    {
        public OptionConstantLightSetValueConsumedMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public OptionConstantSetValueConsumedMode CurrentOption
        {
            get { return _currentOption; }
        }
        private OptionConstantSetValueConsumedMode _currentOption;

        #region IEditor Members

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Bind(FENTATIA.ObjectModel.Interfaces.IEditable objToEdit)
        {
            // An object of any other type, or null, is ignored without a log entry, and the
            // previous binding stays in place.
            if (objToEdit is OptionConstantSetValueConsumedMode)
            {
                BindOption(objToEdit as OptionConstantSetValueConsumedMode);
            }
        }

        public void BindOption(OptionConstantSetValueConsumedMode option)
        {
            // Setting the DataContext to null first means that rebinding the same instance is
            // still a real property change, so every binding re-reads its values.
            this.DataContext = null;
            _currentOption = option;
            this.DataContext = _currentOption;
        }

        public void Unbind()
        {
            this.DataContext = null;
            // The grid's DataContext is cleared separately, because a value set locally on the
            // grid is not reset by clearing the control's own DataContext.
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
        /// No editor action has any effect here.
        /// </summary>
        public void Execute(IEditorAction action)
        {
        }

        #endregion
    }
}
