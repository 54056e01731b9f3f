using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Core.Functions;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.UI.Core.Wizards;

namespace FENTATIA.UI.Wizards.AddFunction.TemperatureZone001
{
    /// <summary>
    ///  <para>
    /// Cool command page controller 
    /// </para>
    /// </summary>
    public partial class CoolCommand : WizardStepPage
    {
        #region Constructors

        /// <summary>
        /// <para>
        /// Cool command page controller
        /// </para>
        /// </summary>
        public CoolCommand()
        {
            InitializeComponent();
        }

        /// <summary>
        /// <para>
        /// Cool command page controller with four function item signals
        /// </para>
        /// </summary>
        /// <param name="fiT1">a function item to encapsulate signal T1</param>
        /// <param name="fiT2">a function item to encapsulate signal T2</param>
        /// <param name="fiT3">a function item to encapsulate signal T3</param>
        /// <param name="fiT4">a function item to encapsulate signal T4</param>
        /// <param name="currentStep">current wizard step</param>
        /// <param name="header">the page name in localization mode</param>
        /// <param name="collapsable">true if the step is collapsable, false otherwise</param>
        public CoolCommand(
            FunctionItemSignal fiT1,
            FunctionItemSignal fiT2,
            FunctionItemSignal fiT3,
            FunctionItemSignal fiT4,
            string currentStep,
            BaseKey header,
            bool collapsable = false)
        : this(header, collapsable)
        {
            FIT1 = fiT1;
            FIT2 = fiT2;
            FIT3 = fiT3;
            FIT4 = fiT4;
            CurrentStep = currentStep;

            // Each of the four items is registered with the wizard in T1..T4 order, and each is
            // then owned by this page's lifecycle hooks.
            AddFunctionItem(FIT1);
            AddFunctionItem(FIT2);
            AddFunctionItem(FIT3);
            AddFunctionItem(FIT4);
        }

      
        /// <summary>
        /// <para>
        /// Cool command page controller with no function items
        /// </para>
        /// </summary>
        /// <param name="header">the page name in localization mode</param>
        /// <param name="isCollapsable">true if the step is collapsable, false otherwise</param>
        public CoolCommand(BaseKey header, bool isCollapsable = false)
        {
            InitializeComponent();

            UIStepName = header;
            IsCollapsable = isCollapsable;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Hard cast: this page expects to be hosted by the TemperatureZone001 view model, and any
        /// other view model would throw here.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        private FunctionItemSignal FIT1 { get; set; }
        private FunctionItemSignal FIT2 { get; set; }
        private FunctionItemSignal FIT3 { get; set; }
        private FunctionItemSignal FIT4 { get; set; }
        private string CurrentStep { get; set; }

        #endregion

        #region Base public methods overrides

        /// <summary>
        /// <para>
        /// <see cref="WizardStepPage.OnBeforeAdvancedHide"/>
        /// </para>
        /// </summary>
        public override void OnBeforeAdvancedHide()
        {
            // Reset runs before the references are dropped, because once they are nulled the items
            // can no longer be reached from this page.
            FIT1?.Reset();
            FIT2?.Reset();
            FIT3?.Reset();
            FIT4?.Reset();
            FIT1 = null;
            FIT2 = null;
            FIT3 = null;
            FIT4 = null;
            uwpHeader.DataContext = null;
            fnSignals.CurrentFunctionItem = null;
        }

        #endregion

        #region Base protected methods overrides

        /// <summary>
        /// <para>
        /// <see cref="WizardStepPage.OnBeforeHide"/>
        /// </para>
        /// </summary>
        protected override void OnBeforeHide()
        {
            // Only the controls' references are released here, and the items are kept for the next
            // show; unlike the advanced hide, the items' values are left as they were.
            uwpHeader.DataContext = null;
            fnSignals.CurrentFunctionItem = null;
        }

        /// <summary>
        /// <para>
        /// <see cref="WizardStepPage.OnBeforeShow"/>
        /// </para>
        /// </summary>
        protected override void OnBeforeShow()
        {
            uwpHeader.DataContext = IWizardViewModel;
            // The first visible tab is chosen by its Visibility below, so selecting T1 up front
            // does not decide which item is shown.
            tabOnOffSignals.SelectedItem = tabT1;

            // Tabs are checked in T1..T4 order. If all four are hidden, the signals control keeps
            // whatever item it already had.
            if (tabT1.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIT1;
            }
            else if (tabT2.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIT2;
            }
            else if (tabT3.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIT3;
            }
            else if (tabT4.Visibility == Visibility.Visible)
            {
                fnSignals.CurrentFunctionItem = FIT4;
            }
        }

        /// <summary>
        /// <para>
        /// <see cref="DisposableBase.OnDispose()"/>
        /// </para>
        /// </summary>
        protected override void OnDispose()
        {
            // The base dispose runs first, and the local references and the header bindings are
            // released after it.
            base.OnDispose(); 
            FIT1 = null;
            FIT2 = null;
            FIT3 = null;
            FIT4 = null;
            uwpHeader.DataContext = null;
            fnSignals.CurrentFunctionItem = null;
            BindingOperations.ClearAllBindings(uwpHeader);
        }

        #endregion

        #region EventHandlers

        private void tabOnOffSignals_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Indexing AddedItems[0] assumes that every selection change adds an item, so a change
            // that only removes one would throw here.
            TabItem item = e.AddedItems[0] as TabItem;

            // A tab that is not T1..T4, or an added item that is not a TabItem, leaves the current
            // item unchanged.
            if (item == tabT1)
            {
                fnSignals.CurrentFunctionItem = FIT1;
            }
            else if (item == tabT2)
            {
                fnSignals.CurrentFunctionItem = FIT2;
            }
            else if (item == tabT3)
            {
                fnSignals.CurrentFunctionItem = FIT3;
            }
            else if (item == tabT4)
            {
                fnSignals.CurrentFunctionItem = FIT4;
            }
        }
        #endregion
    }
}
