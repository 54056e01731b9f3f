/*
 * Base for reported errors: holds a localization key plus element id and source name. Description
 * calls the subclass's GetDescription on every read.
 */
namespace FENTATIA.Model.Errors
{
	using Localization.Interfaces;

	public abstract class Error
	{
		public Error(ILocalizationKey errorDesc)
		{
			ErrorDescription = errorDesc;
		}

		protected ILocalizationKey ErrorDescription { get; private set; }

		public string Description
		{
			get
			{
				return GetDescription();
			}
		}

		public int ElementId { get; set; }

		public string SourceName { get; set; }

		protected abstract string GetDescription();
	}
}
