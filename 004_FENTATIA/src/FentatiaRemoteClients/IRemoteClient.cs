/*
 * Declares a remote client contract: settable connection properties (host, user, password, port,
 * timeout in minutes), separate start, process and stop session members, single and batch command
 * execution, and a StateChanged event.
 */
using FENTATIA.UwpRemoteClients;

namespace FENTATIA.FentatiaRemoteClients
{
	public interface IRemoteClient
	{
		event System.EventHandler<RemoteClientStateChangedEventArgs> StateChanged;

		ISessionCommand ExecuteBatchCommand(ISessionCommand command);
		/// <summary>
		/// The batch member takes and returns a Queue, so the collection type itself hands out
		/// commands first-in, first-out.
		/// </summary>
		System.Collections.Generic.Queue<ISessionCommand> ExecuteBatchCommands(System.Collections.Generic.Queue<ISessionCommand> commands);

		void SessionStart();
		ISessionCommandOutput SessionProcess(ISessionCommand cmd);
		void SessionStop();

		string Hostname { get; set; }
		string Username { get; set; }
		string Password { get; set; }
		int Port { get; set; }
		int MinutesTimeOut { get; set; }
	}
}
