using FENTATIA.Model.Common;
using System.Windows;
using System.Windows.Data;

using FENTATIA.Localization.Keys;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureRegulation010
{
    /// <summary>
    ///  <para>
    /// Outdoor temperature sensor with function signals configuration page controller
    /// </para>
    /// </summary>
    public partial class OutdoorTemperatureSensor : WizardStepPage
    {
        #region Constructors

        /// <summary>
        /// <para>
        /// Outdoor temperature sensor with function signals configuration page controller
        /// </para>
        /// </summary>
        /// <param name="fiSignal">a function item to encapsulate signals</param>
        /// <param name="header">the page name in localization mode</param>
        /// <param name="collapsable">true, if page is collapsable, default value is false</param>
        /// <param name="collapsTabOptions">true, if the options tab is collapsed, default value is false</param>
        public OutdoorTemperatureSensor(
            FunctionItemSignal fiSignal,
            BaseKey header,
            bool collapsable = false,
            bool collapsTabOptions = false)
        : this(header, collapsable)
        {
            FISignal = fiSignal;
            // The item is registered only when this constructor is used. The header-only
            // constructor leaves FISignal null.
            AddFunctionItem(FISignal);

            if (collapsTabOptions)
            {
                // The options tab is collapsed once at construction, and nothing later on this
                // page brings it back.
                uwpSignals.optionsTab.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// <para>
        /// Outdoor temperature sensor with function signals configuration page controller
        /// </para>
        /// </summary>
        /// <param name="header">the page name in localization mode</param>
        /// <param name="isCollapsable">true if the step is collapsable, false otherwise</param>
        public OutdoorTemperatureSensor(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            this.UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion

        #region Properties

        private FunctionItemSignal FISignal { get; set; }

        #endregion

        #region Base protected methods overrides

        /// <summary>
        /// <para>
        /// <see cref="WizardStepPage.OnBeforeShow"/>
        /// </para>
        /// </summary>
        protected override void OnBeforeShow()
        {
            this.uwpHeader.DataContext = this.IWizardViewModel;
            this.uwpSignals.CurrentFunctionItem = this.FISignal;

            // The signal editor is shown only when the function's first consumed temperature
            // signal is in workmode T.
            if (IsTemperatureModuleSignal())
            {
                this.uwpSignals.Visibility = Visibility.Visible;
            }
            else
            {
                this.uwpSignals.Visibility = Visibility.Collapsed;
            }
        }


        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        private bool IsTemperatureModuleSignal()
        {
            bool isT = false;
            // With no consumed signals the result is false, and a null workmode becomes 0 before
            // the comparison.
            if (WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignalsCount() > 0)
            {
                isT = (int)WizardViewModel.CurrentFunction.TemperatureSignals.ConsumedSignals()[0].CurrentWorkmode().GetValueOrDefault() == (int)SignalModalities.In_Real_Analogue_Temp_Room;
            }

            return isT;
        }

        /// <summary>
        /// <para>
        /// <see cref="WizardStepPage.OnBeforeHide"/>
        /// </para>
        /// </summary>
        protected override void OnBeforeHide()
        {
            this.uwpHeader.DataContext = null;
            this.uwpSignals.CurrentFunctionItem = null;
        }

        /// <summary>
        /// <para>
        /// <see cref="WizardStepPage.OnBeforeAdvancedHide"/>
        /// </para>
        /// </summary>
        public override
        void OnBeforeAdvancedHide()
        {
            this.FISignal.Reset();
        }

        /// <summary>
        /// <para>
        /// <see cref="DisposableBase.OnDispose()"/>
        /// </para>
        /// </summary>
        protected override void OnDispose()
        {
            // Unlike CoolCommand, this dispose does not call base.OnDispose.
            this.uwpSignals.CurrentFunctionItem = null;
            this.FISignal = null;
            BindingOperations.ClearAllBindings(this.uwpHeader);
            BindingOperations.ClearAllBindings(this.uwpSignals);
        }

        #endregion
    }
}
