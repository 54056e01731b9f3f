/*
 * Request token linking a group to a bay under a configuration index. All three ints have private
 * setters, so they cannot change after the constructor runs.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class SetGroupCompositionTokenRequest : TokenRequest
    {
        public int IdGroup { get; private set; }
        public int IdBay { get; private set; }
        public int ConfigurationIndex { get; private set; }

        public SetGroupCompositionTokenRequest(int idGroup, int idBay, int configurationIndex)
        {
            IdGroup = idGroup;
            IdBay = idBay;
            this.ConfigurationIndex = configurationIndex;
        }


    }
}
