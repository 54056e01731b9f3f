/*
 * Request token holding one known error: an int id and seven text strings, one per language
 * property It, En, De, Es, Fr, ZhCn and ZhHk. It carries no configuration index. Every value is
 * fixed at construction, because all setters are private.
 */
namespace FENTATIA.Model.Management.CpyDataManager.Tokens.Request
{
    using global::FENTATIA.ObjectModel.Management.CpyDataManager;

    public class SetKnownErrorTokenRequest : TokenRequest
    {
        public int IdError { get; private set; }
        public string It { get; private set; }
        public string En { get; private set; }
        public string De { get; private set; }
        public string Es { get; private set; }
        public string Fr { get; private set; }
        public string ZhCn { get; private set; }
        public string ZhHk { get; private set; }

        public SetKnownErrorTokenRequest(int idError, string it, string en, string de, string es, string fr, string zhCn, string zhHk)
        {
            IdError = idError;
            It = it;
            En = en;
            De = de;
            Es = es;
            Fr = fr;
            ZhCn = zhCn;
            ZhHk = zhHk;
        }


    }
}
