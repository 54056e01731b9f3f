using FENTATIA.Events;

namespace FENTATIA.Model.Reactive
{
	/// <summary>
	/// Describe event send to reactive observer.
	/// </summary>
	public interface IReactiveEventModel : IEventModel
	{
		/// <summary>
		/// Observer name to which event is addressed.
		/// </summary>
		string TargetObserverName { get; }

		/// <summary>
		/// Name of view model to which event is addressed.
		/// </summary>
		string SenderViewModelName { get; }
	}
}
