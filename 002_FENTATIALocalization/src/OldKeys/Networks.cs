/*
 * Declares typed localization keys for network names as static readonly fields, each created from
 * a string literal through the implicit conversion on the nested Key type, with no old resource
 * key. Literals match field names exactly. Families such as Network_, NetworkWireless_,
 * NetworkSimple_, SimpleNetwork_, NetworkCarPark_ and NetworkLoRa_ each run from 1 to 7. AllKeys
 * is built last, after all Key fields are assigned by the top-to-bottom static initialization.
 */
namespace FENTATIA.Localization.OldKeys
{
    public static class Networks
    {
	    #region Static Key
	    /// <summary>
	    /// Undefined is an ordinary key like the others; nothing in this class treats it specially.
	    /// </summary>
	    public static readonly Key Undefined = "Undefined";
		public static readonly Key Network_1 = "Network_1";
		public static readonly Key Network_2 = "Network_2";
		public static readonly Key Network_3 = "Network_3";
		public static readonly Key Network_4 = "Network_4";
		public static readonly Key Network_5 = "Network_5";
		public static readonly Key Network_6 = "Network_6";
		public static readonly Key Network_7 = "Network_7";
		public static readonly Key Other_Media = "Other_Media";
		public static readonly Key COM_1 = "COM_1";
		public static readonly Key COM_2 = "COM_2";
		public static readonly Key TCPIP = "TCPIP";
		public static readonly Key NetworkWireless_1 = "NetworkWireless_1";
		public static readonly Key NetworkWireless_2 = "NetworkWireless_2";
		public static readonly Key NetworkWireless_3 = "NetworkWireless_3";
		public static readonly Key NetworkWireless_4 = "NetworkWireless_4";
		public static readonly Key NetworkWireless_5 = "NetworkWireless_5";
		public static readonly Key NetworkWireless_6 = "NetworkWireless_6";
		public static readonly Key NetworkWireless_7 = "NetworkWireless_7";
		public static readonly Key NetworkSimple_1 = "NetworkSimple_1";
		public static readonly Key NetworkSimple_2 = "NetworkSimple_2";
		public static readonly Key NetworkSimple_3 = "NetworkSimple_3";
		public static readonly Key NetworkSimple_4 = "NetworkSimple_4";
		public static readonly Key NetworkSimple_5 = "NetworkSimple_5";
		public static readonly Key NetworkSimple_6 = "NetworkSimple_6";
		public static readonly Key NetworkSimple_7 = "NetworkSimple_7";
		/// <summary>
		/// SimpleNetwork_ and NetworkSimple_ are separate literals, so these seven keys are
		/// distinct from the seven above.
		/// </summary>
		public static readonly Key SimpleNetwork_1 = "SimpleNetwork_1";
		public static readonly Key SimpleNetwork_2 = "SimpleNetwork_2";
		public static readonly Key SimpleNetwork_3 = "SimpleNetwork_3";
		public static readonly Key SimpleNetwork_4 = "SimpleNetwork_4";
		public static readonly Key SimpleNetwork_5 = "SimpleNetwork_5";
		public static readonly Key SimpleNetwork_6 = "SimpleNetwork_6";
		public static readonly Key SimpleNetwork_7 = "SimpleNetwork_7";
		public static readonly Key NetworkCarPark_1 = "NetworkCarPark_1";
		public static readonly Key NetworkCarPark_2 = "NetworkCarPark_2";
		public static readonly Key NetworkCarPark_3 = "NetworkCarPark_3";
		public static readonly Key NetworkCarPark_4 = "NetworkCarPark_4";
		public static readonly Key NetworkCarPark_5 = "NetworkCarPark_5";
		public static readonly Key NetworkCarPark_6 = "NetworkCarPark_6";
		public static readonly Key NetworkCarPark_7 = "NetworkCarPark_7";
		public static readonly Key NetworkLoRa_1 = "NetworkLoRa_1";
		public static readonly Key NetworkLoRa_2 = "NetworkLoRa_2";
		public static readonly Key NetworkLoRa_3 = "NetworkLoRa_3";
		public static readonly Key NetworkLoRa_4 = "NetworkLoRa_4";
		public static readonly Key NetworkLoRa_5 = "NetworkLoRa_5";
		public static readonly Key NetworkLoRa_6 = "NetworkLoRa_6";
		public static readonly Key NetworkLoRa_7 = "NetworkLoRa_7";
		/// <summary>
		/// NetworkLoRa without a number is its own key, separate from NetworkLoRa_1 through
		/// NetworkLoRa_7.
		/// </summary>
		public static readonly Key NetworkLoRa = "NetworkLoRa";
		/// <summary>
		/// Must stay below every Key field, because fields declared after it would still be null
		/// while its constructor runs.
		/// </summary>
		public static readonly AllKey AllKeys = new AllKey();
		#endregion

		#region Definitions
		/// <summary>
		/// A distinct nested type from ModuleDescriptions.Key, sharing only the Keys.BaseKey base.
		/// </summary>
		public class Key : Keys.BaseKey
		{
			public Key(string key, Keys.BaseKey oldResxKey = null) : base(key, oldResxKey) { }

			#region CastOperator
			/// <summary>
			/// Each conversion allocates a new Key with a null old resource key.
			/// </summary>
			public static implicit operator Key(string key)
			{
				return new Key(key);
			}
			#endregion
		}

		public class AllKey : AllKeysBase
		{
			public AllKey() : base(false) { }
		}

		#endregion
	}
}
