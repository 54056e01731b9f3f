using System.Collections.Generic;
using FENTATIA.Events;
using FENTATIA.Model.Parameters.v2.Events;


namespace FENTATIA.Model.Reactive
{
	/// <summary>
	/// Observer.
	/// </summary>
	public interface IReactiveObserver
	{
		/// <summary>
		/// Observer's name.
		/// </summary>
		string ObserverName { get; }

		/// <summary>
		/// Process live data event.
		/// </summary>
		/// <param name="liveDataBaseEvent"></param>
		void NotifyLiveData(LiveDataOptionBaseEvent liveDataBaseEvent);

		/// <summary>
		/// Process other events.
		/// </summary>
		/// <param name="eventModel"></param>
		void NotifyOther(IEventModel eventModel);

		/// <summary>
		/// Returns all event names that view is subscribed to.
		/// </summary>
		/// <returns></returns>
		IList<string> GetOtherMessageNamesToSubscribe();

		/// <summary>
		/// Sets emitter in view model.
		/// </summary>
		/// <param name="emitter"></param>
		void SetReactiveEmitter(IReactiveEmitter emitter);

		/// <summary>
		/// Return true id observer is notifying a request.
		/// </summary>
		bool IsProcessingEvent { get; }

	}
}
