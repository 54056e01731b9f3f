/*
 * Function template whose GetElementInstance returns null for any parameters, so it creates no
 * element.
 */
namespace FENTATIA.Model.Templates.TFunctions
{
	using FENTATIA.Model.Interfaces;

	public class TIntruderAlarm : TemplateFunction
	{
		public override IElement GetElementInstance(IInstanceParameter instPar)
		{
			return null;
		}
	}
}
