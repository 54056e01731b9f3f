/*
 * Characters of the version string format: ';' between list entries, '.' between parts, and 'x' as
 * a generic part.
 */
namespace Dispatcher.Library.Protocols;

static class ProtocolConsts
{
	public const char ListSeparator = ';';

	public const string VersionSeparator = ".";
	public const string GenericVersionChar = "x";
	public const string GenericVersionPart = ".x";
}
