/*
 * Request token holding one sensor row for a configuration index. The nine data properties have
 * private setters and are fixed by the constructor. ConfigurationIndex alone is publicly settable,
 * so it can be pointed at another configuration after the token is built.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class SetSensorTokenRequest : TokenRequest
    {
        public int IdSensor { get; private set; }
        public int IdSxWeb { get; private set; }
        public int IdNetwork { get; private set; }
        public string Name { get; private set; }
        /// <summary>
        /// Line, lane and position are three adjacent int parameters in this order. If they are
        /// passed swapped, the code compiles and stores them without complaint.
        /// </summary>
        public int LineNumber { get; private set; }
        public int LaneNumber { get; private set; }
        public int PositionNumber { get; private set; }
        public string SinAddress { get; private set; }
        public string PartNumber { get; private set; }

        public int ConfigurationIndex { get; set; }

        public SetSensorTokenRequest(int idSensor, int idSxWeb, int idNetwork, string name, int lineNumber, int laneNumber, int positionNumber, string sinAddress, string partNumber, int configurationIndex)
        {
            IdSensor = idSensor;
            IdSxWeb = idSxWeb;
            IdNetwork = idNetwork;
            Name = name;
            LineNumber = lineNumber;
            LaneNumber = laneNumber;
            PositionNumber = positionNumber;
            SinAddress = sinAddress;
            PartNumber = partNumber;
            ConfigurationIndex = configurationIndex;
        }

    }
}
