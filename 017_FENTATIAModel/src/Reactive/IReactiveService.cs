namespace FENTATIA.Model.Reactive
{
	/// <summary>
	/// Registers reactive observers with the collector.
	/// </summary>
	public interface IReactiveService
	{
		/// <summary>
		/// Get subscription id for observer.
		/// </summary>
		int Subscribe(IReactiveObserver obs);

		/// <summary>
		/// Unsubscribe from processing from this collector.
		/// </summary>
		void UnSubscribe(int observerId);
	}
}
