using System;
using System.CodeDom.Compiler;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NLog;
using FENTATIA.Common;
using FENTATIA.Extensions;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Extensions;

namespace FENTATIA.UI.Options
{
    /// <summary>
    ///     Logica di interazione per CO2Module.xaml
    /// </summary>
    public partial class CO2Module : UserControl, IEditor
    {
        /// <summary>
        ///     The logger.
        /// </summary>
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        ///     The binded option model
        /// </summary>
        private OptionCO2Module _currentOption;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CO2Module" /> class.
        /// </summary>
        public CO2Module()
        {
            // InitializeComponent must run first, because the named controls that
            // LocalizeComponent writes to are only assigned by it.
            InitializeComponent();
            LocalizeComponent();
        }

        #region Implementation of IEditor

        /// <summary>
        ///     Gets the bound element.
        /// </summary>
        /// <value>
        ///     The bound element.
        /// </value>
        public IEditable BoundElement
        {
            // Null until BindOption runs, and null again after Unbind.
            get { return _currentOption; }
        }

        /// <summary>
        ///     Sblocca questo UserControl dall'elemento corrente e lo prepara all'uso
        ///     per un altro elemento, assicura la pulizia di tutti i DP.
        /// </summary>
        public void Unbind()
        {
            // The field is cleared as well as the DataContext, so BoundElement reports no element
            // once the control is released.
            _currentOption = null;
            DataContext = null;
            BindingOperations.ClearAllBindings(this);
            lblBackLightTimeout.Visibility = sliderBackLightTimeout.Visibility = lblHomePage.Visibility = Visibility.Visible;
            rbCo2.Visibility = rbHumidity.Visibility = rbTemperature.Visibility = Visibility.Visible;
            lblGreenToYellowThreshold.Visibility = lblYellowToRedThreshold.Visibility = Visibility.Visible;
            sliderGreenToYellowThreshold.Visibility = sliderYellowToRedThreshold.Visibility = Visibility.Visible;
        }

        /// <summary>
        ///     Binds the specified object to edit gettin the user input.
        /// </summary>
        /// <param name="objToEdit">The object to edit.</param>
        public void Bind(IEditable objToEdit)
        {
            var optionCO2Module = objToEdit as OptionCO2Module;
            // Any other type is logged and ignored. An option that was bound before stays bound.
            if (optionCO2Module != null)
            {
                BindOption(optionCO2Module);
                return;
            }

            if (Logger != null)
            {
                Logger.Warn("OptionCO2Module: richiesto bind di elemento non di tipo opzione.");
            }
        }

