/*
 * Declares seven static localization keys, each a nested Key built from a string identical to its
 * field name, plus an AllKey instance. The behaviour of both nested types comes from BaseKey and
 * AllKeysBase in the Keys namespace.
 */
using FENTATIA.Localization.Keys;
namespace FENTATIA.Localization.OldKeys
{
    public static class DiscoveryMessages
    {
        public static readonly Key StartingNetworkDiscovery = new Key("StartingNetworkDiscovery");
        public static readonly Key FoundDevice = new Key("FoundDevice");
        public static readonly Key CollectingDeviceData = new Key("CollectingDeviceData");
        public static readonly Key EndingNetworkDiscovery = new Key("EndingNetworkDiscovery");
        public static readonly Key DeviceUnreachable = new Key("DeviceUnreachable");
        public static readonly Key DeviceDataCollected = new Key("DeviceDataCollected");
        public static readonly Key Error = new Key("Error");
        
        /// <summary>
        /// Declared after the seven keys, so C# static initialization order has already assigned
        /// them when AllKey's constructor runs.
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();
        public class Key : BaseKey
        {
            public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }
            
            public static implicit operator DiscoveryMessages.Key(string key) => new DiscoveryMessages.Key(key);
        }
        public class AllKey : AllKeysBase
        {
            public AllKey() : base(false) { }
        }
    }
}
