using System.Globalization;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using FENTATIA.Model;
using FENTATIA.Model.Options;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.UI.Common;

namespace FENTATIA.UI.Options
{
    /// <inheritdoc cref="UserControl" />
    /// <inheritdoc cref="IEditor" />
    public partial class IglassPushModule : UserControl, IEditor
    {
        /// <summary>
        /// Shared by all instances; it is used only to record bind requests for objects of the
        /// wrong type.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        // Volatile object to edit
        private OptionIglassPush _currentOption;

        #region Constructor

        /// <summary>
        ///  Create and initialize a new Control to edit OptionIglassPush 
        /// </summary>
        public IglassPushModule()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the captions are written to named controls
            // created by the XAML.
            LocalizeComponent();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the bound element
        /// </summary>
        public IEditable BoundElement
        {
            get { return _currentOption; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Remove connection with the Option
        /// </summary>
        public void Unbind()
        {
            // After this, BoundElement returns null and the control's bindings lose their source.
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
        }

        /// <summary>
        /// Establish connection with the OptionIglassPush
        /// </summary>
        /// <param name="objToEdit">The Option to link</param>
        public void Bind(IEditable objToEdit)
        {
            // Any other type, null included, is only logged, and the control stays bound to the
            // previous option.
            if (objToEdit is OptionIglassPush option)
                BindOption(option);
            else
                Logger.Warn("IglassPushModule: richiesto bind di elemento non di tipo opzione.");
        }

        /// <summary>
        /// Link the control with the Option
        /// </summary>
        /// <param name="optionDimModule">The Option to link</param>
        public void BindOption(OptionIglassPush optionDimModule)
        {
            _currentOption = optionDimModule;
            DataContext = optionDimModule;
            // Runs even when the option is null.
            UpdateSliderValues();

            // The sensitivity row is shown only for a bound option with
            // IsBackLightSensitivityEnabled set. A null option collapses it.
            if (_currentOption != null && _currentOption.IsBackLightSensitivityEnabled)
            {
                // Label, slider and text box always switch together.
                sliderWindowBackLightSensitivity.Visibility = Visibility.Visible;
                TbBoxWindowBackLightSensitivity.Visibility = Visibility.Visible;
                lblWindowBackLightSensitivity.Visibility = Visibility.Visible;
            }
            else
            {
                sliderWindowBackLightSensitivity.Visibility = Visibility.Collapsed;
                TbBoxWindowBackLightSensitivity.Visibility = Visibility.Collapsed;
                lblWindowBackLightSensitivity.Visibility = Visibility.Collapsed;
            }
        }

        #endregion

        #region IEditor

        public event EventHandler<StateChangedEventArgs> StateChanged;
        #endregion

        #region Metodi privati

        private void LocalizeComponent()
        {
            rbBuzzerEnabled.YesCaption = UILabels.EnableBuzzer.Localize();
            rbEnableAutoBuzzer.YesCaption = UILabels.EnableAutoBuzzer.Localize();
            lblTimeoutBackLight.Content = UILabels.BackLightTimeoutS.Localize();
            lblWindowBackLightSensitivity.Content = UILabels.WindowBackLightSensitivity.Localize();
        }

        private void SliderTimeoutBackLight_OnEditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            UpdateSliderValues();
        }

        /// <summary>
        /// Shows the timeout slider's value, a whole number of seconds, in its text box.
        /// </summary>
        private void UpdateSliderValues()
        {
            TbBoxTimeoutBackLight.Text = Convert.ToUInt32(sliderTimeoutBackLight.Value).ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region IEditor

        /// <summary>
        /// Gets the UI requirements
        /// </summary>
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        /// Called when an action assigned to the editor is pressed.
        /// </summary>
        /// <param name="action">The editor action.</param>
        public void Execute(IEditorAction action)
        {
        }
        #endregion

        private void sliderWindowBackLightSensitivity_EditValueChanged(object sender, EditValueChangedEventArgs e)
        {
            var currentValue = sliderWindowBackLightSensitivity.Value;
            // The cast truncates toward zero, so 2.7 shows "2", and the text uses the current
            // culture.
            TbBoxWindowBackLightSensitivity.Text = ((int)currentValue).ToString();
        }
    }
}
