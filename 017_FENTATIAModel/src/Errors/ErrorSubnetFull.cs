/*
 * Subnet-full error whose description fills the localized message with Network passed through
 * LocalizeNetwork; set Network before reading Description.
 */
namespace FENTATIA.Model.Errors
{
	using FENTATIA.Model.Extensions;
	using static Localization.Keys.Configuration.UserMessages;

	public class ErrorSubnetFull : Error
	{
		public ErrorSubnetFull() : base(Errors.SubnetFull)
		{
		}

		public string Network { get; set; }

		protected override string GetDescription()
		{
			return string.Format(ErrorDescription.Localize(null), Network.LocalizeNetwork());
		}
	}
}
