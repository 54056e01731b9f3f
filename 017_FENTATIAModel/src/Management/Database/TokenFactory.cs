using FENTATIA.Model.Management.Tokens;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Management.Database.Providers;
using FENTATIA.Model.Management.Database.Tokens.Request;
using System.Collections.Generic;
using System.Text;
using FENTATIA.Model.Management.Database.ExternalItems;

namespace FENTATIA.Model.Management.Database
{
	/// <summary>
	/// A factory to produce TokenRequest aka Command Pattern en Plus
	/// </summary>
	public static class TokenFactory
	{
		/// <summary>
		/// Get current Installation
		/// </summary>
		private static Installation.Installation CurrInstallation
		{
			get
			{
				// This is read on every access rather than cached, so each factory call sees
				// whatever installation instance is current.
				return Installation.Installation.GetInstance();
			}
		}

		/// <summary>
		/// Returns a token request to get used ItemDb Uid
		/// </summary>
		/// <returns>A get used ItemDb Uid token request</returns>
		public static TokenRequest TokenGetUsedItemDbUidTokenRequest()
		{
			return new GetUsedItemDbUidTokenRequest();
		}

		/// <summary>
		/// Returns a token request for GetInternalUsedUidTokenRequest
		/// </summary>
		/// <returns>A GetInternalUsedUidTokenRequest</returns>
		public static TokenRequest TokenGetInternalUsedUidTokenRequest()
		{
			return new GetInternalUsedUidTokenRequest();
		}

		/// <summary>
		/// Returns a standard UiOption with the DmdValue taht we have got from the config file
		/// </summary>
		/// <returns></returns>
		private static UserInterfaceOption GetUpdateUserOptions()
		{
			// Convert.ToInt32 rounds a fractional logging interval to the nearest integer, with
			// halves going to the even value, and throws if the value cannot be converted or
			// overflows an int.
			return new UserInterfaceOption { Dmd = System.Convert.ToInt32(CurrInstallation.Document.DatabaseLoggingInterval) };
		}

		/// <summary>
		/// Returns a token request to compile
		/// </summary>
		/// <returns>Compile token request</returns>
		public static TokenRequest Compile(IAggregatorItemDbProvider aggregatorItemDbProvider)
		{
			// Each compile request takes the Dmd from the installation document at the moment it
			// is built, so a later change to the logging interval affects only requests created
			// afterwards.
			return new CompileRequest(aggregatorItemDbProvider) { UIOption = GetUpdateUserOptions() };
		}

		/// <summary>
		/// Returns a token request to get aggregator item db
		/// </summary>
		/// <returns>Get aggregator item db request</returns>
		public static TokenRequest GetAggregatorItemDbRequest()
		{
			return new GetAggregatorItemDbRequest();
		}

		/// <summary>
		/// Returns a token request to serialize the database
		/// </summary>
		/// <returns>A SerializationDatabaseRequest token</returns>
		public static TokenRequest SerializationTokenRequest()
		{
			return new SerializationDatabaseRequest();
		}

		/// <summary>
		/// Returns a token request to serialize the installation database
		/// </summary>
		/// <returns>A SerializationDatabaseRequest token</returns>
		public static TokenRequest SerializationInstallationV2TokenRequest()
		{
			return new SerializationInstallationDatabaseV2Request();
		}

		/// <summary>
		/// Returns a token request to DeSerialize a Installation Database
		/// </summary>
		/// <param name="theDoc">Document to DeSerialize</param>
		/// <returns>A DeSerializationInstallationTokenRequest</returns>
		public static TokenRequest DeSerializationInstallationTokenRequest(StringBuilder theDoc)
		{
			// The document is passed through unchanged, so deserialization works on the same
			// StringBuilder the caller holds.
			return new DeSerializationInstallationTokenRequest(theDoc);
		}

		/// <summary>
		/// Returns a token request to DeSerialize a Installation Database
		/// </summary>
		/// <param name="theDoc">Document to DeSerialize</param>
		/// <returns>A DeSerializationInstallationTokenRequest</returns>
		public static TokenRequest DeSerializationInstallationV2TokenRequest(StringBuilder theDoc)
		{
			return new DeSerializationInstallationV2TokenRequest(theDoc);
		}

		/// <summary>
		/// Returns a token request to save db
		/// </summary>
		/// <param name="lstUserAggregatorItemDb">The full list of hierarchy we save</param>
		/// <returns>A save token request</returns>
		public static TokenRequest Save(IList<UserAggregatorItemDb> lstUserAggregatorItemDb)
		{
			// The list is stored as given, so items added to or removed from it before the request
			// is handled change what gets saved.
			return new SaveRequest(lstUserAggregatorItemDb);
		}

	}
}
