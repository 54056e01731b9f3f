/*
 * Edits an OptionLedIntensityModule by making it the DataContext, so the XAML bindings of the
 * intensity controls read and write the option. The caption and tooltips are set once in the
 * constructor and do not depend on the bound option. Binding and unbinding therefore touch only
 * the option reference, the DataContext and the control's own bindings.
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
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    /// Logica di interazione per SwitchLedIntensityModule.xaml
    /// </summary>
    public partial class SwitchLedIntensityModule : IEditor
    {
        private static readonly NLog.Logger Logger = LogManager.GetCurrentClassLogger();
        private OptionLedIntensityModule _currentOption;

        public SwitchLedIntensityModule()
        {
            InitializeComponent();
            LocalizeComponent();
        }

        public IEditable BoundElement => _currentOption;

        public void Unbind()
        {
            // From here on, BoundElement returns null until the next BindOption.
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Only OptionLedIntensityModule is bound. Anything else, including null, is logged as a
        /// warning and the current binding stays.
        /// </summary>
        public void Bind(IEditable objToEdit)
        {
            var option = objToEdit as OptionLedIntensityModule;
            if (option != null)
            {
                BindOption(option);
            }
            else
            {
                Logger.Warn("DimmerModule: richiesto bind di elemento non di tipo opzione.");
            }
        }

        public void BindOption(OptionLedIntensityModule optionLedIntensity)
        {
            _currentOption = optionLedIntensity;
            DataContext = optionLedIntensity;
        }

        public event EventHandler<StateChangedEventArgs> StateChanged;

		/// <summary>
		/// Reads no option data, which is why it can run in the constructor before any Bind.
		/// </summary>
		private void LocalizeComponent()
        {
            lblLedIntensity.Content = UILabels.LedIntensity.Localize();
            tbLowIntensity.ToolTip = UILabels.LowIntensity.Localize();
            tbHighIntensity.ToolTip = UILabels.HighIntensity.Localize();
            tbAutoIntensity.ToolTip = UILabels.AutoIntensity.Localize();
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
