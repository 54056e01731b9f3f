using System.Collections.Generic;

namespace FENTATIA.Model.Management.Database.Tokens.Response
{
    /// <summary>
    /// A token response contains a list of Uid
    /// </summary>
    public class GetUsedItemDbUidTokenResponse : TokenResponse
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
		public GetUsedItemDbUidTokenResponse(TokenRequest request, IList<int> usedIds) : base(request)
		{
			// The list is stored as given; the response neither copies it nor checks it for null.
			UsedIds = usedIds;
		}
	}
}
