/*
 * Edits an OptionModuleLightSwitchSgnNumber by making it the view's DataContext, so the XAML
 * bindings read and write the option directly. Bind accepts any IEditable but binds only this
 * option type, and logs a warning for anything else. Unbind drops the option reference, the
 * DataContext and the bindings set on the control itself.
 */
using System;
using System.Windows;
using System.Windows.Data;
using NLog;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Interaction logic for LightSwitchSignalsNumber.xaml
    /// </summary>
    public partial class LightSwitchSignalsNumber : IEditor
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();
        private OptionModuleLightSwitchSgnNumber _currentOption;

        public LightSwitchSignalsNumber()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        /// <summary>
        /// Returns the option last passed to BindOption, or null before any binding and after
        /// Unbind.
        /// </summary>
        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// For null or any other type, the previous binding stays in place.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            var option = objToEdit as OptionModuleLightSwitchSgnNumber;
            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("OptionCO2Module: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Lets callers that already hold the typed option skip the type check. The option is
        /// stored before DataContext is set, so BoundElement and the bindings refer to the same
        /// object.
        /// </summary>
        public void BindOption(OptionModuleLightSwitchSgnNumber optionDimModule)
        {
            _currentOption = optionDimModule;
            DataContext = optionDimModule;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

        private void LocalizeComponent()
        {
        }

        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        public void Execute(IEditorAction action)
        {
        }
    }
}
