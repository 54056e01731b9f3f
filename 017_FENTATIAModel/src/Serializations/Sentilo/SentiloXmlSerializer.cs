/*
 * Produces the serialized route trees document. Init sends a serialization token request to the
 * SentiloManager singleton and keeps the reply, and GetDocument returns its SerializedRouteTrees
 * text. The as cast yields null for any other reply type, and GetDocument needs Init to have run.
 */
using FENTATIA.Model.Management.Tokens;
using System.Text;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Serializations.Sentilo
{
    public class SentiloXmlSerializer : Serializer<SentiloTags>
    {
        private SerializationTokenResponse _tokenRes;

        public override void Init(FENTATIA.Model.Installation.Installation inst)
        {
            var mgr = SentiloManager.Instance;
            var res = mgr.ProcessToken(TokenFactory.SerializationTokenRequest());
            _tokenRes = res as SerializationTokenResponse;
        }

        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            var rValue = new StringBuilder();
            rValue.Append(_tokenRes.SerializedRouteTrees);
            return rValue;
        }
    }
}
