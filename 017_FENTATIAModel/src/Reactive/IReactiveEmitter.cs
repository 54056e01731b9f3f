namespace FENTATIA.Model.Reactive
{
	/// <summary>
	/// Emitter for view model to reactive views.
	/// </summary>
	public interface IReactiveEmitter
	{
		/// <summary>
		/// Emits event from view model to reactive view.
		/// </summary>
		/// <param name="evtToSendToReactiveViewOnly">
		/// Event to send only to reactive view.
		/// </param>
		void Emit(IReactiveEventModel evtToSendToReactiveViewOnly);
	}
}
