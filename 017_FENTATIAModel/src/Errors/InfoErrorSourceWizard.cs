/*
 * Error source that adds the name of a wizard step.
 */
namespace FENTATIA.Model.Errors
{
	public class InfoErrorSourceWizard : InfoErrorSource
	{
		public string StepName { get; set; }
	}
}
