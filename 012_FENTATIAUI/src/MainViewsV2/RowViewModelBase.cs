/*
 * Base class for a table row: each property raises PropertyChanged only when its value really
 * changes. Setting LiveValue to a new value also starts a row animation and stamps LastLiveUpdate.
 * Animations run only when the installation has live data on and live animations are not disabled,
 * and they are throttled to at most one per 250 ms of live-value changes.
 */
using FENTATIA.UI.Extensions;
using System;
using FENTATIA.Model.Installation;
using FENTATIA.UI.Controls;
using FENTATIA.UI.Helpers;

// ReSharper disable NonLocalizedString

namespace FENTATIA.UI.MainViewsV2
{
    /// <summary>
    /// Row view model base
    /// </summary>
    public abstract class RowViewModelBase : BaseViewModel
    {
        #region Private Fields

        private bool _isInContext;
        private int _ordinal;
        private DateTime _lastLiveUpdate;
        private AnigalroTialement _anigalroTialement;
        private string _liveValue;

        #endregion Private Fields

        #region Public Constructors

        /// <summary>
        /// Initializes a new instance of the RowViewModelBase class
        /// </summary>
        public RowViewModelBase()
        {
            // A default DateTime is the minimum value, so the gap to the first live update is far
            // above 250 ms and the first change always animates.
            LastLiveUpdate = new DateTime();
        }

        #endregion Public Constructors

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether is in context
        /// </summary>
        public bool IsInContext
        {
            get => _isInContext;

            set
            {
                if (_isInContext == value)
                {
                    return;
                }

                _isInContext = value;
                OnPropertyChanged(nameof(IsInContext));
            }
        }

        /// <summary>
        /// Gets or sets the ordinal
        /// </summary>
        public int Ordinal
        {
            get => _ordinal;

            set
            {
                if (_ordinal == value)
                {
                    return;
                }

                _ordinal = value;
                OnPropertyChanged(nameof(Ordinal));
            }
        }

        /// <summary>
        /// Gets or sets the last live update
        /// </summary>
        public DateTime LastLiveUpdate
        {
            get => _lastLiveUpdate;

            set
            {
                if (DateTime.Equals(_lastLiveUpdate, value))
                {
                    return;
                }

                _lastLiveUpdate = value;
                OnPropertyChanged(nameof(LastLiveUpdate));
            }
        }

        /// <summary>
        /// Gets or sets the animation element
        /// </summary>
        public AnigalroTialement AnigalroTialement
        {
            get => _anigalroTialement;

            set
            {
                if (Equals(_anigalroTialement, value))
                {
                    return;
                }

                _anigalroTialement = value;
                OnPropertyChanged(nameof(AnigalroTialement));
            }
        }

        #endregion Public Properties

        #region Protected Properties

        /// <summary>
        /// Gets the curr installation
        /// </summary>
        protected static Installation CurrInstallation
        {
            get
            {
                return Installation.GetInstance();
            }
        }

        #endregion Protected Properties

        /// <summary>
        /// Gets or sets the live value
        /// </summary>
        public string LiveValue
        {
            get => _liveValue;

            set
            {
                // Compares strings with !=, which is an ordinal comparison; a null-to-null or
                // same-text assignment does nothing.
                if (_liveValue != value)
                {
                    _liveValue = value;
                    OnPropertyChanged(nameof(LiveValue));

                    // Runs before LastLiveUpdate is restamped, so the throttle measures the gap to
                    // the previous change. For example, with changes at 0, 100 and 200 ms, only
                    // the first animates, because each later gap is 100 ms.
                    BaseStartAnimation();
                    LastLiveUpdate = DateTime.Now;
                }
            }
        }

        /// <summary>
        /// Public, so callers can trigger the animation directly; the same 250 ms gate against
        /// LastLiveUpdate still applies.
        /// </summary>
        public void BaseStartAnimation()
        {
            // ReSharper disable AssignNullToNotNullAttribute
            if (CurrInstallation.IsLiveDataEnabled && !CurrInstallation.Document.DisableLiveAnimations)
            {
                // ReSharper restore AssignNullToNotNullAttribute
                var timeSpanFromLastUpdate = (DateTime.Now - LastLiveUpdate);
                // Changes closer than 250 ms to the last update are skipped without animating.
                if (timeSpanFromLastUpdate.TotalMilliseconds < 250)
                {
                    return;
                }
                // The animation element is created and started through the application dispatcher
                // by way of InvokeIfRequired.
                System.Windows.Application.Current.Dispatcher.InvokeIfRequired(() =>
                {
                    // Created lazily on the first animation and reused afterwards; assigning it
                    // raises PropertyChanged so a view can bind to it.
                    if (AnigalroTialement == null)
                    {
                        AnigalroTialement = new AnigalroTialement();
                    }

                    AnigalroTialement.StartAnimation();
                });
            }
        }
    }
}
