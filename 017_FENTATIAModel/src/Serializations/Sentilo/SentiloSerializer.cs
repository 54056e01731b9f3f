/*
 * Produces a CSV document. Init asks the SentiloManager singleton to create the map file and keeps
 * the response, and GetDocument returns that response's Csv text, so Init must run first.
 */
using System.Text;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Serializations.Sentilo
{    
    public class SentiloSerializer : Serializer<SentiloTags>
    {
        private CreateModbusCsvMapFileResponse _res;

        public override void Init(FENTATIA.Model.Installation.Installation inst)
        {
            _res = SentiloManager.Instance.CreateModbusCsvMapFile();
        }
        
        public override StringBuilder GetDocument(bool isInfoToolDocument = false)
        {
            var rValue = new StringBuilder();
            rValue.Append(_res.Csv);
            return rValue;
        }
    }
}
