/*
 * Names the target file for a Tex export; the parameterless form uses an empty string rather than
 * null.
 */
using FENTATIA.Model.Management.Bacnet.Providers;
using FENTATIA.Model.Serializations;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Request
{
    public class ExportTexRequest : TokenRequest
    {
        public string FileName { get; internal set; }
        
        public ExportTexRequest(string fileName)
        {
            FileName = fileName;
        }

        public ExportTexRequest()
        {
            FileName = string.Empty;
        }
    }
}
