namespace FENTATIA.Localization.Keys
{
    /// <summary>
    /// Modbus holds groups only. Its AllKeys uses Modbus.AllKey, declared further down, since
    /// member order does not affect name lookup.
    /// </summary>
    public static class Modbus
    {
        /// <summary>
        /// Possible keys inside the group AllKeys
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// Actions' own Key, StringKey and AllKey sit between ImportModbusMaps and Add. Their
        /// position does not matter, because each subgroup still binds to its own types.
        /// </summary>
        public static class Actions
        {
            /// <summary>
            /// Possible keys inside the group AllKeys
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// FromController is declared before AllKeys, so it is already assigned when AllKeys is
            /// constructed.
            /// </summary>
            public static class ImportModbusMaps
            {
                /// <summary>
                /// This key will be recognized wherever it is declared as static
                /// </summary>
                public static readonly Key FromController = "FromController";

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
					/// FromController is built by the conversion below, so it carries no old resx
					/// key.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

					/// <summary>
					/// Makes FromController an ImportModbusMaps.Key rather than an Actions.Key.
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
					/// str stays null when created from a string.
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
				/// A key declared directly in Actions would take this type, since each subgroup has
				/// its own.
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

            /// <summary>
            /// Add holds only its two transport subgroups and AllKeys.
            /// </summary>
            public static class Add
            {
                /// <summary>
                /// Possible keys inside the group AllKeys
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Port1 and Port2 precede AllKeys, so both are assigned when it is constructed.
                /// </summary>
                public static class Serial
                {
                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key Port1 = "Port1";

                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key Port2 = "Port2";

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
						/// Both ports come through the conversion, so oldResxKey is null for each.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

						/// <summary>
						/// Gives Port1 and Port2 the type Serial.Key.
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
                /// Slave is a TcpIp.Key, while Standard and Dct in Master are Master.Key, so the
                /// two levels do not share a type. Master's fields are initialised separately from
                /// TcpIp's.
                /// </summary>
                public static class TcpIp
                {
                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key Slave = "Slave";

                    /// <summary>
                    /// Possible keys inside the group AllKeys
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();

                    /// <summary>
                    /// Standard and Dct are declared above AllKeys, so they are set before it is
                    /// built.
                    /// </summary>
                    public static class Master
                    {
                        /// <summary>
                        /// This key will be recognized wherever it is declared as static
                        /// </summary>
                        public static readonly Key Standard = "Standard";

                        /// <summary>
                        /// This key will be recognized wherever it is declared as static
                        /// </summary>
                        public static readonly Key Dct = "Dct";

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
							/// oldResxKey is never set for Standard or Dct, both built by the
							/// conversion.
							/// </summary>
							public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

							/// <summary>
							/// Every conversion creates a new Master.Key instance.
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
						/// Slave is the only field of this type; Master below binds to its own Key.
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
					/// A key declared directly in Add would take this type; Serial and TcpIp have
					/// their own.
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
            /// Create holds only the ModbusMap subgroup and AllKeys.
            /// </summary>
            public static class Create
            {
                /// <summary>
                /// Possible keys inside the group AllKeys
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// AsCsv is declared above AllKeys, so it is assigned before AllKeys is
                /// constructed.
                /// </summary>
                public static class ModbusMap
                {
                    /// <summary>
                    /// This key will be recognized wherever it is declared as static
                    /// </summary>
                    public static readonly Key AsCsv = "AsCsv";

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
						/// AsCsv comes through the conversion below, so it has no old resx key.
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
					/// A key declared directly in Create would take this type rather than
					/// ModbusMap.Key.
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

		/// <summary>
		/// This key will be recognized wherever it is declared as static
		/// </summary>
		public class Key : BaseKey
		{
			/// <summary>
			/// These are the Modbus-level types. UserMessages below and Actions above each shadow
			/// them with their own.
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

        /// <summary>
        /// UserMessages and its subgroups redeclare Key, StringKey and AllKey, so a field added to
        /// any of them is typed by that subgroup.
        /// </summary>
        public static class UserMessages
        {
            /// <summary>
            /// Possible keys inside the group AllKeys
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// ActionResults declares only AllKeys, and a key added here gets ActionResults.Key.
            /// Declare it above AllKeys so it is set first.
            /// </summary>
            public static class ActionResults
            {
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
            /// Errors, like ActionResults, holds only AllKeys and its nested types.
            /// </summary>
            public static class Errors
            {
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
            /// Infos holds only AllKeys. Any key added here must come before AllKeys to be assigned
            /// when AllKeys is built.
            /// </summary>
            public static class Infos
            {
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
            /// ResetModbusMap precedes AllKeys, so it is assigned before AllKeys is constructed.
            /// </summary>
            public static class Questions
            {
                /// <summary>
                /// This key will be recognized wherever it is declared as static
                /// </summary>
                public static readonly Key ResetModbusMap = "ResetModbusMap";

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
					/// ResetModbusMap is built through the conversion, so oldResxKey is null.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey) { }

					/// <summary>
					/// Makes ResetModbusMap a Questions.Key, not a UserMessages.Key or Modbus.Key.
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
            /// Warnings holds only AllKeys and its nested types.
            /// </summary>
            public static class Warnings
            {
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
				/// A key declared directly in UserMessages would take this type; each subgroup
				/// shadows it.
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
}
