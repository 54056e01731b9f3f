/*
 * Edits the consumed-mode LED colour option. Bind accepts only OptionLedColorConsumedMode. Each
 * bind gives the blue and white buttons a fresh random shared group name and then resets the
 * DataContext to the option. CurrentOption exposes the option with its concrete type, and
 * BoundElement exposes it as IEditable.
 */
using System;
using System.Windows;
using System.Windows.Data;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for UcOptionLedColorConsumedMode.xaml
    /// </summary>
    public partial class UcOptionLedColorConsumedMode : IEditor
    {
        private OptionLedColorConsumedMode _currentOption;

        public UcOptionLedColorConsumedMode()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public OptionLedColorConsumedMode CurrentOption => _currentOption;

        public event EventHandler<StateChangedEventArgs> StateChanged;

        public void Bind(IEditable objToEdit)
        {
            // An object of any other type is ignored without a log entry.
            if (objToEdit is OptionLedColorConsumedMode)
            {
                BindOption(objToEdit as OptionLedColorConsumedMode);
            }
        }

        public void BindOption(OptionLedColorConsumedMode option)
        {
            // Both buttons share one group, so checking one unchecks the other. A new random name
            // from 0 to 999999, formatted with the invariant culture, makes it unlikely that
            // another instance of this control shares the group.
            tbWhiteColor.GroupName = tbBlueColor.GroupName = new Random().Next(1000000).ToString(System.Globalization.CultureInfo.InvariantCulture);
            // Setting the DataContext to null first makes the bindings read the option again, even
            // when the same option is bound a second time.
            DataContext = null;
            _currentOption = option;
            DataContext = _currentOption;
        }

        public void Unbind()
        {
            // The DataContext is cleared before the field, so the bindings let go of the option
            // before BoundElement turns null.
            DataContext = null;
            _currentOption = null;
            BindingOperations.ClearAllBindings(this);
        }

        public IEditable BoundElement => _currentOption;

        private void LocalizeComponent()
        {
            lblHeader.Content = UILabels.FeedbackLedColor.Localize();
            tbBlueColor.ToolTip = UILabels.BlueLed.Localize();
            tbWhiteColor.ToolTip = UILabels.WhiteLed.Localize();
        }
        /// <inheritdoc />
        public EditorUiRequirements UiRequirements => EditorUiRequirements.Standard;

        /// <inheritdoc />
        public void Execute(IEditorAction action)
        {
        }
    }
}
