using System.Collections.Generic;
using FENTATIA.Model.Management.Database.ExternalItems;

namespace FENTATIA.Model.Management.Database.Tokens.Response
{
    /// <summary>
    /// A token response contains a list of user aggregator component config item 
    /// </summary>
    public class GetAggregatorItemDbResponse : TokenResponse
	{
		/// <summary>
		/// The list of parameter
		/// </summary>
		public List<UserAggregatorItemDb> LstAggregatorItemDb { get; }

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="request">The request, link to this response</param>
		/// <param name="lstAggregatorItemDb">The list of user aggregator item db</param>
		public GetAggregatorItemDbResponse(TokenRequest request, List<UserAggregatorItemDb> lstAggregatorItemDb) : base(request)
		{
            // The list is kept as given, so the caller and this response share the same items.
            LstAggregatorItemDb = lstAggregatorItemDb;
		}
	}
}
