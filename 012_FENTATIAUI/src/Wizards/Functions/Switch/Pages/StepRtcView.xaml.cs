/*
 * Code-behind for the wizard step that shows the RTC activity grid and its action buttons. The
 * header defaults to a localization key built from "Ttc" when none is passed, and the step is
 * collapsible only when requested. Involvement maps onto FnViewModel.StepLocalCalendarIsInvolved.
 * The header and both grids get their data context once, on first show, while DoDataBinding
 * rebinds only GcRtc.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Automation.Peers;
using System.Media;
using System.Windows.Controls.Primitives;
using System.Runtime.CompilerServices;
using DevExpress.Xpf.Printing;
using DevExpress.XtraPrinting;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.IO;
using FENTATIA.Remote;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Interfaces;
using FENTATIA.UI.Windows;
using FENTATIA.UI.Wizards;

namespace FENTATIA.UI.Wizards.Functions.Switch.Pages
{
    /// <summary>
    /// Interaction logic for StepRtcView.xaml
    /// </summary>
    public partial class StepRtcView : WizardStepPage, IInvolveable
    {
        #region constructor

        public StepRtcView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();

            // A caller-supplied header replaces the default key, so with no arguments the step
            // uses "Ttc" and is not collapsible.
            UIStepName = header ?? "Ttc".ToLocalizationKeyFromString();
            IsCollapsable = collapsable;
            AddFunctionItem(this);
        }
        #endregion

        #region private properties

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        private AddFunction.AddFnViewModel AddFunctionVM => IWizardViewModel as AddFunction.AddFnViewModel;


        #endregion
        #region public propeties

        /// <summary>
        /// Indica si esta presente este paso
        /// </summary>
        public bool IsInvolved
        {
            // The flag is read from and written to the shared view model, so this page holds no
            // involvement state of its own.
            get => WizardViewModel.StepLocalCalendarIsInvolved;
            set => WizardViewModel.StepLocalCalendarIsInvolved = value;
        }


        #endregion
        #region internal funcionality

        protected override void OnBeforeShow()
        {
            base.OnBeforeShow();

            if (IsDataBound)
                return;

            uwpHeader.DataContext = WizardViewModel;

            GrdRtcActions.DataContext = WizardViewModel;
            GcRtc.DataContext = WizardViewModel;

            IsDataBound = true;
        }

        public override void DoDataBinding()
        {
            base.DoDataBinding();
            // This runs without the IsDataBound check, so each call resets GcRtc's data context
            // even after the first show has bound it.
            GcRtc.DataContext = WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
            base.OnBeforeHide();

        }

        #endregion
    }
}
