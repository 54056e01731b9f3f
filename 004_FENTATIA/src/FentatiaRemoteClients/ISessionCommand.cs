/*
 * Defines a command that exposes only a read-only CommandOutput.
 */
namespace FENTATIA.FentatiaRemoteClients
{
	public interface ISessionCommand
	{
		ISessionCommandOutput CommandOutput { get; }
	}
}
