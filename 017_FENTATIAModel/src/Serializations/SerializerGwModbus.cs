/*
 * Serializes the Modbus gateway singleton: Init has the gateway build its JSON, taking nothing
 * from the project passed in, and GetDocument copies that JSON into a fresh StringBuilder.
 */
using System.Text;
using FENTATIA.Model.GatewayModbus;

namespace FENTATIA.Model.Serializations
{
    public class SerializerGwModbus : Serializer
    {
        private static IGatewayModbus GatewayModbus => FENTATIA.Model.GatewayModbus.GatewayModbus.Instance;

        public override void Init(FENTATIA.Model.Project.Project inst)
        {
            GatewayModbus.CreateFileJson();
        }

        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            var document = new StringBuilder();
            document.Append(GatewayModbus.GetFileJson());
            return document;
        }
    }
}
