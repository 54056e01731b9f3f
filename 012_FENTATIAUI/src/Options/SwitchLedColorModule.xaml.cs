/*
 * Edits an LED colour option. Bind accepts only an OptionLedColor and makes it the DataContext, so
 * the XAML bindings carry the user's edits, since no handler in the code-behind reacts to them.
 * The constructor localizes the header label and the tooltips for the blue and white buttons.
 * Unbind drops the option and clears the bindings.
 */
using System.Windows;
using System.Windows.Data;
using NLog;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for SwitchLedColorModule.xaml
    /// </summary>
    public partial class SwitchLedColorModule : IEditor
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The option being edited. BoundElement returns it, and it is null after Unbind.
        /// </summary>
        private OptionLedColor _currentOption;

        public SwitchLedColorModule()
        {
            InitializeComponent();
            // The texts are localized once, when the control is built, and are not refreshed on a
            // later bind.
            LocalizeComponent();
        }

        /// <inheritdoc />
        public IEditable BoundElement => _currentOption; 

        /// <inheritdoc />
        public void Unbind()
        {
            // The field is cleared first, so BoundElement already reports null while the bindings
            // are being torn down.
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <inheritdoc />
        public void Bind(IEditable objToEdit)
        {
            // The as-cast gives null both for another type and for a null argument. Both cases log
            // a warning and keep the earlier binding.
            var option = objToEdit as OptionLedColor;
            if (option != null)
            {
               BindOption(option);
            }
            else
            {
                Logger.Warn("OptionLedColor: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionLedColor optionLedColor)
        {
            _currentOption = optionLedColor;
            // Setting the DataContext is the whole binding step; the buttons' state comes from the
            // XAML bindings.
            DataContext = optionLedColor;
        }

        /// <inheritdoc />
        public event System.EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
            lblLedColor.Content = UILabels.FastOutputLedColor.Localize();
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
