using System.Collections.Generic;
using FENTATIA.Model.Management.Database.ExternalItems;

namespace FENTATIA.Model.Management.Database.Tokens.Request
{
    /// <summary>
    /// A token request for save
    /// </summary>
    public class SaveRequest : TokenRequest
	{
		/// <summary>
		/// The list of aggregator
		/// </summary>
		public IList<UserAggregatorItemDb> LstUserAggregatorItemDb { get; }

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="lstUserAggregatorItemDb">The full list of hierarchy that we save</param>
		public SaveRequest(IList<UserAggregatorItemDb> lstUserAggregatorItemDb)
		{
			LstUserAggregatorItemDb = lstUserAggregatorItemDb;
		}
	}
}
