/*
 * Function template whose GetElementInstance yields null whatever parameters it receives.
 */
namespace FENTATIA.Model.Templates.TFunctions
{
	using FENTATIA.Model.Interfaces;

	public class TTemperature : TemplateFunction
	{
		public override IElement GetElementInstance(IInstanceParameter instPar)
		{
			return null;
		}
	}
}
