namespace FENTATIA.Model.Management.Database.Tokens.Request
{
    /// <summary>
    /// Set option for the user
    /// </summary>
    public class UserInterfaceOption : TokenOption
	{
		/// <summary>
		/// Set and get user Dmd
		/// </summary>
		public int Dmd { get; set; }
	}
}
