using System;

namespace FENTATIA.Model.Management.Database.SerializationInstallationItem
{
    /// <summary>
    /// Serializable history property
    /// </summary>
    [Serializable]
    public class SerializableInstallationHistoryProperty
    {
        /// <summary>
        /// Data Memory Duration
        /// </summary>
        public int Dmd;

        /// <summary>
        /// Optional - UId of the ItemDb that setup DMD
        /// </summary>
        public int? UIdDmd;

        /// <summary>
        /// Optional - UId of the ItemDb that setup Max
        /// </summary>
        public int? UIdMax;

        /// <summary>
        /// Optional - UId of the ItemDb that setup Min
        /// </summary>
        public int? UIdMin;

        /// <summary>
        /// Optional - UId of the ItemDb that setup NumOfSample
        /// </summary>
        public int? UIdNumOfSamples;

        /// <summary>
        /// Define if Min and Max are enabled or not
        /// </summary>
        public bool EnableMinMax;

        /// <summary>
        /// Define if numberOfSamples is enable or not
        /// </summary>
        public bool EnableNumOfSamples;

    }

    /// <summary>
    /// Serializable ItemDb
    /// </summary>
    [Serializable]
    public class SerializableInstallationItemDb
    {
        /// <summary>
        /// Uid of the Signal or Event
        /// </summary>
        public int UId;

        /// <summary>
        /// Name of the Signal or Event
        /// </summary>
        public String Name;

        /// <summary>
        /// Define if the Signal is used in any event or not
        /// </summary>
        public bool? IsInEvent = null;

        /// <summary>
        /// Define if the signal is use in any history or not
        /// </summary>
        public bool? IsInHistory = null;

        /// <summary>
        /// Define if the resource is publish or not
        /// </summary>
        public bool IsPublished = false;

        /// <summary>
        /// Define if the signal is use in realtime or not
        /// </summary>
        public bool IsInRealtime;

        /// <summary>
        /// Store HistoryProperty
        /// </summary>
        public SerializableInstallationHistoryProperty SerializableHistoryProperty;
    }
}
