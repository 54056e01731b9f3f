/*
 * Holds the Modbus TCP/IP polling settings of a submaster as three change-notifying properties on
 * top of SubMasterBusInfo. It is marked Serializable so instances can be serialized with the rest
 * of the model.
 */
using System;

namespace FENTATIA.Model.Core.Modules
{
    /// <summary>
    /// The settings of the Modbus TCP/IP bus a submaster polls: the answer timeout, the number of
    /// retries and the polling period.
    /// </summary>
    [Serializable]
    public class SubMasterModbusTcpIpMasterBusInfo : SubMasterBusInfo
    {
        private double _timeoutTime;
        private int _nRetry;
        private double _scheduleTime;

        public double TimeoutTime
        {
            get { return _timeoutTime; }
            set
            {
                // Setting the current value raises no change event. The doubles are compared
                // exactly, so a value that differs only by rounding counts as a change.
                if (_timeoutTime == value)
                    return;
                _timeoutTime = value;
                OnPropertyChanged(nameof(TimeoutTime));
            }
        }

        public int NRetry
        {
            get { return _nRetry; }
            set
            {
                if (_nRetry == value)
                    return;
                _nRetry = value;
                OnPropertyChanged(nameof(NRetry));
            }
        }

        public double ScheduleTime
        {
            get { return _scheduleTime; }
            set
            {
                if (_scheduleTime == value)
                    return;
                _scheduleTime = value;
                OnPropertyChanged(nameof(ScheduleTime));
            }
        }
    }
}
