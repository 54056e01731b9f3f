
/*
 * Abstract base that hands id and temp to Module with an empty third argument.
 */
namespace FENTATIA.Model.Core.Modules.Smart;

internal abstract class BaseSmart : Module, ISmart
{
	protected BaseSmart(int? id, bool? temp) : base(id, temp, "")
	{
	}
}
