/*
 * Base view model for one wizard step. It holds the step's navigation flags, close permission,
 * title keys and controller reference, and raises PropertyChanged only when a property value
 * actually changes. Validation goes through the string indexer, which forwards to the overridable
 * OnValidateProperty. Step code reports custom actions through CustomActionNotify, which raises
 * ActionInvoked, while CustomActionResponse is the overridable hook for replies. On close,
 * OnWizardClose turns the nullable dialog result into a call to one of two overridable hooks, and
 * Dispose detaches all listeners before subclass cleanup runs.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using FENTATIA.Localization.Keys;
using FENTATIA.Model.Common;

namespace FENTATIA.UI.Core.Wizards
{
    /// <summary>
    /// This is the abstract class of ViewModel of each step in Wizard dialog.
    /// Base view model classes for multi-step "wizard" style screens.
    /// </summary>
    [SuppressMessage("ReSharper", "UnusedMember.Global", Justification = "This class is not inherited yet.")]
    public class BaseWizardViewModel : IWizardViewModel
    {
        /// <summary>
        /// Defaults are no modality, start time in UTC, closing allowed and Next enabled, while
        /// Previous stays false. These setters run before anyone can subscribe, so any
        /// PropertyChanged they raise reaches no handler.
        /// </summary>
        protected BaseWizardViewModel()
        {
            Modality = Modalities.NotDefined;
            Started = DateTime.UtcNow;
            CanClose = true;
            IsNextStepEnabled = true;
        }

        /// <summary>
        /// Set to the UTC construction time; derived classes can read it or overwrite it.
        /// </summary>
        protected DateTime Started { get; set; }
        public event EventHandler<WizardCustomActionArgs> ActionInvoked;

        /// <summary>
        /// Page Name of the current Step Page.
        /// </summary>
        public string PartName { get; set; }

        /// <summary>
        /// Target Wizard Part of the current Step Page.
        /// </summary>
        public WizardParts Part { get; set; }

        public virtual void CustomActionResponse(WizardCustomActionArgs args)
        {
            // This will be used by the current WizardStepPage.
        }

        //This is the event for notifying both WizardStepPage and WizardController that some
        //code action has happened, and might need them to do some updating in UI.
        public virtual void CustomActionNotify(WizardCustomActionArgs args)
        {
            // The null-conditional call makes notifying with no subscribers a no-op; the sender is
            // always this view model.
            ActionInvoked?.Invoke(this, args);
        }

        #region IWizardViewModel Interface

        /// <summary>
        /// The object-level error is always null, so only per-property messages from the indexer
        /// can report a problem.
        /// </summary>
        public string Error => null;

        /// <summary>
        /// Each property lookup goes to OnValidateProperty, which subclasses override to return a
        /// message; the base returns an empty string for every name.
        /// </summary>
        public string this[string propertyName] => OnValidateProperty(propertyName);

        public virtual string OnValidateProperty(string propertyName)
        {
            return string.Empty;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion IWizardViewModel Interface

        #region Property Changed Handlers

        protected void OnPropertyChanged(string propName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propName));
        }

        #endregion Property Changed Handlers

        #region Fields

        private bool _isNextStepEnabled;
        private bool _isPreviousStepEnabled;

        #endregion Fields

        #region Properties

        public Modalities Modality { get; set; }

        private bool _canClose = true;

        /// <summary>
        /// Change this status if current step can't leave.
        /// </summary>
        public virtual bool CanClose
        {
            get { return _canClose; }
            set
            {
                // Only a real change stores the value and raises PropertyChanged, so assigning the
                // same value is silent; the same guard is used by every notifying setter in this
                // class.
                if (_canClose != value)
                {
                    _canClose = value;
                    OnPropertyChanged("CanClose");
                }
            }
        }

        public bool IsNextStepEnabled
        {
            get { return _isNextStepEnabled; }
            set
            {
                if (_isNextStepEnabled != value)
                {
                    _isNextStepEnabled = value;
                    OnPropertyChanged("IsNextStepEnabled");
                }
            }
        }

        public bool IsPreviousStepEnabled
        {
            get { return _isPreviousStepEnabled; }
            set
            {
                if (_isPreviousStepEnabled != value)
                {
                    _isPreviousStepEnabled = value;
                    OnPropertyChanged("IsPreviousStepEnabled");
                }
            }
        }

        private WizardController _wzController;

        public WizardController WzController
        {
            get { return _wzController; }
            set
            {
                if (_wzController != value)
                {
                    _wzController = value;
                    OnPropertyChanged("WzController");
                }
            }
        }

        public void OnWizardClose(bool? dialogPreviewResult)
        {
            // Only an explicit true counts as confirmation: true calls OnWizardClosedWithConfirm,
            // while false and null (a dialog closed with no result) both call
            // OnWizardClosedWithCancel.
            if (dialogPreviewResult != null && dialogPreviewResult.Value)
                OnWizardClosedWithConfirm();
            else
                OnWizardClosedWithCancel();
        }

        public virtual void OnWizardClosedWithConfirm()
        {
        }

        public virtual void OnWizardClosedWithCancel()
        {
        }

        private BaseKey _title;

        public BaseKey Title
        {
            get { return _title; }
            set
            {
                if (_title != value)
                {
                    _title = value;
                    OnPropertyChanged("Title");
                }
            }
        }

        private BaseKey _subTitle;

        public BaseKey SubTitle
        {
            get { return _subTitle; }
            set
            {
                if (_subTitle != value)
                {
                    _subTitle = value;
                    OnPropertyChanged("SubTitle");
                }
            }
        }
        #endregion Properties

        #region IDisposable Implementation
        public void Dispose()
        {
            // Listeners are dropped first, so nothing raised while the subclass cleans up in
            // OnDispose reaches former subscribers.
            ActionInvoked = null;
            PropertyChanged = null;

            OnDispose();

            // The controller is released only after OnDispose, so overrides can still use
            // WzController there; the field is cleared directly and raises no PropertyChanged.
            _wzController = null;
        }

        protected virtual void OnDispose()
        {
        }
        #endregion
    }
}
