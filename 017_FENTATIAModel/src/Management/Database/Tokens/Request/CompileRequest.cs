using FENTATIA.Model.Management.Database.Providers;

namespace FENTATIA.Model.Management.Database.Tokens.Request
{
    /// <summary>
    /// A token request to compile ie create and compile tabes Module and Function
    /// </summary>
    public class CompileRequest : TokenRequest
	{
		/// <summary>
		/// Get ItemDbProvider
		/// </summary>
		public IAggregatorItemDbProvider AggregatorItemDbProvider { get; }

		/// <summary>
		/// Get and set UiOption
		/// </summary>
		public UserInterfaceOption UIOption
		{
			get
			{
				// Returns null when Option holds some other TokenOption type, so callers must
				// check for null before reading Dmd.
				return Option as UserInterfaceOption;
			}
			set
			{
				Option = value;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public CompileRequest(IAggregatorItemDbProvider aggregatorItemDbProvider)
		{
			// The provider is only stored here; a null provider is accepted.
			AggregatorItemDbProvider = aggregatorItemDbProvider;
		}
	}
}
