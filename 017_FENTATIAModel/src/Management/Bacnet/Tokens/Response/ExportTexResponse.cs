/*
 * Returns the export content as StringBuilders keyed by string, and shows the request through a
 * typed Request property.
 */
using System.Collections.Generic;
using System.Text;
using FENTATIA.Model.Management.Bacnet.Tokens.Request;

namespace FENTATIA.Model.Management.Bacnet.Tokens.Response
{
    public class ExportTexResponse : TokenResponse
    {
        /// <summary>
        /// Hides the base property; the as cast returns null when the base request is not an
        /// ExportTexRequest.
        /// </summary>
        public new ExportTexRequest Request { get { return base.Request as ExportTexRequest; } set { base.Request = value; } }
        public IDictionary<string, StringBuilder> TargetFilesContent { get; private set; }
        public ExportTexResponse(TokenRequest request, IDictionary<string, StringBuilder> content) :
            base(request)
        {
            TargetFilesContent = content;
        }
    }
}
