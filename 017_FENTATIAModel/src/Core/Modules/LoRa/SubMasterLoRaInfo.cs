/*
 * Bus settings of a LoRa submaster: adds to SubMasterBusInfo a frequency that starts at 868.1 and
 * raises a change notification when it changes.
 */
using System;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Core.Modules.LoRa
{
    public class SubMasterLoRaInfo : SubMasterBusInfo
    {
        #region Private fields
        private double _frequency;
        #endregion

        #region Constructors
        public SubMasterLoRaInfo()
        {
            this._frequency = 868.1;
        }
        #endregion


        #region Properties
        public double Frequency
        {
            get { return this._frequency; }
            set
            {
                // Changes smaller than 0.1 are ignored. From 868.1, setting 868.15 keeps 868.1 and
                // notifies nothing, while 868.3 is stored and notified.
                if (Math.Abs(this._frequency - value) >= 0.1)
                {
                    this._frequency = value;
                    this.OnPropertyChanged("Frequency");
                }
            }
        }

        #endregion
    }
}
