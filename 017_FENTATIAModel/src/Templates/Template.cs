/*
 * Abstract template base; each subclass builds an element from instance parameters in
 * GetElementInstance.
 */
namespace FENTATIA.Model.Templates
{
	using FENTATIA.Model.Interfaces;

	public abstract class Template : ITemplate
	{
		protected Template()
		{
		}

		public abstract IElement GetElementInstance(IInstanceParameter instPar);
	}
}
