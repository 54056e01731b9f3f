/*
 * Request token for one zone counter under a configuration index, with every property publicly
 * settable.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class SetZoneCounterTokenRequest : TokenRequest
    {

        public int IdZoneCounter { get; set; }

        public string Name { get; set; }

        public string PartNumber { get; set; }

        public int IdSxWeb { get; set; }

        public int TotalSpaces { get; set; }

        public int ConfigurationIndex { get; set; }

        public SetZoneCounterTokenRequest(int idZoneCounter, string name, string partNumber, int idSxWeb, int totalSpaces, int configurationIndex)
        {
            this.IdZoneCounter = idZoneCounter;
            // Assigned before Name although the constructor takes name first. Each assignment
            // targets its property by name, so the order of these lines has no effect.
            this.PartNumber = partNumber;
            this.Name = name;
            this.IdSxWeb = idSxWeb;
            this.TotalSpaces = totalSpaces;
            this.ConfigurationIndex = configurationIndex;
        }

    }
}
