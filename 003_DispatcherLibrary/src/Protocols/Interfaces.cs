/*
 * Result of a protocol check, carrying a compatibility flag and two client names, and a version
 * that can be matched against another and rendered as a string.
 */
using Dispatcher.Library.Json.Messages.v1.MessageBodies;

namespace Dispatcher.Library.Protocols;

public interface IProtocolMatch
{
	bool VersionIsCompatible { get; }
	string ClientDispatcherName { get; }
	string ClientFriendlyName { get; }
}

public interface IProtocolVersion
{
	bool Matches( IProtocolVersion version );
	string ToVersionString();
}
