namespace FENTATIA.Localization.Keys
{
    /// <summary>
    /// Every group below redeclares Key, StringKey and AllKey. C# binds those names to the
    /// innermost declaration, so each field is typed by the group that declares it.
    /// </summary>
    public static class MasterGenerator
    {
        /// <summary>
        /// Possible keys inside the group AllKeys
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// Actions and Add hold no keys of their own, only AllKeys and subgroups. Actions.AllKeys
        /// is built from the AllKey class declared at the end of Actions.
        /// </summary>
        public static class Actions
        {
            /// <summary>
            /// Possible keys inside the group AllKeys
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Add.AllKeys resolves to Add.AllKey below, not to the AllKey of Actions or of a
            /// subgroup.
            /// </summary>
            public static class Add
            {
                /// <summary>
                /// Possible keys inside the group AllKeys
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Static initialisers run in textual order, so FromButton and FromContextMenu are
                /// already set when AllKeys is constructed. Declare new keys above AllKeys to keep
                /// that.
                /// </summary>
                public static class Compatibility
                {
                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";

                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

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
						/// Both fields of this group come through the conversion below, so neither
						/// carries an old resx key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

						/// <summary>
						/// Makes FromButton and FromContextMenu of type Compatibility.Key, distinct
						/// from the same-named fields in the sibling groups.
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
						/// str stays null when the string conversion is used.
						/// </summary>
						public StringKey(string key, string str = null) : base(key, str) { }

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
                /// Same two key texts as Compatibility; the texts alone do not tell the groups
                /// apart.
                /// </summary>
                public static class SmartDupline
                {
                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";

                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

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
						/// As in Compatibility, oldResxKey is never set for this group's fields.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

						/// <summary>
						/// Each conversion creates a separate instance, so SmartDupline.FromButton
						/// and Compatibility.FromButton are different objects even with equal text.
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
						/// The optional str is left null by the conversion below.
						/// </summary>
						public StringKey(string key, string str = null) : base(key, str) { }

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
                /// Same two key texts again. AllKeys follows them, so both are assigned before it
                /// is constructed.
                /// </summary>
                public static class Wireless
                {
                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";

                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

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
						/// oldResxKey stays null for FromButton and FromContextMenu, which are
						/// built by the conversion.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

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
						/// Built from a plain string, so str is always null on this path.
						/// </summary>
						public StringKey(string key, string str = null) : base(key, str) { }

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
                /// Separate group from Wireless with its own Key type. Its keys share the texts of
                /// Wireless but not the fields.
                /// </summary>
                public static class WirelessV2
                {
                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";

                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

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
						/// Only an explicit constructor call would attach an old resx key here.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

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
						public StringKey(string key, string str = null) : base(key, str) { }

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
                /// Same layout as the other device groups: two keys, then AllKeys, then the three
                /// nested types.
                /// </summary>
                public static class CarPark
                {
                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";

                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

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
						/// The conversion below supplies only the text; oldResxKey keeps its null
						/// default.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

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
						public StringKey(string key, string str = null) : base(key, str) { }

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
                /// Keys here are LoRa.Key instances, so a parameter typed as another group's Key
                /// will not accept them.
                /// </summary>
                public static class LoRa
                {
                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";

                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

                    /// <summary>
                    /// Possible keys inside the group AllKeys
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

					/// <summary>
					/// This key will be recognized wherever it is declared as static
					/// </summary>
					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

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
						public StringKey(string key, string str = null) : base(key, str) { }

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
                /// Distinct from LoRa despite identical key texts. Moving a key between the two
                /// changes its declared type.
                /// </summary>
                public static class LoRaNa
                {
                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromButton = "FromButton";

                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key FromContextMenu = "FromContextMenu";

                    /// <summary>
                    /// Possible keys inside the group AllKeys
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

					/// <summary>
					/// This key will be recognized wherever it is declared as static
					/// </summary>
					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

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
						public StringKey(string key, string str = null) : base(key, str) { }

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
					/// A key declared directly in Add, outside the subgroups, would take this type.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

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
					/// Add.StringKey; its conversion supplies only the key text.
					/// </summary>
					public StringKey(string key, string str = null) : base(key, str) { }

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
				/// A key declared directly in Actions would take this type, since the nested groups
				/// have their own.
				/// </summary>
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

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
				public StringKey(string key, string str = null) : base(key, str) { }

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
			/// Only keys declared directly in MasterGenerator resolve to this type; every nested
			/// group shadows it.
			/// </summary>
			public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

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
			public StringKey(string key, string str = null) : base(key, str) { }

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
}
