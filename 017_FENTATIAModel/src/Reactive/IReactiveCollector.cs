namespace FENTATIA.Model.Reactive
{
	/// <summary>
	/// Receives messages to send to one or more reactive observer.
	/// </summary>
	public interface IReactiveCollector
	{
		/// <summary>
		/// Pause process message
		/// </summary>
		void Pause();

		/// <summary>
		/// Resume process message
		/// </summary>
		void Resume();

		/// <summary>
		/// Start process messages
		/// </summary>
		void Start();

		/// <summary>
		/// Stop process messages
		/// </summary>
		void Stop();

		/// <summary>
		/// Get subscription id for observer.
		/// </summary>
		/// <param name="obs"></param>
		/// <returns></returns>
		int Subscribe(IReactiveObserver obs);

		/// <summary>
		/// Unsubscribe from processing from this collector.
		/// </summary>
		/// <param name="observerId"></param>
		void UnSubscribe(int observerId);

		/// <summary>
		/// True if observer is processing some messages.
		/// </summary>
		bool IsObserverProcessingMessages { get; }
	}
}
