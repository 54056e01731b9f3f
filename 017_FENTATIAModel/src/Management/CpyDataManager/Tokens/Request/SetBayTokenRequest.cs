/*
 * Request token holding one bay row: bay and sensor ids as ints, a name, and the indicator id as a
 * string. These four properties have private setters and are fixed at construction.
 * ConfigurationIndex has a public setter and can be changed later.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class SetBayTokenRequest : TokenRequest
    {
        public int IdBay { get; private set; }
        public int IdSensor { get; private set; }
        public string Name { get; private set; }
        public string IdIndicator { get; private set; }

        public int ConfigurationIndex { get; set; }

        public SetBayTokenRequest(int idBay, int idSensor, string name, string idIndicator, int configurationIndex)
        {
            IdBay = idBay;
            IdSensor = idSensor;
            Name = name;
            IdIndicator = idIndicator;
            this.ConfigurationIndex = configurationIndex;
        }


    }
}
