/*
 * Fluent builder that parses protocol versions from numbers, one version string, or a separated
 * list.
 */
using System.Collections.Generic;

namespace Ixritor.Dispatcher.Library.Protocols.FluentSyntax
{
   public interface IFluentProtocolVersionFrom
   {
       // SpecificVersion stands for => 2 OR 2.0 OR 2.0.0
       IProtocolVersion SpecificVersion(int major, int minor = 0, int build = 0);
       /// <summary>
       /// Parses a single version such as "2.1" or a generic one such as "3.x".
       /// </summary>
       IProtocolVersion VersionString(string versionStr);

       // e.g. multipleVersionsStr = '2;2.1;2.2;3.x;4.2'
       IEnumerable<IProtocolVersion> MultipleVersionsString(string multipleVersionsStr);
   }
}
