/*
 * Empty abstract base for task parameter types; its protected constructor allows creation only
 * through subclasses.
 */
namespace FENTATIA.Model.Tasks
{
	public abstract class AbstractParameters
	{
		protected AbstractParameters()
		{
		}
	}
}