        /// <summary>
        /// Bind an option to this user control.
        /// </summary>
        public void BindOption(OptionCO2Module optionDimModule)
        {
            // The owner's part number decides which controls are shown. The DataContext is
            // assigned only after the visibility pass.
            _currentOption = optionDimModule;
            // If there is no owner, the owner is not an IModule, or the part number is not listed
            // below, visibility is left as it is.
            if (_currentOption.Owner != null)
            {
                var optionOwner = _currentOption.Owner as IModule;

                if (optionOwner != null)
                {
                    var partNumber = optionOwner.PartNumber;

                    // Each case collapses what that part number does not offer. The string must
                    // match PartNumber exactly, case included.
                    switch (partNumber)
                    {
                        case "SHSUCOTL": // temperatura con backlight e display
                            lblBackLightTimeout.Visibility = Visibility.Collapsed;
                            sliderBackLightTimeout.Visibility = Visibility.Collapsed;                               
                            lblHomePage.Visibility = Visibility.Collapsed;
                            // All three home-page choices are collapsed here, so the label is
                            // collapsed too and row 3 shows nothing.
                            rbCo2.Visibility = rbHumidity.Visibility = rbTemperature.Visibility = Visibility.Collapsed;
                            break;
                        case "SHSUCOTHL": // temperatura e umidita con backlight e display
                            lblBackLightTimeout.Visibility = Visibility.Collapsed;
                            sliderBackLightTimeout.Visibility = Visibility.Collapsed;
                            lblHomePage.Visibility = Visibility.Collapsed;
                            rbTemperature.Visibility = rbHumidity.Visibility = rbCo2.Visibility = Visibility.Collapsed;
                            break;
                        // Only the humidity choice is removed, so temperature and CO2 remain
                        // selectable as home page.
                        case "SHSUCOTD": // temperatura con Led
                            lblGreenToYellowThreshold.Visibility = Visibility.Collapsed;
                            lblYellowToRedThreshold.Visibility = Visibility.Collapsed;
                            sliderGreenToYellowThreshold.Visibility = Visibility.Collapsed;
                            sliderYellowToRedThreshold.Visibility = Visibility.Collapsed;
                            rbHumidity.Visibility = Visibility.Collapsed;
                            break;

                        // The thresholds are hidden, and all three home-page choices stay.
                        case "SHSUCOTHD": // temperatura e umidita con Led
                            lblGreenToYellowThreshold.Visibility = Visibility.Collapsed;
                            lblYellowToRedThreshold.Visibility = Visibility.Collapsed;
                            sliderGreenToYellowThreshold.Visibility = Visibility.Collapsed;
                            sliderYellowToRedThreshold.Visibility = Visibility.Collapsed;
                            break;

                        case "SHSUTD": // no fw man
                            lblGreenToYellowThreshold.Visibility = Visibility.Collapsed;
                            lblYellowToRedThreshold.Visibility = Visibility.Collapsed;
                            sliderGreenToYellowThreshold.Visibility = Visibility.Collapsed;
                            sliderYellowToRedThreshold.Visibility = Visibility.Collapsed;
                            // Both thresholds and every home-page choice are hidden. Only the
                            // backlight timeout row remains.
                            rbTemperature.Visibility = rbCo2.Visibility = rbHumidity.Visibility = Visibility.Collapsed;
                            lblHomePage.Visibility = Visibility.Collapsed;
                            break;
                        
                        // The thresholds and the CO2 choice are hidden. Temperature and humidity
                        // remain, together with the home-page label.
                        case "SHSUTHD": // no fw man
                            lblGreenToYellowThreshold.Visibility = Visibility.Collapsed;
                            lblYellowToRedThreshold.Visibility = Visibility.Collapsed;
                            sliderGreenToYellowThreshold.Visibility = Visibility.Collapsed;
                            sliderYellowToRedThreshold.Visibility = Visibility.Collapsed;
                            rbCo2.Visibility = Visibility.Collapsed;
                            break;                            
                    }
                }
            }

            // This is set on every call, including when no visibility rule applied.
            DataContext = optionDimModule;
        }
        #endregion

        #region Implementation of INotifyStateChanged

        /// <summary>
        ///     Occurs when the is state changes.
        /// </summary>
        public event EventHandler<StateChangedEventArgs> StateChanged;

        #endregion


        /// <summary>
        /// Localizes the component.
        /// </summary>
        private void LocalizeComponent()
        {
            lblBackLightTimeout.Content = UILabels.BackLightTimeoutS.Localize();
            lblGreenToYellowThreshold.Content = UILabels.GreenToYellowThreshold.Localize();
            lblYellowToRedThreshold.Content = UILabels.YellowToRedThreshold.Localize();
            lblHomePage.Content = UILabels.HomePage.Localize();
        }

        #region Implementation of IEditor

        /// <summary>
        ///     Gets the UI requirements for this editor.
        /// </summary>
        /// <value>
        ///     The UI requirements.
        /// </value>
        public EditorUiRequirements UiRequirements
        {
            get { return EditorUiRequirements.None; }
        }

        /// <summary>
        ///     Executes the specified action.
        /// </summary>
        public void Execute(IEditorAction action)
        {
            // Not used.
        }

        #endregion
    }
}
