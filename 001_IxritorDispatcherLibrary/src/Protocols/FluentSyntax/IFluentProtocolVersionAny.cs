/*
 * Fluent builder for generic versions that match any subversion below the given major, minor or
 * build.
 */
using System;

namespace Ixritor.Dispatcher.Library.Protocols.FluentSyntax
{
	public interface IFluentProtocolVersionAny
	{
		IProtocolVersion SubversionOf(int major);
		IProtocolVersion SubversionOf(int major, int minor);
		IProtocolVersion SubversionOf(int major, int minor, int build);
		IProtocolVersion Version { get; }
	}
}
