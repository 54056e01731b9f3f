/*
 * Request token holding one display row under a configuration index. Every property has a private
 * setter, so values are fixed once the constructor has run. The constructor copies each of its
 * twelve arguments into the property of the same name, with one exception: sensorType goes into
 * Type.
 */
using System;

namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class SetDisplayTokenRequest : TokenRequest
    {
        public int IdDisplay { get; private set; }
        public int IdSxWeb { get; private set; }
        public int IdNetwork { get; private set; }
        public string Name { get; private set; }
        public string SinAddress { get; private set; }
        public string LeftIcon { get; private set; }
        public string RightIcon { get; private set; }
        public int DisplayType { get; private set; }
        public string BrightNess { get; private set; }
        public string PartNumber { get; private set; }
        public string IdTotem { get; private set; }
        public int Type { get; private set; }
        public string Cp2Maxnum { get; private set; }
        public int Idgroup { get; private set; }
        /// <summary>
        /// Private setter here, whereas SetBayTokenRequest and SetSensorTokenRequest leave
        /// ConfigurationIndex publicly settable.
        /// </summary>
        public int ConfigurationIndex { get; private set; }


        /// <param name="sensorType">this is not the Sensors.Type but this is the concrete type of the sensor</param>
        public SetDisplayTokenRequest(int idDisplay, int idSxWeb, int idNetwork, string name, string sinAddress, int displayType, string partNumber, string idTotem, int sensorType, string cp2Maxnum, int idgroup, int configurationIndex)
        {
            this.IdDisplay = idDisplay;
            this.IdSxWeb = idSxWeb;
            this.IdNetwork = idNetwork;
            this.Name = name;
            this.SinAddress = sinAddress;
            this.DisplayType = displayType;
            this.PartNumber = partNumber;
            this.IdTotem = idTotem;
            // The property is Type, so code reading the token must use Type to get the value
            // passed as sensorType.
            Type = sensorType;
            this.Cp2Maxnum = cp2Maxnum;
            this.Idgroup = idgroup;
            this.ConfigurationIndex = configurationIndex;
        }




    }
}
