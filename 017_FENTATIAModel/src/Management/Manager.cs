/*
 * Base for managers that answer token requests and publish feedback to subscribers. Subclasses
 * implement OnProcessToken and OnReset, and the public ProcessToken and Reset forward to them.
 * Shared services come through properties: the parameter and event-service singletons, and an
 * installation cached in a static field common to every subclass. Feedback goes out through
 * FeedbackReady, either on one thread-pool task per handler or synchronously on the caller's
 * thread.
 */
using System;
using System.Threading.Tasks;
using NLog;
using FENTATIA.Events;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Common.EventArgs;
using FENTATIA.Model.Parameters;

namespace FENTATIA.Model.Management
{



    public abstract class Manager : IResettable
    {
        #region Fields
        protected static Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by all Manager subclasses; filled lazily by CurInstallation or replaced through
        /// SetTestingInstance.
        /// </summary>
        private static IInstallation _installation;
        #endregion Fields

        #region Properties

        protected ParameterManager PManager
        {
            get { return ParameterManager.GetInstance(); }
        }

        /// <summary>
        /// Whatever is set here is returned by CurInstallation from then on; setting null makes the
        /// next read fetch the installation singleton again.
        /// </summary>
        internal static void SetTestingInstance(IInstallation newInstance)
        {
            _installation = newInstance;
        }

        protected static IInstallation CurInstallation
        {
            get
            {
                if (_installation == null)
                {
                    // Fetched on first use, then reused by every manager until SetTestingInstance
                    // replaces it.
                    _installation = Installation.Installation.GetInstance();
                }

                return _installation;
            }
        }

        protected IEventService EvtService
        {
            get { return FactoryEventService.GetEventService(); }
        }

        #endregion Properties

        #region Methods
        protected string GetElementName(int id)
        {
            // A null element from the indexer yields an empty string, so callers get text instead
            // of a null reference exception.
            IElement element = CurInstallation[id];

            if (element == null)
            {
                return string.Empty;
            }

            return element.Name;
        }

        protected abstract TokenResponse OnProcessToken(TokenRequest token);
        /// <summary>
        /// Template method: the public entry point forwards to the subclass's OnProcessToken and
        /// returns its response unchanged.
        /// </summary>
        public TokenResponse ProcessToken(TokenRequest token)
        {
            return OnProcessToken(token);
        }
        protected abstract void OnReset();
        public void Reset()
        {
            OnReset();
        }

        protected void OnNotifyFeedback(FeedbackEventArgs feedbackToNofiy, bool notifyAsync = true)
        {
            if (null != FeedbackReady)
            {
                if (notifyAsync)
                {
                    // Each handler runs on its own task, so a slow or throwing subscriber neither
                    // delays the caller nor stops the others; the caller does not wait for them.
                    foreach (EventHandler<FeedbackEventArgs> eh in FeedbackReady.GetInvocationList())
                    {
                        // The continuation observes the task and discards handler exceptions.
                        Task.Run(() => eh(this, feedbackToNofiy)).ContinueWith(OnEndFeedbackAsyncEvent);
                    }
                }
                else
                {
                    if (null != FeedbackReady)
                    {
                        // Handlers run in subscription order on the caller's thread, and an
                        // exception from one skips the rest and reaches the caller.
                        FeedbackReady(this, feedbackToNofiy);
                    }
                }
            }
        }

        /// <summary>
        /// This is a callback, which is called when a handler started asynchronously ends, to catch errors.
        /// </summary>
        private static void OnEndFeedbackAsyncEvent(Task handlerTask)
        {
            //Nothing to do since someone else has had a problem
            _ = handlerTask.Exception;
        }
        #endregion Methods

        #region Events

        // Occurs when a new feedback event is issued to clients.
        public event EventHandler<FeedbackEventArgs> FeedbackReady;

        #endregion Events
    }
}
