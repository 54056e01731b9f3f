namespace Ixritor.Dispatcher.Library.MessageHelpers
{
	/// <summary>
	/// Needed in order to share a common name for the sender and avoid having the same message id generator for multiple different apps.
	/// </summary>
	public interface IMessageSource
	{
		/// <summary>
		/// Ids have to be unique within a single source.
		/// </summary>
		long GetNextId();
		string GetProcessName();
	}
}
