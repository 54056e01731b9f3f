#pragma warning disable 109

namespace FENTATIA.Localization.Keys {
	public static partial class Controller
	{
		public static partial class Actions
		{
			public static partial class StartCalibrationOf
			{
				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey=null) : base(key, oldResxKey) { }
					public static implicit operator Key(string key) => new Key(key);
				}

				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str=null) : base(key, str) { }
					public static implicit operator StringKey(string key) => new StringKey(key);
				}

				public class AllKey : AllKeysBase
				{
					public AllKey () : base(false) { }
				}

				/// <summary>
				/// Add any further calibration target as a new field above AllKeys, so that it is
				/// assigned before AllKeys is built.
				/// </summary>
				public static readonly Key CarparkSensors = "CarparkSensors";

				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
#pragma warning restore 109
