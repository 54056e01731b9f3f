/*
 * Request token for one totem: an int id, an int layout, a name and a configuration index. All of
 * them have public setters, so they remain changeable after construction.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class SetTotemTokenRequest : TokenRequest
    {
        public int IdTotem { get; set; }

        public int Layout { get; set; }

        public string Name { get; set; }

        public int ConfigurationIndex { get; set; }

        public SetTotemTokenRequest(int idTotem, int layout, string name, int configurationIndex)
        {
            IdTotem = idTotem;
            Layout = layout;
            Name = name;
            ConfigurationIndex = configurationIndex;

        }


    }
}
