/*
 * Code-behind of the wizard dialog window. A WizardController is attached with
 * SetWizardController. It builds the step menu with InitStepMenu, shows a page with ShowStep and
 * sets Previous, Next and OK through UpdateButtonEnabledStatus. Button, menu, checkbox and key
 * handlers call back into that controller. Closing goes through DialogResult: the OK, Cancel and
 * Enter handlers set a flag first so windowWizard_Closing can tell their closes apart, and every
 * close path ends in the model's OnWizardClose. Dispose releases the step pages and restores the
 * wait cursor that closing sets.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Core.Native;
using FENTATIA.Localization.Keys;
using Image = System.Windows.Controls.Image;
using Key = System.Windows.Input.Key;

namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// This is the default view for main Wizard dialog.
    /// </summary>
    public partial class Wizard3
    {
        #region Title and related

        /// <summary>
        /// Title key for the header, BaseKey.Empty by default; the subtitle below works the same
        /// way.
        /// </summary>
        public static readonly DependencyProperty WizardTitleProperty = DependencyProperty.Register("WizardTitle",
            typeof(BaseKey), typeof(Wizard3), new UIPropertyMetadata(BaseKey.Empty));

        public BaseKey WizardTitle
        {
            get { return (BaseKey)GetValue(WizardTitleProperty); }
            set { SetValue(WizardTitleProperty, value); }
        }

        public static readonly DependencyProperty WizardSubTitleProperty = DependencyProperty.Register("WizardSubTitle",
            typeof(BaseKey), typeof(Wizard3), new UIPropertyMetadata(BaseKey.Empty));

        public BaseKey WizardSubTitle
        {
            get { return (BaseKey)GetValue(WizardSubTitleProperty); }
            set { SetValue(WizardSubTitleProperty, value); }
        }

        #endregion Title and related

        #region Constructor, Instance Member Fields
        /// <summary>
        /// Kept from the constructor because, with Cancel hidden, any close is handled as a
        /// confirmation.
        /// </summary>
        private readonly bool _isCancelVisible;
        private WizardController _wzController;
        /// <summary>
        /// Set by the OK, Cancel and Enter handlers before they assign DialogResult, so the Closing
        /// handler can tell their closes from any other close.
        /// </summary>
        private bool isButtonCloseConfirmClicked;
        //Key Enter pressed event in this Dialog.
        private bool isKeyPressEnterPressed;

        #region Constructor

        /// <summary>
        /// Optional buttons are shown or collapsed from the flags, and the selection list is
        /// created empty so InitStepMenu can fill it.
        /// </summary>
        public Wizard3(
            string pathForImgUpperLeftIcon = "pack://application:,,,/UWP.UI;component/Resources/disable.png",
            bool isDatasheetButtonVisible = false,
            bool isCancelVisible = true)
        {
            InitializeComponent();
            _isCancelVisible = isCancelVisible;

            btnDataSheet.Visibility = isDatasheetButtonVisible ? Visibility.Visible : Visibility.Collapsed;
            btnCancel.Visibility = isCancelVisible ? Visibility.Visible : Visibility.Collapsed;

            StepSelectionsItemSource = new StepSelections();
            var converter = new ImageSourceConverter();
            // Paths containing Product_DB are loaded only if the file exists. Any other path is
            // attempted, and a conversion failure is ignored, leaving the icon empty.
            if (pathForImgUpperLeftIcon.Contains("Product_DB") && File.Exists(pathForImgUpperLeftIcon))
            {
                ImgUpperLeftIcon.SetValue(Image.SourceProperty, converter.ConvertFromString(pathForImgUpperLeftIcon));
            }
            else if (!pathForImgUpperLeftIcon.Contains("Product_DB"))
            {
                try
                {
                    ImgUpperLeftIcon.SetValue(Image.SourceProperty, converter.ConvertFromString(pathForImgUpperLeftIcon));
                }
                catch{}
            }
            isKeyPressEnterPressed = false;
            isButtonCloseConfirmClicked = false;
            LocalizeComponent();
        }

        public StepSelections StepSelectionsItemSource { get; set; }

        #endregion Constructor

        #endregion Constructor, Instance Member Fields

        private void windowWizard_Closing(object sender, CancelEventArgs e)
        {
            // The wait cursor set here stays until Dispose clears it.
            Mouse.OverrideCursor = Cursors.Wait;
            // Closes started by OK, Cancel or Enter have already set DialogResult and notified the
            // model, so here the result is only forced to true when Cancel is hidden.
            if (isButtonCloseConfirmClicked)
            {
                if (!_isCancelVisible)
                {
                    DialogResult = true;
                }

            }
            else
            {
                // For any other close with Cancel hidden, the close is handled like OK: the
                // current page gets BeforeHide, the result is true and the model is notified.
                if (!_isCancelVisible)
                {
                    _wzController.CurrentPage.BeforeHide();
                    DialogResult = true;
                    _wzController.WzModel.OnWizardClose(DialogResult);
                    return;
                }
                if (isKeyPressEnterPressed)
                {
                    _wzController.CurrentPage.BeforeHide();
                    DialogResult = true;
                    _wzController.WzModel.OnWizardClose(DialogResult);
                    return;
                }

                // Otherwise the close counts as a cancel, and the model gets false.
                DialogResult = false;
                _wzController.WzModel.OnWizardClose(DialogResult);
            }
        }

        private void LocalizeComponent()
        {
            windowWizard.Title = Localization.Keys.Wizards.WindowTitle;
            lblStepsTitle.Content = Localization.Keys.Wizards.PagesMenuTitle;
            expAdvancedSteps.Header = Localization.Keys.Wizards.AdvancedSteps;
            btnCancel.Content = Localization.Keys.Application.CommonEntries.Button.Cancel;
            btnOk.Content = Localization.Keys.Application.CommonEntries.Button.Ok;
        }

        /// <summary>
        /// Every handler below uses this controller, so it has to be set before the user can
        /// interact with the window.
        /// </summary>
        internal void SetWizardController(WizardController controller)
        {
            _wzController = controller;
        }

        /// <summary>
        /// Do step initialization on menu bar.
        /// </summary>
        /// <param name="pages">WizardStepPages which are to display.</param>
        internal void InitStepMenu(System.Collections.Generic.IList<WizardStepPage> pages)
        {
            // Each page gets a menu item, and the two are linked both ways. Non-collapsible pages
            // go to the mandatory panel. Collapsible ones go to pnlSteps and are hidden if
            // collapsed, and only top-level ones get a checkbox entry, whose IsSelected is the
            // opposite of IsCollapsed. Example: mandatory A, collapsed B and B's child C put A in
            // the mandatory panel, B and C hidden in pnlSteps, and one unchecked entry for B.
            foreach (WizardStepPage p in pages)
            {
                WizardStepPageMenuItem m = new WizardStepPageMenuItem { StepPage = p };

                p.StepMenuItem = m;

                m.lnkLabel.Content = p.UIStepName;
                m.txtLabel.Content = p.UIStepName;
                m.State = StepStates.None;

                if (p.ParentStepPage != null) //Child Menus
                {
                    m.Indent();
                }

                if (!p.IsCollapsable)
                {
                    pnlMandatorySteps.Children.Add(m);
                }
                else
                {
                    bool state = p.IsCollapsed;
                    if (state == false)
                    {
                        m.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        m.Visibility = Visibility.Collapsed;
                    }
                    pnlSteps.Children.Add(m);
                    if (p.ParentStepPage == null)
                    {
                        StepSelectionsItemSource.Add(new StepSelectionItem { StepMenu = m, StepUserName = p.UIStepName, StepSystemName = p.SystemName, IsSelected = !state });
                    }
                }
                m.StepMenuItemClicked += OnStepMenuItemClicked;
            }
            lstAdvancedSteps.ItemsSource = StepSelectionsItemSource;
            // With no top-level optional steps, the advanced expander, its panel and the separator
            // are all hidden.
            if (StepSelectionsItemSource.Count == 0)
            {
                expAdvancedSteps.Visibility = Visibility.Collapsed;
                pnlSteps.Visibility = Visibility.Collapsed;
                lnSeparator.Visibility = Visibility.Collapsed;
            }
            else
            {
                expAdvancedSteps.Visibility = Visibility.Visible;
                pnlSteps.Visibility = Visibility.Visible;
                lnSeparator.Visibility = Visibility.Visible;
            }

            // Titles are copied into the labels here, so WizardTitle and WizardSubTitle must be
            // set before this call.
            lblHead.Content = WizardTitle;
            lblSummary.Content = WizardSubTitle;
        }

        private void OnStepMenuItemClicked(object sender, RoutedEventArgs e)
        {
            WizardStepPageMenuItem source = sender as WizardStepPageMenuItem;

            // The sender is the menu item that raised the click, and its linked page becomes the
            // current step.
            _wzController.SwitchToStep(source.StepPage);
        }

        private void StepCheckBoxChanged(object sender, RoutedEventArgs e)
        {
            // The handler acts only when the routed event came from a CheckBox and ignores any
            // other source.
            CheckBox checkBox = e.Source as CheckBox;
            if (checkBox == null)
            {
                return;
            }

            // The code treats the checkbox Tag as the step's menu item.
            WizardStepPageMenuItem p = checkBox.Tag as WizardStepPageMenuItem;
            // Checking shows the step and its direct child steps, each after BeforeAdvancedShow,
            // marks the step as expanded and switches to it.
            if (checkBox.IsChecked.Value)
            {
                p.StepPage.BeforeAdvancedShow();
                p.Visibility = Visibility.Visible;
                foreach (WizardStepPage pp in p.StepPage.ChildStepPages)
                {
                    pp.StepMenuItem.Visibility = Visibility.Visible;
                    pp.BeforeAdvancedShow();
                }
                p.StepPage.IsCollapsed = false;
                _wzController.SwitchToStep(p.StepPage);
            }
            else
            {
                //Get the top one
                WizardStepPage rootPage = p.StepPage;
                // Unchecking always acts on the top-level page, even when the box belongs to a
                // child step.
                while (rootPage.ParentStepPage != null)
                {
                    rootPage = rootPage.ParentStepPage;
                }

                //Only if user can hide, then do the hiding
                bool ok = rootPage.CanBeHiddenByUser();
                // Hiding goes ahead only if the root and all its direct children allow it.
                if (ok)
                {
                    //Check each child page, if anyone can not be hidden, not hide
                    foreach (WizardStepPage pp in rootPage.ChildStepPages)
                    {
                        // Because of &&, once one child refuses, CanBeHiddenByUser is not called
                        // on the remaining children.
                        ok = ok && pp.CanBeHiddenByUser();
                    }
                    if (ok)
                    {
                        // Children are hidden before the root. If the root or any child had user
                        // focus, the wizard moves to the previous step, so a hidden page does not
                        // stay on screen.
                        bool hasFocus = false;
                        //Notify the child pages step is getting hidden
                        foreach (WizardStepPage pp in rootPage.ChildStepPages)
                        {
                            pp.BeforeAdvancedHide();
                            pp.StepMenuItem.Visibility = Visibility.Collapsed;
                            pp.IsCollapsed = true;

                            hasFocus = hasFocus || pp.HasUserFocus;
                        }

                        //Notify the parent page step is getting hidden
                        rootPage.BeforeAdvancedHide();

                        rootPage.StepMenuItem.Visibility = Visibility.Collapsed;
                        rootPage.IsCollapsed = true;

                        //If hiding the page which currently has focus, go to previous step
                        if (rootPage.HasUserFocus || hasFocus)
                        {
                            _wzController.SwitchToPreviousStep();
                        }
                    }
                }
            }

            // Runs after both checking and unchecking, including a refused hide, so button states
            // match the steps that are now visible.
            _wzController.UpdateButtonsStatus();
        }

        #region CustomizedAction for Wizard
        /// <summary>
        /// Add customized event to notify the outside/Controller.
        /// </summary>
        private void btnDataSheet_Click(object sender, RoutedEventArgs e)
        {
            // The DataSheet button goes through the model's custom action event, with the upper
            // right panel as the target, for whichever listener handles that name.
            _wzController.WzModel.CustomActionNotify(new WizardCustomActionArgs
            {
                TargetDestination = WizardParts.UpperRightPanel,
                TargetName = "DataSheet"
            });
        }
        #endregion
        /// <summary>
        /// Do disposal work here.
        /// </summary>
        internal void Dispose()
        {
            // The controller is released first. Then each step page in both menu panels is
            // disposed and its click handler removed, and the panels are cleared.
            _wzController = null;

            foreach (WizardStepPageMenuItem step in pnlMandatorySteps.Children.Cast<object>().Select(child => child as WizardStepPageMenuItem))
            {
                step.StepPage.Dispose();
                step.StepMenuItemClicked -= OnStepMenuItemClicked;
            }
            pnlMandatorySteps.Children.Clear();

            foreach (WizardStepPageMenuItem step in pnlSteps.Children.Cast<object>().Select(child => child as WizardStepPageMenuItem))
            {
                step.StepPage.Dispose();
                step.StepMenuItemClicked -= OnStepMenuItemClicked;
            }
            pnlSteps.Children.Clear();

            // Clears the wait cursor that was set when closing began.
            Mouse.OverrideCursor = null;
        }

        //Enter key pressed in Wizard event handler.
        private void windowWizard_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter closes the wizard only while OK is enabled, so it cannot confirm a state in
            // which OK is disallowed.
            if (btnOk.IsEnabled)
            {
                if (e.Key == Key.Return || e.Key == Key.Return)
                {
                    FocusManager.SetFocusedElement(this, (Wizard3)sender);
                    // Both flags are set before DialogResult, because assigning DialogResult
                    // closes the window and runs the Closing handler. With the flags set, that
                    // handler skips its own notify, and BeforeHide and OnWizardClose(true) run
                    // here instead.
                    isButtonCloseConfirmClicked = true;
                    isKeyPressEnterPressed = true;
                    _wzController.CurrentPage.BeforeHide();
                    _wzController.WzModel.OnWizardClose(true);

                    DialogResult = true;
                }
            }
        }

        private void OnPreviousClicked(object sender, RoutedEventArgs e)
        {
            _wzController.SwitchToPreviousStep();
        }

        private void OnNextClicked(object sender, RoutedEventArgs e)
        {
            _wzController.SwitchToNextStep();
        }

        private void OnCancelClicked(object sender, RoutedEventArgs e)
        {
            // Buttons are disabled while the close is processed and enabled again afterwards.
            SetButtonsEnableState(false);
            // The flag must be set before DialogResult is assigned, because that assignment starts
            // the close and the Closing handler reads the flag.
            isButtonCloseConfirmClicked = true;
            DialogResult = false;

            _wzController.WzModel.OnWizardClose(DialogResult);
            SetButtonsEnableState(true);
        }

        private void OnConfirmClicked(object sender, RoutedEventArgs e)
        {
            SetButtonsEnableState(false);
            isButtonCloseConfirmClicked = true;
            // The current page gets BeforeHide only on confirm, not on cancel.
            _wzController.CurrentPage.BeforeHide();

            DialogResult = true;

            _wzController.WzModel.OnWizardClose(DialogResult);
            SetButtonsEnableState(true);
        }

        /// <summary>
        /// Toggles all four buttons, including Cancel, while UpdateButtonEnabledStatus leaves
        /// Cancel unchanged.
        /// </summary>
        private void SetButtonsEnableState(bool enableState)
        {
            btnOk.IsEnabled = enableState;
            btnCancel.IsEnabled = enableState;
            btnNext.IsEnabled = enableState;
            btnPrevious.IsEnabled = enableState;
        }

        internal void UpdateButtonEnabledStatus(bool previousEnable, bool nextEnable, bool okEnable)
        {
            btnPrevious.IsEnabled = previousEnable;
            btnNext.IsEnabled = nextEnable;
            btnOk.IsEnabled = okEnable;
        }

        internal void ShowStep(WizardStepPage stepPage)
        {
            // Removes the previous page, so the content area holds only one step page at a time.
            if (mainContentGrid.Children.Count > 0)
            {
                mainContentGrid.Children.Clear();
            }

            lblContentTitle.Content = stepPage.UIStepName;
            mainContentGrid.Children.Add(stepPage);
        }

        private void windowWizard_Loaded(object sender, RoutedEventArgs e)
        {
            // The DXWindow title-bar close button is found by its part name and made invisible and
            // unclickable, so it cannot be used to close the wizard.
            Button CloseButton = (Button)LayoutHelper.FindElementByName(this, DXWindow.ButtonParts.CB_Close.ToString());
            CloseButton.IsHitTestVisible = false;
            CloseButton.Opacity = 0;
        }
    }
}
