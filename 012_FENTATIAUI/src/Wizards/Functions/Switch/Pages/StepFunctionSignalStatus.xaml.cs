/*
 * Code-behind for the wizard step that lists signals and functions in a tree and lets the user
 * show or hide each signal. The constructor names the step, makes it collapsible and initially
 * collapsed, and passes itself to AddFunctionItem. Whether the step is present in the wizard is
 * stored in the FnViewModel's StepSignalStatusIsInvolved flag. Data contexts are set on the first
 * show only. The visibility button changes the signal through the Installation singleton and
 * updates its own image, and disposal detaches the tree from its data.
 */
using DevExpress.Xpf.Grid;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Data;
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
using FENTATIA.UI.Wizards.AddFunction;

namespace FENTATIA.UI.Wizards.Functions.Switch.Pages
{
    /// <summary>
    /// Interaction logic for StepFunctionSignalStatus.xaml
    /// </summary>
    public partial class StepFunctionSignalStatus : WizardStepPage, IInvolveable
    {

        #region constructor

        public StepFunctionSignalStatus()
        {
            InitializeComponent();

            UIStepName = UILabels.AvailableOutput.ToLocalizationKey();
            IsCollapsable = true;
            IsCollapsed = true;
            AddFunctionItem(this);
        }

        #endregion

        #region private properties

        /// <summary>
        /// This is a direct cast, so a wizard view model that is not an FnViewModel throws
        /// InvalidCastException on first access.
        /// </summary>
        private FnViewModel WizardViewModel => (FnViewModel)IWizardViewModel;

        private BaseWizardPageViewModel PageViewModel => IPageViewModel;

        private AddFnViewModel AddFunctionVM => IWizardViewModel as AddFnViewModel;

        #endregion

        #region public propeties

        /// <summary>
        /// Indica si esta presente este paso
        /// </summary>
        public bool IsInvolved
        {
            get => WizardViewModel.StepSignalStatusIsInvolved;
            set => WizardViewModel.StepSignalStatusIsInvolved = value;
        }

        #endregion

        #region internal funcionality

        protected override void OnBeforeShow()
        {
            base.OnBeforeShow();

            // IsDataBound makes the binding run once per page instance, and later shows keep the
            // data contexts already set.
            if (IsDataBound)
                return;

            treeList.DataContext = WizardViewModel;
            uwpHeader.DataContext = WizardViewModel;
            IsDataBound = true;
        }
        
        protected override void OnBeforeHide()
        {
            base.OnBeforeHide();
            
        }

        public override void OnBeforeAdvancedHide()
        {
        }

        private void btnVisibibility_Click(object sender, RoutedEventArgs e)
        {
            var btn = e.Source as Button;

            if (btn != null)
            {
                // The signal comes from the button's CommandParameter. If the routed Source is not
                // a Button, or the parameter is not an ISignal, nothing happens.
                var SolveObject = btn.CommandParameter as ISignal;
                if (SolveObject != null)
                {
                    // Hidden signals are shown and any other visibility is hidden, so each click
                    // toggles between the two states.
                    if (SolveObject.Visibility == Model.Common.Visibilities.Hidden)
                    {
                        Model.Installation.Installation.GetInstance().ShowSignal(SolveObject);

                        // The image is set to the same pack URI that
                        // FunctionEditImageCellConverter returns for the new state, so the icon
                        // matches what the converter would produce. If OriginalSource is not a
                        // Button or its content is not an Image, only the model changes.
                        var butt = e.OriginalSource as Button;
                        if (butt != null)
                        {
                            var img = butt.Content as Image;
                            if (img != null)
                            {
                                ImageSourceConverter imageSourceConverter = new ImageSourceConverter();
                                img.SetValue(Image.SourceProperty, imageSourceConverter.ConvertFromString("pack://application:,,,/UWP.UI;component/Resources/enable.png"));
                            }
                        }
                    }
                    else
                    {
                        Model.Installation.Installation.GetInstance().HideSignal(SolveObject);

                        var butt = e.OriginalSource as Button;
                        if (butt != null)
                        {
                            var img = butt.Content as Image;
                            if (img != null)
                            {
                                ImageSourceConverter imageSourceConverter = new ImageSourceConverter();
                                img.SetValue(Image.SourceProperty, imageSourceConverter.ConvertFromString("pack://application:,,,/UWP.UI;component/Resources/disable.png"));
                            }
                        }
                    }
                }
                
            }
        }

        #endregion

        #region dispose functionalities

        protected override void OnDispose()
        {
            base.OnDispose();

            // Clearing ItemsSource and all bindings lets the tree release its references to the
            // view model's collections when the page is disposed.
            treeList.ItemsSource = null;
            BindingOperations.ClearAllBindings(treeList);
        }

        #endregion
    }
}
