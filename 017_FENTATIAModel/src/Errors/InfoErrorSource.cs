/*
 * Base for the source of an error, identified by an element uid.
 */
namespace FENTATIA.Model.Errors
{
	public abstract class InfoErrorSource
	{
		public int ElementUid { get; set; }
	}
}
