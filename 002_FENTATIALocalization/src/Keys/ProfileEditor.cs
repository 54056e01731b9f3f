/*
 * Defines the keys for the profile editor. They cover action labels, profile field names including
 * three separately keyed ports, notes for the default profiles, and network discovery texts. Each
 * field is a Key set from a string literal equal to its field name.
 */
namespace FENTATIA.Localization.Keys
{
    public static class ProfileEditor
    {
        public static readonly ResourceLoader.Keys.Key Title = "Title";
        public static readonly ResourceLoader.Keys.Key Import = "Import";
        public static readonly ResourceLoader.Keys.Key Export = "Export";
        public static readonly ResourceLoader.Keys.Key Add = "Add";
        public static readonly ResourceLoader.Keys.Key Delete = "Delete";
        public static readonly ResourceLoader.Keys.Key Save = "Save";
        public static readonly ResourceLoader.Keys.Key Undo = "Undo";
        public static readonly ResourceLoader.Keys.Key Default = "Default";
        public static readonly ResourceLoader.Keys.Key New = "New";
        public static readonly ResourceLoader.Keys.Key Name = "Name";
        public static readonly ResourceLoader.Keys.Key IpAddress = "IpAddress";
        /// <summary>
        /// Port1, Port2 and Port3 are separate fields with no indexer. Code that needs a port label
        /// by number must pick the matching field itself.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key Port1 = "Port1";
        public static readonly ResourceLoader.Keys.Key Port2 = "Port2";
        public static readonly ResourceLoader.Keys.Key Port3 = "Port3";
        public static readonly ResourceLoader.Keys.Key Note = "Note";
        /// <summary>
        /// DefaultP2pEth has both a plain key and a Note key, while DefaultUsbNote has no matching
        /// DefaultUsb key in this class.
        /// </summary>
        public static readonly ResourceLoader.Keys.Key DefaultP2pEth = "DefaultP2pEth";
        public static readonly ResourceLoader.Keys.Key DefaultUsbNote = "DefaultUsbNote";
        public static readonly ResourceLoader.Keys.Key DefaultP2pEthNote = "DefaultP2pEthNote";
        public static readonly ResourceLoader.Keys.Key ConnectionProfiles = "ConnectionProfiles";
        public static readonly ResourceLoader.Keys.Key Discovery = "Discovery";
        public static readonly ResourceLoader.Keys.Key Networks = "Networks";
        public static readonly ResourceLoader.Keys.Key SelectNetwork = "SelectNetwork";
    }
}
