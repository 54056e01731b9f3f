using System.Collections.Generic;
using System.Text;

namespace FENTATIA.Model.Management.Tokens
{
    /// <summary>Asks a manager for its state written as a document (saved with the project).</summary>
    public class SerializationTokenRequest : TokenRequest
    {
    }

    /// <summary>Hands a manager the document it wrote, to restore its state from.</summary>
    public class DeSerializationTokenRequest : TokenRequest
    {
        public DeSerializationTokenRequest(StringBuilder theDoc)
        {
            TheDoc = theDoc;
        }

        public StringBuilder TheDoc { get; }
    }

    /// <summary>Drops what the user set by hand (addresses, trees), so it is computed again.</summary>
    public class UserResetTokenRequest : TokenRequest
    {
    }

    /// <summary>Asks a manager which installation element ids it holds.</summary>
    public class GetUsedInstallationIdTokenRequest : TokenRequest
    {
    }

    /// <summary>The document a manager wrote for a <see cref="SerializationTokenRequest"/>.</summary>
    public class SerializationTokenResponse : TokenResponse
    {
        public SerializationTokenResponse(TokenRequest request, string serialized)
            : base(request)
        {
            SerializedRouteTrees = serialized;
        }

        /// <summary>The document (the routing trees' for the Dupline managers).</summary>
        public string SerializedRouteTrees { get; }
    }

    public class DeSerializationTokenResponse : TokenResponse
    {
        public DeSerializationTokenResponse(TokenRequest request)
            : base(request)
        {
        }
    }

    public class GetUsedInstallationIdTokenResponse : TokenResponse
    {
        public GetUsedInstallationIdTokenResponse(TokenRequest request, IEnumerable<int> usedIds)
            : base(request)
        {
            UsedIds = new List<int>(usedIds);
        }

        public IList<int> UsedIds { get; }
    }
}
