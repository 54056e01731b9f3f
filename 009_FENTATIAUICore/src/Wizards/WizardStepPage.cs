using System.Collections.Generic;
using System.Windows.Controls;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// The base of every step of a Wizard3 dialog. WizardController calls the Before... methods
    /// as the user moves between steps; a step overrides the matching On... methods.
    /// </summary>
    public class WizardStepPage : UserControl
    {
        #region Constructor

        public WizardStepPage()
        {
            ChildStepPages = new List<WizardStepPage>();
            CurrentInvolveableItems = new List<IInvolveable>();
            IsSystemAvailable = true;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The name shown in the step menu and above the step's content.
        /// </summary>
        public BaseKey UIStepName { get; set; }

        /// <summary>
        /// Names the step for PageIsSystemAvailable and PageIsNotSystemAvailable. SetupPages gives
        /// an unnamed step its type name.
        /// </summary>
        public string SystemName { get; set; }

        /// <summary>
        /// An optional step: listed under the advanced steps, where the user can show or hide it.
        /// </summary>
        public bool IsCollapsable { get; set; }

        /// <summary>
        /// An optional step that is hidden at the moment.
        /// </summary>
        public bool IsCollapsed { get; set; }

        /// <summary>
        /// False while the wizard has taken the step out for the system (PageIsNotSystemAvailable).
        /// </summary>
        public bool IsSystemAvailable { get; set; }

        public WizardStepPage ParentStepPage { get; private set; }

        /// <summary>
        /// Steps that follow this one in the route, before the next main step.
        /// </summary>
        public IList<WizardStepPage> ChildStepPages { get; private set; }

        /// <summary>
        /// The items this step edits. Hiding the step takes them out of the function
        /// (IsInvolved false); showing it again puts them back.
        /// </summary>
        public IList<IInvolveable> CurrentInvolveableItems { get; private set; }

        /// <summary>
        /// This step's entry in the step menu; set by Wizard3.InitStepMenu.
        /// </summary>
        public WizardStepPageMenuItem StepMenuItem { get; internal set; }

        /// <summary>
        /// Set by WizardController.SetupPages.
        /// </summary>
        internal WizardController Controller { get; set; }

        /// <summary>
        /// The model of the whole wizard, shared by all its steps. Null until SetupPages has run.
        /// </summary>
        public IWizardViewModel IWizardViewModel => Controller?.WzModel;

        /// <summary>
        /// The step's own model, where a step has one.
        /// </summary>
        public BaseWizardPageViewModel IPageViewModel { get; set; }

        /// <summary>
        /// True while this step is the one the wizard shows.
        /// </summary>
        public bool HasUserFocus => Controller != null && Controller.CurrentPage == this;

        /// <summary>
        /// Lets a step bind its controls once: the step sets it after binding.
        /// </summary>
        protected bool IsDataBound { get; set; }

        protected FENTATIA.Model.Installation.Installation Installation => FENTATIA.Model.Installation.Installation.GetInstance();

        #endregion

        #region Methods

        public void AddChildStepPage(WizardStepPage childPage)
        {
            childPage.ParentStepPage = this;
            ChildStepPages.Add(childPage);
        }

        /// <summary>
        /// Adds an item that this step edits; see CurrentInvolveableItems.
        /// </summary>
        public void AddFunctionItem(IInvolveable item)
        {
            CurrentInvolveableItems.Add(item);
        }

        /// <summary>
        /// Only an optional step can be hidden by the user.
        /// </summary>
        public bool CanBeHiddenByUser()
        {
            return IsCollapsable;
        }

        /// <summary>
        /// Called once for every step by SetupPages, after the step menu is built.
        /// </summary>
        public virtual void DoDataBinding()
        {
        }

        public void BeforeShow()
        {
            OnLocalizePage();
            OnBeforeShow();
        }

        public void BeforeHide()
        {
            OnBeforeHide();
        }

        /// <summary>
        /// The user has shown this optional step: its items are part of the function again.
        /// </summary>
        public void BeforeAdvancedShow()
        {
            foreach (IInvolveable item in CurrentInvolveableItems)
            {
                item.IsInvolved = true;
            }
        }

        /// <summary>
        /// The user has hidden this optional step: its items leave the function.
        /// </summary>
        public void BeforeAdvancedHide()
        {
            foreach (IInvolveable item in CurrentInvolveableItems)
            {
                item.IsInvolved = false;
            }
            OnBeforeAdvancedHide();
        }

        /// <summary>
        /// Sets the step's texts; runs before every show, so they follow a change of language.
        /// </summary>
        protected virtual void OnLocalizePage()
        {
        }

        protected virtual void OnBeforeShow()
        {
        }

        protected virtual void OnBeforeHide()
        {
        }

        public virtual void OnBeforeAdvancedHide()
        {
        }

        public void Dispose()
        {
            OnDispose();
            CurrentInvolveableItems.Clear();
            Controller = null;
            StepMenuItem = null;
        }

        protected virtual void OnDispose()
        {
        }

        #endregion
    }
}
