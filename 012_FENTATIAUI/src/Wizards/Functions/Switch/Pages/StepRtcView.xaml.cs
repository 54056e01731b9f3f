using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Automation.Peers;
using System.Media;
using System.Windows.Controls.Primitives;
using System.Runtime.CompilerServices;
using DevExpress.Printing;
using DevExpress.Xpf.Printing;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraPrinting;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Core.Wizards;
using FENTATIA.UI.Wizards.GenericWizards;
using FENTATIA.UI.Controls.TableEditors;
using FENTATIA.UI.Components;
using FENTATIA.UI.Wizards.SelectSignal;
using FENTATIA.UI.Controls.commands;
using FENTATIA.UI.Controls.Grid.Export;
using FENTATIA.Localization.Keys;
using FENTATIA.Remote.Commands;
using FENTATIA.Remote.Commands.Components;
using UWP.Workspace.Commands;
using UWP.ObjectsActions.Commands;
using UWP.SignalConfiguration.Commands;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Parameters.v2;
using FENTATIA.ObjectModel;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.Helpers;
using FENTATIA.IO;
using FENTATIA.Remote;
using UWP.Logic;
using FENTATIA.Model.Common;
using FENTATIA.Model.Election;
using FENTATIA.Model.Encode;
using FENTATIA.Model.Encode.POCO;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Functional;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Plans.Actions;
using FENTATIA.Model.Modules;
using FENTATIA.Model.Modules.Modems;
using FENTATIA.UI.Common;
using FENTATIA.UI.Core;
using FENTATIA.UI.Core.Converters;
using FENTATIA.UI.Core.Interfaces;
using FENTATIA.UI.Extensions;
using FENTATIA.UI.Helpers;
using FENTATIA.UI.Installation;
using FENTATIA.UI.Installation.Actions;
using FENTATIA.UI.Interfaces;
using FENTATIA.UI.Mappers;
using FENTATIA.UI.MassiveModify.Helpers;
using FENTATIA.UI.Models.Base;
using FENTATIA.UI.Models.Base.Extensions;
using FENTATIA.UI.Tools.Process.RemoteModule;
using FENTATIA.UI.ViewModels;
using FENTATIA.UI.ViewModels.SignalConfiguration;
using FENTATIA.UI.ViewModels.ValueSignalMonitor;
using FENTATIA.UI.ViewModels.ValueSignalMonitor.SignalRenderers;
using FENTATIA.UI.Windows;
using FENTATIA.UI.Windows.Installation;
using FENTATIA.UI.Windows.Installation.Polyscreen;
using FENTATIA.UI.Wizards;
using UWP.Updates.Downloader;
using UWP.Updates.Helpers;

namespace FENTATIA.UI.Wizards.Functions.Switch.Pages
{
    /// <summary>
    /// Interaction logic for StepRtcView.xaml
    /// </summary>
    public partial class StepRtcView : WizardStepPage, IInvolveable
    {
        #region constructor

        /// <summary>
        /// Page listing RTC activities. The header falls back to the "Ttc" localization key when
        /// none is passed. A page built without arguments is not collapsible.
        /// </summary>
        public StepRtcView(BaseKey header = null, bool collapsable = false)
        {
            InitializeComponent();

            UIStepName = header ?? "Ttc".ToLocalizationKeyFromString();
            IsCollapsable = collapsable;
            AddFunctionItem(this);
        }
        #endregion

        #region private properties

        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        private BaseWizardPageViewModel PageViewModel => IPageViewModel as BaseWizardPageViewModel;

        private AddFunction.AddFnViewModel AddFunctionVM => IWizardViewModel as AddFunction.AddFnViewModel;


        #endregion
        #region public propeties

        /// <summary>
        /// Indica si esta presente este paso
        /// </summary>
        public bool IsInvolved
        {
            // This page's involvement is stored in StepLocalCalendarIsInvolved on the wizard view
            // model.
            get => WizardViewModel.StepLocalCalendarIsInvolved;
            set => WizardViewModel.StepLocalCalendarIsInvolved = value;
        }


        #endregion
        #region internal funcionality

        protected override void OnBeforeShow()
        {
            base.OnBeforeShow();

            // The header and grid contexts are assigned only once per page instance, guarded by
            // IsDataBound.
            if (IsDataBound)
                return;

            uwpHeader.DataContext = WizardViewModel;

            GrdRtcActions.DataContext = WizardViewModel;
            GcRtc.DataContext = WizardViewModel;

            IsDataBound = true;
        }

        /// <summary>
        /// Unlike OnBeforeShow, this call ignores IsDataBound and reassigns GcRtc's context every
        /// time, so the grid receives whatever wizard view model is current.
        /// </summary>
        public override void DoDataBinding()
        {
            base.DoDataBinding();
            GcRtc.DataContext = WizardViewModel;
        }

        protected override void OnBeforeHide()
        {
            base.OnBeforeHide();

        }

        #endregion
    }
}
