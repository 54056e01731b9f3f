/*
 * Concrete template whose GetElementInstance ignores its parameters and returns null.
 */
namespace FENTATIA.Model.Templates
{
	using FENTATIA.Model.Interfaces;

	public class TemplateFunction : Template
	{
		public override IElement GetElementInstance(IInstanceParameter instParam)
		{
			return null;
		}
	}
}
