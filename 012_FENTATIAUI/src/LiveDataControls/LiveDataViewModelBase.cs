/*
 * Abstract base for live-data view models that act as reactive observers. Bind records the unique
 * id, lets the subclass load its model through GetModel, and then forces an initial refresh by
 * calling OnNotifyLiveData with null. Later live-data events arrive through NotifyLiveData. Among
 * other events, only InstallationChanged is routed, to OnInstallationChanged. UnBind does nothing,
 * so the bound id and model remain after it is called. All subclasses report the same ObserverName
 * because it comes from the shared static Name field.
 */
using System;
using System.Collections.Generic;
using FENTATIA.Events;
using FENTATIA.Model.Installation.Events;
using FENTATIA.Model.Parameters.v2.Events;
using FENTATIA.UI.Controls;
using FENTATIA.Model.Reactive;

namespace FENTATIA.UI.LiveDataControls
{
    public abstract class LiveDataViewModelBase : BaseViewModel, IReactiveObserver
    {
        #region Private

        private bool _isDone;
        private int _observerUniqueId;
        private bool _isActive;

        #endregion

        #region Constructor

        public LiveDataViewModelBase()
        {
            // A value of -1 means the view model has not been bound yet.
            ObserverUniqueId = -1;
        }

        /// <summary>
        /// This is a mutable static field, so changing it alters ObserverName for every instance of
        /// every subclass.
        /// </summary>
        public static String Name = "FENTATIA.UI.LiveDataControls.LiveDataViewModelBase";
        public bool IsDone
        {
            get { return _isDone; }
            set
            {
                // The equality check raises PropertyChanged only on real changes. The same pattern
                // is used in ObserverUniqueId and IsActive.
                if (_isDone == value)
                {
                    return;
                }
                _isDone = value;
                OnPropertyChanged("IsDone");
            }
        }

        protected FENTATIA.Model.Parameters.v2.OptionManager Parameters { get { return FENTATIA.Model.Parameters.v2.OptionManager.Instance; } }

        /// <summary>
        /// This always reports false.
        /// </summary>
        public bool IsProcessingEvent { get { return false; } }
        public int ObserverUniqueId
        {
            get { return _observerUniqueId; }
            private set
            {
                if (_observerUniqueId == value)
                {
                    return;
                }
                _observerUniqueId = value;
                OnPropertyChanged("ObserverUniqueId");
            }
        }
        protected bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive == value)
                {
                    return;
                }
                _isActive = value;
                OnPropertyChanged("IsActive");
            }
        }

        protected abstract void OnInstallationChanged(InstallationChanged installationChanged);

        /// <summary>
        /// Bind calls this with null for the initial refresh, so implementations must accept a null
        /// event.
        /// </summary>
        protected abstract void OnNotifyLiveData(LiveDataOptionBaseEvent liveDataEvent);

        protected abstract void GetModel(int id);

        /// <summary>
        /// GetModel must run before OnNotifyLiveData so the initial refresh has a model to read.
        /// </summary>
        public void Bind(int observerUniqueId)
        {
            ObserverUniqueId = observerUniqueId;
            GetModel(ObserverUniqueId);
            OnNotifyLiveData(null);
        }

        public void UnBind()
        {

        }

        public void NotifyLiveData(LiveDataOptionBaseEvent liveDataBaseEvent)
        {
            OnNotifyLiveData(liveDataBaseEvent);
        }

        /// <summary>
        /// Events of any other type are ignored.
        /// </summary>
        public void NotifyOther(IEventModel eventModel)
        {
            if (eventModel is InstallationChanged)
            {
                OnInstallationChanged(eventModel as InstallationChanged);
            }
        }

        /// <summary>
        /// A new empty list is returned on each call, so no extra message names are requested.
        /// </summary>
        public IList<string> GetOtherMessageNamesToSubscribe()
        {
            return new List<string>();
        }

        protected IReactiveEmitter _reactiveEmitter;

        /// <summary>
        /// Stores the emitter for subclasses to use. Passing null simply clears it.
        /// </summary>
        public void SetReactiveEmitter(IReactiveEmitter emitter)
        {
            _reactiveEmitter = emitter;
        }

        public string ObserverName { get { return Name; } }
        #endregion
    }
}
