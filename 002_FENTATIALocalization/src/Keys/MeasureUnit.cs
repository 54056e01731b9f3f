namespace FENTATIA.Localization.Keys
{
    /// <summary>
    /// Each key's text here equals its field name, so renaming a field alone leaves its text
    /// unchanged. AllKeys follows all twenty fields, so they are assigned when it is constructed.
    /// Symbol below repeats most names with its own Key type.
    /// </summary>
    public static class MeasureUnit
    {
        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key None = "None";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key Percentage = "Percentage";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key Lux = "Lux";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key MireK = "MireK";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key Second = "Second";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key Minute = "Minute";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key DaliPoint = "DaliPoint";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key LongitudeZoneWest = "LongitudeZoneWest";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key LongitudeZoneEast = "LongitudeZoneEast";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key LongitudeDegrees = "LongitudeDegrees";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key LongitudeMinutes = "LongitudeMinutes";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key LongitudeSeconds = "LongitudeSeconds";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key LatitudeZoneSouth = "LatitudeZoneSouth";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key LatitudeZoneNorth = "LatitudeZoneNorth";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key LatitudeDegrees = "LatitudeDegrees";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key LatitudeMinutes = "LatitudeMinutes";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key LatitudeSeconds = "LatitudeSeconds";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key AngleDegreeDecimal = "AngleDegreeDecimal";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key Degrees = "Degrees";

        /// <summary>
        /// This key will be recognized wherever it is declared as static
        /// </summary>
        public static readonly Key Meter = "Meter";

        /// <summary>
        /// Possible keys inside the group AllKeys
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// Symbol is initialised apart from MeasureUnit, so reading a MeasureUnit key does not by
        /// itself guarantee that Symbol's fields are set. Its AllKeys also comes after all twenty
        /// keys. Mirek, Sec and Min sit in the same positions as MireK, Second and Minute in
        /// MeasureUnit, so pairing a unit with its symbol by name fails for those three.
        /// </summary>
        public static class Symbol
        {
            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key None = "None";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key Percentage = "Percentage";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key Lux = "Lux";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key Mirek = "Mirek";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key Sec = "Sec";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key Min = "Min";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key DaliPoint = "DaliPoint";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key LongitudeZoneWest = "LongitudeZoneWest";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key LongitudeZoneEast = "LongitudeZoneEast";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key LongitudeDegrees = "LongitudeDegrees";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key LongitudeMinutes = "LongitudeMinutes";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key LongitudeSeconds = "LongitudeSeconds";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key LatitudeZoneSouth = "LatitudeZoneSouth";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key LatitudeZoneNorth = "LatitudeZoneNorth";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key LatitudeDegrees = "LatitudeDegrees";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key LatitudeMinutes = "LatitudeMinutes";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key LatitudeSeconds = "LatitudeSeconds";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key AngleDegreeDecimal = "AngleDegreeDecimal";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key Degrees = "Degrees";

            /// <summary>
            /// This key will be recognized wherever it is declared as static
            /// </summary>
            public static readonly Key Meter = "Meter";

			/// <summary>
			/// Possible keys inside the group AllKeys
			/// </summary>
			public static readonly AllKey AllKeys = new AllKey();

			/// <summary>
			/// This key will be recognized wherever it is declared as static
			/// </summary>
			public class Key : BaseKey
			{
				/// <summary>
				/// All twenty symbol fields come through the conversion below, so none links an old
				/// resx key.
				/// </summary>
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

				/// <summary>
				/// Gives Symbol.Lux and MeasureUnit.Lux different types even though their texts
				/// match.
				/// </summary>
				public static implicit operator Key(string key)
				{
					// A new instance per conversion, so equal texts in MeasureUnit and Symbol
					// never share one.
					return new Key(key);
				}
			}

			/// <summary>
			/// This key is meant to be used inside the view to bind to the short name
			/// </summary>
			public class StringKey : BaseStringKey
			{
				/// <summary>
				/// Symbol.StringKey; str is null when built from a plain string.
				/// </summary>
				public StringKey(string key, string str = null) : base(key, str) { }

				/// <summary>
				/// Only the key text is passed on; the optional str keeps its default.
				/// </summary>
				public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}
			}

			/// <summary>
			/// Possible keys inside the group AllKeys
			/// </summary>
			public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
        }

		/// <summary>
		/// This key will be recognized wherever it is declared as static
		/// </summary>
		public class Key : BaseKey
		{
			/// <summary>
			/// Every MeasureUnit field uses the conversion, so oldResxKey is null for all twenty of
			/// them.
			/// </summary>
			public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

			/// <summary>
			/// Types the MeasureUnit fields as MeasureUnit.Key, so a parameter of type Symbol.Key
			/// will not accept them.
			/// </summary>
			public static implicit operator Key(string key)
			{
				return new Key(key);
			}
		}

		/// <summary>
		/// This key is meant to be used inside the view to bind to the short name
		/// </summary>
		public class StringKey : BaseStringKey
		{
			/// <summary>
			/// str defaults to null and the conversion below never sets it.
			/// </summary>
			public StringKey(string key, string str = null) : base(key, str) { }

			public static implicit operator StringKey(string key)
			{
				// Returns a fresh object on each call; keys are not cached by text.
				return new StringKey(key);
			}
		}

		/// <summary>
		/// Possible keys inside the group AllKeys
		/// </summary>
		public class AllKey : AllKeysBase { public AllKey() : base(false) { } }
    }
}
