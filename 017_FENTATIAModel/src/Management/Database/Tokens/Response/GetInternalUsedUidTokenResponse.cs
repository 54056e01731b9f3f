using System.Collections.Generic;

namespace FENTATIA.Model.Management.Database.Tokens.Response
{
    /// <summary>
    /// A token response contains a list of internal Uid
    /// </summary>
    public class GetInternalUsedUidTokenResponse : TokenResponse
	{
		/// <summary>
		/// The list of used Uid
		/// </summary>
		public IList<int> UsedIds { get; }

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="request">The request, link to this response</param>
		/// <param name="usedIds">The list of used Uid</param>
		public GetInternalUsedUidTokenResponse(TokenRequest request, IList<int> usedIds) : base(request)
		{
			// The list is kept by reference, so changes the producer makes later show up through
			// UsedIds.
			UsedIds = usedIds;
		}
	}
}
