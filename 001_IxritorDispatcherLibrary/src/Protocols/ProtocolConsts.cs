/*
 * Separators used when parsing protocol versions. Entries in a list are split on ';' and parts on
 * '.'.
 */
namespace Ixritor.Dispatcher.Library.Protocols
{
    static class ProtocolConsts
    {        
        public const char ListSeparator = ';';
        public const string VersionSeparator = ".";

        public const string GenericVersionChar = "x";
        /// <summary>
        /// Evaluates to ".x", the suffix that marks a generic version such as "3.x".
        /// </summary>
        public const string GenericVersionPart = VersionSeparator + GenericVersionChar;
    }
}
