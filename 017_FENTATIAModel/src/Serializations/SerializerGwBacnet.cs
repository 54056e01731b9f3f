/*
 * Serializes the BACnet gateway singleton: Init has the gateway build its JSON, taking nothing
 * from the project passed in, and GetDocument copies that JSON into a fresh StringBuilder.
 */
using System.Text;
using FENTATIA.Model.GatewayBacnet;

namespace FENTATIA.Model.Serializations
{
    public class SerializerGwBacnet : Serializer
    {
        private static IGatewayBacnet GatewayBacnet => FENTATIA.Model.GatewayBacnet.GatewayBacnet.Instance;

        public override void Init(FENTATIA.Model.Project.Project inst)
        {
            GatewayBacnet.CreateFileJson();
        }

        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            var document = new StringBuilder();
            document.Append(GatewayBacnet.GetFileJson());
            return document;
        }
    }
}
