/*
 * Base for diagnostic descriptors; each subclass judges a new raw value in Validate.
 */
namespace FENTATIA.Model.Diagnostics
{
	public abstract class DiagnosticInfo
	{
		internal abstract bool Validate(object newValue);
	}
}
