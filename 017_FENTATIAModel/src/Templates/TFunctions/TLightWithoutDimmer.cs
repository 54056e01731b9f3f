/*
 * Function template that creates no element: GetElementInstance ignores its parameters and returns
 * null.
 */
namespace FENTATIA.Model.Templates.TFunctions
{
	using FENTATIA.Model.Interfaces;

	public class TLightWithoutDimmer : TemplateFunction
	{
		public override IElement GetElementInstance(IInstanceParameter instParam)
		{
			return null;
		}
	}
}
