/*
 * Drives a multi-step wizard dialog, keeping an ordered sequence of step pages and the index of
 * the page on screen. Navigation methods move that index among steps whose menu items are Visible,
 * and wrap the move with the pages' BeforeHide and BeforeShow hooks. They also refresh the
 * Previous, Next and Ok buttons and highlight the active menu item. SetupPages must run before
 * ActivateWizard or ShowDialog, because every navigation call reads CurrentPage. The view model's
 * ActionInvoked event lets it toggle a view button or forward actions to the current page.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// Couples one view and one view model: each holds a reference back to this controller, so
    /// neither should be shared between controllers.
    /// </summary>
    public class WizardController
    {
        #region Members

        private const int NEVER_SHOW_BEFORE = -1;
        /// <summary>
        /// Position in _linearPageSequence, not in _mainPages; -1 means no page is active, which
        /// makes CurrentPage null.
        /// </summary>
        private int _currentLinearPageIndex;
        /// <summary>
        /// Main pages each followed by their child pages, in display order; all navigation and
        /// visibility checks use this list.
        /// </summary>
        private IList<WizardStepPage> _linearPageSequence;
        private IList<WizardStepPage> _mainPages;
        private Wizard3 _wzView;
        private bool _isDisposed;

        #endregion

        #region Constructor

        public WizardController(Wizard3 view, IWizardViewModel model)
        {
            _wzView = view;
            // Stays -1 until SetupPages or ActivateWizard sets it, so CurrentPage is null right
            // after construction.
            _currentLinearPageIndex = -1;
            WzModel = model;
            // Wired both ways before subscribing, so the handler can reach this controller through
            // WzModel.WzController.
            WzModel.WzController = this;
            _wzView.SetWizardController(this);

            WzModel.ActionInvoked += WzModel_ActionInvoked;
        }
        #endregion

        #region Properties

        public IWizardViewModel WzModel { get; private set; }

        public AvailablesUserActions SelectedWizardAction { get; private set; }

        /// <summary>
        /// Null when the index is outside the sequence, for example before setup or after Dispose.
        /// </summary>
        public WizardStepPage CurrentPage => GetPage(_currentLinearPageIndex);
        #endregion

        #region EventHandlers

        private void WzModel_ActionInvoked(object sender, WizardCustomActionArgs e)
        {
            // Only actions aimed at the upper-right panel are handled; all others are ignored.
            if (e.TargetDestination != WizardParts.UpperRightPanel)
            {
                return;
            }

            if (e.TargetName == "btnDataSheet")
            {
                // Action names other than Enable and Disable leave the button unchanged.
                switch (e.ActionName)
                {
                    case "Enable":
                    {
                        _wzView.btnDataSheet.IsEnabled = true;
                        break;
                    }
                    case "Disable":
                    {
                        _wzView.btnDataSheet.IsEnabled = false;
                        break;
                    }
                }
            }
            else if (e.TargetName == "DataSheet")
            {
                // Forwarded to the current page's own view model; the constructor set
                // WzModel.WzController to this controller.
                WzModel.WzController.CurrentPage.IWizardViewModel.CustomActionResponse(e);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Reuses the existing lists when called again, so a second call replaces the previous
        /// pages rather than appending to them.
        /// </summary>
        public void SetupPages(IList<WizardStepPage> pages)
        {
            //Inizializzo le liste dei passaggi e delle sistemazioni
            if (_mainPages != null)
            {
                _mainPages.Clear();
            }
            else
            {
                _mainPages = new List<WizardStepPage>();
            }
            if (_linearPageSequence != null)
            {
                _linearPageSequence.Clear();
            }
            else
            {
                _linearPageSequence = new List<WizardStepPage>();
            }
            //Scorro l'elenco dei passaggi assegnando il riferimento al Controller
            //Per ogni passaggio, se specificate, carico anche le sue sistemazioni aggiungendole alla PageList linearizzata
            //per essere sottoposte a Wizard Route
            foreach (var p in pages)
            {
                p.Controller = this;
                if (string.IsNullOrEmpty(p.SystemName))
                {
                    // Falls back to the type name so the SystemName lookups in
                    // PageIsSystemAvailable and PageIsNotSystemAvailable still find the page.
                    p.SystemName = p.GetType().Name;
                }
                _mainPages.Add(p);
                _linearPageSequence.Add(p);
                foreach (var childPage in p.ChildStepPages)
                {
                    childPage.Controller = this;
                    // Children go directly after their parent: pages A (children a1, a2) and B
                    // give the sequence A, a1, a2, B.
                    _linearPageSequence.Add(childPage);
                }
            }
            //Invoco l'inizializzazione del menù degli step nella View
            _wzView.InitStepMenu(_linearPageSequence);
            //Ora faccio data binding di tutti i passaggi
            foreach (var p in _linearPageSequence)
            {
                // Binding runs only after InitStepMenu has received the whole sequence.
                p.DoDataBinding();
            }
            //E, per ultimo, carico il primo passaggio
            _currentLinearPageIndex = 0;
        }

        private WizardStepPage GetPage(int pageId)
        {
            if (pageId < 0)
            {
                return null;
            }
            if (pageId >= _linearPageSequence.Count)
            {
                return null;
            }
            return _linearPageSequence[pageId];
        }

        private int GetPageIndex(WizardStepPage pageToFind)
        {
            // Returns -1 when the page is not in the sequence, which makes CurrentPage null.
            return _linearPageSequence.IndexOf(pageToFind);
        }

        public void SwitchToNextStep()
        {
            SelectedWizardAction = AvailablesUserActions.SwitchToNextStep;

            // Clears the old page's highlight before the index moves, while CurrentPage still
            // refers to the outgoing page.
            CurrentPage.StepMenuItem.Background = new SolidColorBrush(Colors.Transparent);

            BeforeHide();

            //Setting dell'indice di routing
            _currentLinearPageIndex = GetNextPageIdx();

            BeforeShow();
            // Runs after the index change so the buttons reflect the new position.
            UpdateButtonsStatus();

            CurrentPage.StepMenuItem.Background = new SolidColorBrush(Colors.LightBlue);
            _wzView.ShowStep(CurrentPage);
        }

        public void SwitchToPreviousStep()
        {
            SelectedWizardAction = AvailablesUserActions.SwitchToPreviousStep;

            CurrentPage.StepMenuItem.Background = new SolidColorBrush(Colors.Transparent);

            BeforeHide();

            //Setting dell'indice di routing
            _currentLinearPageIndex = GetPrevPageIdx();

            BeforeShow();
            UpdateButtonsStatus();

            CurrentPage.StepMenuItem.Background = new SolidColorBrush(Colors.LightBlue);
            _wzView.ShowStep(CurrentPage);
        }

        public void ActivateWizard()
        {
            // Pages reading SelectedWizardAction in their first BeforeShow see a forward move.
            SelectedWizardAction = AvailablesUserActions.SwitchToNextStep; // the starting wizard action

            _wzView.WizardTitle = WzModel.Title;
            _wzView.WizardSubTitle = WzModel.SubTitle;

            _wzView.btnNext.IsEnabled = true; // perchè il primo passaggio di una Wizard ha sempre un 'Avanti' abilitato

            //Attivo il primo step del wizard
            _currentLinearPageIndex = 0;
            // Only BeforeShow runs here; no page is hidden because none was active before.
            CurrentPage.BeforeShow();
            UpdateButtonsStatus();

            //Attivo lo step selezionato ora
            SetupCurrentPageStepsActive(CurrentPage);
            _wzView.ShowStep(CurrentPage);
        }

        /// <summary>
        /// The target must belong to the sequence; selecting the page already shown does nothing,
        /// so its hooks do not run twice.
        /// </summary>
        internal void SwitchToStep(WizardStepPage pageToSwitch)
        {
            if (CurrentPage == pageToSwitch)
            {
                return;
            }

            CurrentPage.BeforeHide();

            SetupPreviousStepPageMenu(CurrentPage);

            _currentLinearPageIndex = GetPageIndex(pageToSwitch);
            CurrentPage.BeforeShow();
            UpdateButtonsStatus();

            SetupCurrentPageStepsActive(pageToSwitch);
            _wzView.ShowStep(pageToSwitch);
        }

        private void SetupCurrentPageStepsActive(WizardStepPage currentStep)
        {
           currentStep.StepMenuItem.Background = new SolidColorBrush(Colors.LightBlue);
        }

        private void SetupPreviousStepPageMenu(WizardStepPage currentStep)
        {
            currentStep.StepMenuItem.Background = new SolidColorBrush(Colors.Transparent);
        }

        public bool? LastActivationResult { get; private set; }

        public bool? ShowDialog()
        {    
            // Cleared first so a caller never reads the previous run's result while the dialog is
            // open.
            LastActivationResult = null;
            ActivateWizard();
            // Blocks until the view closes and records its result.
            LastActivationResult = _wzView.ShowDialog();
            return LastActivationResult;
        }

        private void BeforeShow()
        {
            CurrentPage?.BeforeShow();
        }

        private void BeforeHide()
        {
            CurrentPage?.BeforeHide();
        }

        public void UpdateButtonsStatus()
        {
            _wzView.btnPrevious.IsEnabled = ExistsPrevStep();
            // Next needs a visible later step and the model's permission. Ok depends only on
            // CanClose, so the wizard can finish before the last step.
            _wzView.btnNext.IsEnabled = ExistsNextStep() && WzModel.IsNextStepEnabled;
            _wzView.btnOk.IsEnabled = WzModel.CanClose;
        }

        /// <summary>
        /// With no argument every step's menu item is disabled; otherwise only the given page's
        /// item is disabled.
        /// </summary>
        public void DisableStepPage(WizardStepPage pageToDisable = null)
        {
            if (pageToDisable == null)
            {
                foreach (var page in _linearPageSequence)
                {
                    page.StepMenuItem.IsItemEnabled = false;
                }
            }
            else
            {
                pageToDisable.StepMenuItem.IsItemEnabled = false;
            }
        }

        /// <summary>
        /// Mirrors DisableStepPage: with no argument every menu item is enabled.
        /// </summary>
        public void EnableStepPage(WizardStepPage pageToEnable = null)
        {
            if (pageToEnable == null)
            {
                foreach (var page in _linearPageSequence)
                {
                    page.StepMenuItem.IsItemEnabled = true;
                }
            }
            else
            {
                pageToEnable.StepMenuItem.IsItemEnabled = true;
            }
        }

        private bool ExistsNextStep()
        {
            // Only steps whose menu item is Visible count, so a step hidden by
            // PageIsNotSystemAvailable is not a next step.
            return _linearPageSequence.Where(
                p => p.StepMenuItem.Visibility == Visibility.Visible &&
                     _linearPageSequence.IndexOf(p) > _currentLinearPageIndex).ToArray().Length > 0;
        }

        private bool ExistsPrevStep()
        {
            return _linearPageSequence.Where(
                p => p.StepMenuItem.Visibility == Visibility.Visible &&
                     _linearPageSequence.IndexOf(p) < _currentLinearPageIndex).ToArray().Length > 0;
        }

        private int GetPrevPageIdx()
        {
            // Sorting by descending position makes FirstOrDefault return the closest visible step
            // before the current one.
            return _linearPageSequence.OrderByDescending(p => _linearPageSequence.IndexOf(p)).
                Where(p => p.StepMenuItem.Visibility == Visibility.Visible &&
                           _linearPageSequence.IndexOf(p) < _currentLinearPageIndex).
                Select(p => _linearPageSequence.IndexOf(p)).FirstOrDefault();
        }

        private int GetNextPageIdx()
        {
            return _linearPageSequence.OrderBy(p => _linearPageSequence.IndexOf(p))
                .Where(p => p.StepMenuItem.Visibility == Visibility.Visible &&
                            _linearPageSequence.IndexOf(p) > _currentLinearPageIndex).Select(p => _linearPageSequence.IndexOf(p)).FirstOrDefault();
        }

        public void HideCurrentView()
        {
            // Only drops the always-on-top flag; the view is neither closed nor hidden.
            _wzView.Topmost = false;
        }

        public void ShowCurrentView()
        {
            _wzView.Topmost = true;
            // Raises the view above other windows and gives it activation and keyboard focus.
            _wzView.BringIntoView();
            _wzView.Activate();
            _wzView.Focus();
        }

        /// <summary>
        /// Check if the wizard view is visible on Desktop or Main Window Form
        /// </summary>
        public bool IsFocusedCurrentView()
        {
            // True when the view has keyboard focus or is the active window.
            return _wzView.IsFocused || _wzView.IsActive;
        }

        public void Dispose()
        {
            // Repeated calls return here, so the model and view are disposed only once.
            if (_isDisposed)
            {
                return;
            }

            // Detached before disposing the model so no action reaches a controller that is being
            // torn down.
            WzModel.ActionInvoked -= WzModel_ActionInvoked;
            WzModel.Dispose();

            _linearPageSequence.Clear();
            _mainPages.Clear();

            _wzView.Dispose();
            _wzView = null;

            // After disposal CurrentPage is null and the view is gone, so navigation methods must
            // not be called.
            _currentLinearPageIndex = -1;
            WzModel = null;

            _isDisposed = true;
        }
        #endregion

        public enum AvailablesUserActions
        {
            SwitchToPreviousStep,
            SwitchToNextStep
        }

        public void PageIsNotSystemAvailable(string pageSystemName)
        {
            if (_linearPageSequence == null || _linearPageSequence.Count == 0)
            {
                return;
            }

            // SingleOrDefault throws if two pages share the SystemName, so SystemNames must be
            // unique.
            var pageToHide = this._linearPageSequence.SingleOrDefault(p => p.SystemName == pageSystemName);
            if (pageToHide == null)
            {
                return;
            }

            // Moves off the page while it is still listed, so the wizard is not left on a
            // collapsed step.
            if (this.CurrentPage.SystemName == pageSystemName)
            {
                this.SwitchToNextStep();
            }
            pageToHide.StepMenuItem.Visibility = Visibility.Collapsed;
            foreach (IInvolveable involveable in pageToHide.CurrentInvolveableItems)
            {
                // Clears the involvement flag of each item the hidden page currently has.
                involveable.IsInvolved = false;
            }
            pageToHide.IsSystemAvailable = false;
            // The step selection list is updated as well, so the step disappears from both the
            // menu and the selection list.
            var stepSels = _wzView.StepSelectionsItemSource.SingleOrDefault(m => m.StepSystemName == pageSystemName);
            if (stepSels != null)
            {
                stepSels.StepVisibility = Visibility.Collapsed;
            }
        }

        public void PageIsSystemAvailable(string pageSystemName)
        {
            if (_linearPageSequence == null || _linearPageSequence.Count == 0)
            {
                return;
            }

            var pageToShow = this._linearPageSequence.SingleOrDefault(p => p.SystemName == pageSystemName);
            if (pageToShow == null)
            {
                return;
            }
            // Moves forward even though this step is being made available. The menu item is then
            // set Visible, so a step hidden earlier rejoins navigation.
            if (this.CurrentPage.SystemName == pageSystemName)
            {
                this.SwitchToNextStep();
            }
            pageToShow.StepMenuItem.Visibility = Visibility.Visible;
            pageToShow.IsSystemAvailable = true;
            // Restores the matching step selection entry, if one exists, along with the menu item.
            var step = _wzView.StepSelectionsItemSource.SingleOrDefault(m => m.StepSystemName == pageSystemName);
            if (step != null)
            {
                step.StepVisibility = Visibility.Visible;
            }
        }
    }
}
