/*
 * Subscribes a window's car-park display to live signals and routes incoming values to it.
 * SetViewModels builds an id set for each subscriber. Each set holds the subscriber's sensor ids
 * plus the UIds of the signals those sensors provide. It then merges both sets into one add
 * command and listens for communication changes. Each live-signal notification received in the
 * Connected state is split into single values, and each value goes only to the subscriber whose
 * set holds its Uid. ReleaseViewModel undoes this: it removes the server category, detaches the
 * handler and clears both subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.IO;
using FENTATIA.IO.LiveSignals;
using FENTATIA.IO.RemoteCommands;
using FENTATIA.IO.RemoteCommands.Notifications;
using FENTATIA.Model.Common;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.UI.Controls;

namespace FENTATIA.UI.Windows.CarParkDiagnosticManager
{
    public class CarParkDiagnosticManagerViewModel : BaseViewModel
    {

        /// <summary>
        /// Ids routed to CarParkV1. It stays empty until SetViewModels is given a non-null V1.
        /// </summary>
        HashSet<int> _setV1;
        /// <summary>
        /// Ids routed to CarParkV8, built the same way as _setV1.
        /// </summary>
        HashSet<int> _setV8;
        /// <summary>
        /// Default class<see cref="CarParkDiagnosticManagerViewModel" /> constructor.
        /// </summary>
        public CarParkDiagnosticManagerViewModel()
        {
            _setV1 = new HashSet<int>();
            _setV8 = new HashSet<int>();
        }
        ILiveSubscriber carParkV8;
        /// <summary>
        /// Only this class can replace it through the private setter. Both setters skip the change
        /// notification when the value is unchanged.
        /// </summary>
        public ILiveSubscriber CarParkV8
        {
            get
            {
                return carParkV8;
            }
            private set
            {
                if (Equals(carParkV8, value)) return;
                carParkV8 = value;
                OnPropertyChanged();
            }
        }

        ILiveSubscriber carParkV1;
        public ILiveSubscriber CarParkV1
        {
            get
            {
                return carParkV1;
            }
            set
            {
                if (Equals(carParkV1, value)) return;
                carParkV1 = value;
                OnPropertyChanged();
            }
        }

        public void SetViewModels(ILiveSubscriber carParkV8, ILiveSubscriber carParkV1)
        {
            CarParkV1 = carParkV1;
            CarParkV8 = carParkV8;

            if (CarParkV1 != null)
            {
                // For example, sensor 5 providing signals with UIds 10 and 11 gives {5, 10, 11}.
                _setV1 = GetModulesAndSignalsId(CarParkV1.GetIdsToSubscribe());
            }


            if (CarParkV8 != null)
            {
                _setV8 = GetModulesAndSignalsId(CarParkV8.GetIdsToSubscribe());
            }


            // Merging lets a single add command cover both subscribers. An id found in both sets
            // is sent only once.
            HashSet<int> set = new HashSet<int>();

            set.UnionWith(_setV1);
            set.UnionWith(_setV8);

            // The handler is attached before the add command is sent, so notifications answering
            // it can reach it.
            CurrInstallation.CommunicationManager.CommunicationChanged += OnCommunicationChanged;

            CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_LiveFunctionsAdd(set.ToList()));
        }

        private HashSet<int> GetModulesAndSignalsId(IEnumerable<int> carParkSensorsId)
        {
            HashSet<int> set = new HashSet<int>();
            foreach (var sensorId in carParkSensorsId)
            {
                set.Add(sensorId);
                // An id that does not resolve to an ISignalProvider is still kept. Only providers
                // add UIds, taken from every direction whose list is non-empty.
                if (CurrInstallation[sensorId] is ISignalProvider m1)
                {
                    foreach (SignalDirections dirs in m1.ProvidedSignals.Keys)
                    {
                        if (m1.ProvidedSignals[dirs].Any())
                        {
                            set.UnionWith(m1.ProvidedSignals[dirs].ToList().Select(s => s.UId));
                        }
                    }
                }
            }
            return set;
        }

        /// <summary>
        /// Removes the whole live-signals server category rather than the ids added in
        /// SetViewModels.
        /// </summary>
        public void ReleaseViewModel()
        {
            CurrInstallation.CommunicationManager.SendCommand(CommunicationManagerFactory.GetCommand_LiveFunctionsRemoveAll(FENTATIA.IO.RemoteCommands.BaseCommand.LiveServerCategories.LiveSignalsServer));
            // Detaching here stops notifications from reaching the subscribers, which are cleared
            // next.
            CurrInstallation.CommunicationManager.CommunicationChanged -= OnCommunicationChanged;
            CarParkV1 = null;
            CarParkV8 = null;
        }

        public Installation CurrInstallation => Installation.GetInstance();

        private void OnCommunicationChanged(object sender, CommunicationManagerEventArgs e)
        {
            switch (e.State)
            {
                case CommunicationManagerEventArgs.States.Connected:
                    // Other states and other command types fall through and are ignored.
                    if (e.Command is Notify_FunctionLiveSignals notification)
                    {
                        foreach (LiveSignalData lvData in notification.LiveSignalsList)
                        {
                            UpdateElementStatus(lvData);
                        }
                    }
                    break;
            }
        }

        private void UpdateElementStatus(LiveSignalData lvData)
        {
            if (CarParkV1 != null)
            {
                // A Uid present in both sets is delivered to both subscribers.
                if (_setV1.Contains(lvData.Uid.Value))
                {
                    CarParkV1.UpdateElementStatus(lvData);
                }
            }

            if (CarParkV8 != null)
            {
                if (_setV8.Contains(lvData.Uid.Value))
                {
                    CarParkV8.UpdateElementStatus(lvData);
                }
            }
        }
    }
}
