/*
 * Fluent ways to describe protocol versions: from explicit numbers with minor and build defaulting
 * to 0, from one version string, or from a string holding several versions. Versions can also be
 * given as a subversion of a major, a major and minor, or a full major, minor and build prefix.
 */
using System.Collections.Generic;

namespace Dispatcher.Library.Protocols.FluentSyntax;

public interface IFluentProtocolVersionFrom
{
	IProtocolVersion SpecificVersion( int major , int minor = 0 , int build = 0 );
	IProtocolVersion VersionString( string versionStr );

	IEnumerable<IProtocolVersion> MultipleVersionsString( string multipleVersionsStr );
}

public interface IFluentProtocolVersionAny
{
	IProtocolVersion SubversionOf( int major );
	IProtocolVersion SubversionOf( int major , int minor );
	IProtocolVersion SubversionOf( int major , int minor , int build );
	IProtocolVersion Version { get; }
}
