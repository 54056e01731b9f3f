#pragma warning disable
namespace FENTATIA.Localization.Keys
{
    /// <summary>
    /// All keys for module
    /// </summary>
    public static partial class Module
    {
        /// <summary>
        /// All part numbers
        /// </summary>
        public static readonly AllPartNumber AllPartNumbers = new AllPartNumber();
        
        /// <summary>
        /// All keys for module
        /// </summary>
        public static readonly AllKey AllKeys = new AllKey();

        /// <summary>
        /// Records for Carpark
        /// </summary>
        public static class CarPark
        {
            /// <summary>
            /// All keys for carpark
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Key with all properties
            /// </summary>
            public partial class Key : BaseKey
            {
                /// <summary>
                /// The old key is optional and defaults to null. Every key declared under Module is
                /// built from its text alone, so oldResxKey is null for all of them; only a direct
                /// constructor call can set it.
                /// </summary>
                public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
                { }

				/// <summary>
				/// This conversion is what lets a key field be initialised from a bare string. Each
				/// conversion makes a new Key with a null old key, so converting the same text
				/// twice gives two separate instances. A null string is passed on unchecked and
				/// yields a Key object, never a null reference.
				/// </summary>
				public static implicit operator Key(string key)
                {
                    return new Key(key);
                }
			}

			/// <summary>
			/// Key with all properties
			/// </summary>
			public partial class StringKey : BaseStringKey
			{
				/// <summary>
				/// The text argument is optional and defaults to null. Only this constructor can
				/// set it, because the string conversion below passes the key alone.
				/// </summary>
				public StringKey(string key, string str = null) : base(key, str)
				{ }

				 /// <summary>
				 /// Key and StringKey both convert implicitly from string. If a method has
				 /// overloads taking both, a bare string argument is ambiguous and needs an
				 /// explicit cast or constructor. The declared type of a field decides which
				 /// conversion runs.
				 /// </summary>
				 public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}


			}

			/// <summary>
			/// All keys in strings for carpark
			/// </summary>
			public partial class AllKey : AllKeysBase
            { 
                /// <summary>
                /// Consructor
                /// </summary>
                public AllKey() : base(false) 
                { }
            }

            /// <summary>
            /// Records for SBP2DI48524
            /// </summary>
            public static class SBP2DI48524
            {
                /// <summary>
                /// Key for Description
                /// </summary>
                public static readonly Key Description = new Key("Description");

                /// <summary>
                /// All keys for SBP2DI48524
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Key with all properties
                /// </summary>
				public partial class Key : BaseKey
				{
					/// <summary>
					/// SBP2DI48524.Description has this nested type, not CarPark.Key, because name
					/// lookup finds the innermost Key first. Removing this class would silently
					/// retype Description to CarPark.Key. Keys with the same text "Description"
					/// under different models are therefore different types.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{ }

					/// <summary>
					/// Writing new Key("Description") explicitly, as the CarPark models do, gives
					/// the same result as assigning the string: a new key with a null old key.
					/// </summary>
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				/// <summary>
				/// Key with all properties
				/// </summary>
				public partial class StringKey : BaseStringKey
				{
					/// <summary>
					/// Per-model counterpart of CarPark.StringKey; the text stays null unless
					/// passed here.
					/// </summary>
					public StringKey(string key, string str = null) : base(key, str)
					{ }

					 /// <summary>
					 /// A string converts to a StringKey with null text, and each call makes a new
					 /// instance.
					 /// </summary>
					 public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}


				}

                /// <summary>
                /// All keys in strings for SBP2DI48524
                /// </summary>
                public partial class AllKey : AllKeysBase
                { 
                    /// <summary>
                    /// Consructor
                    /// </summary>
                    public AllKey() : base(false) 
                    { }
                }
            }

            /// <summary>
            /// Records for SBPILED
            /// </summary>
            public static class SBPILED
            {
                /// <summary>
                /// Key for Description
                /// </summary>
                public static readonly Key Description = new Key("Description");

                /// <summary>
                /// All keys for SBPILED
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Key with all properties
                /// </summary>
				public partial class Key : BaseKey
				{
					/// <summary>
					/// SBPILED.Description is of this nested type because it shadows CarPark.Key.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{ }

					/// <summary>
					/// Creates a new SBPILED key with a null old key on each conversion.
					/// </summary>
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				/// <summary>
				/// Key with all properties
				/// </summary>
				public partial class StringKey : BaseStringKey
				{
					/// <summary>
					/// The optional text defaults to null.
					/// </summary>
					public StringKey(string key, string str = null) : base(key, str)
					{ }

					 /// <summary>
					 /// A string converts to a StringKey with null text.
					 /// </summary>
					 public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}


				}

                /// <summary>
                /// All keys in strings for SBPILED
                /// </summary>
                public partial class AllKey : AllKeysBase
                { 
                    /// <summary>
                    /// Consructor
                    /// </summary>
                    public AllKey() : base(false) 
                    { }
                }
            }

            /// <summary>
            /// Records for SBPSUSCNT
            /// </summary>
            public static class SBPSUSCNT
            {
                /// <summary>
                /// Key for Description
                /// </summary>
                public static readonly Key Description = new Key("Description");

                /// <summary>
                /// All keys for SBPSUSCNT
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Key with all properties
                /// </summary>
				public partial class Key : BaseKey
				{
					/// <summary>
					/// SBPSUSCNT.Description is of this nested type because it shadows CarPark.Key.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{ }

					/// <summary>
					/// Each conversion creates a new key with a null old key.
					/// </summary>
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				/// <summary>
				/// Key with all properties
				/// </summary>
				public partial class StringKey : BaseStringKey
				{
					/// <summary>
					/// The optional text defaults to null.
					/// </summary>
					public StringKey(string key, string str = null) : base(key, str)
					{ }

					 /// <summary>
					 /// A string converts to a StringKey with null text.
					 /// </summary>
					 public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}


				}

                /// <summary>
                /// All keys in strings for SBPSUSCNT
                /// </summary>
                public partial class AllKey : AllKeysBase
                { 
                    /// <summary>
                    /// Consructor
                    /// </summary>
                    public AllKey() : base(false) 
                    { }
                }
            }

            /// <summary>
            /// Records for SBPSUSL
            /// </summary>
            public static class SBPSUSL
            {
                /// <summary>
                /// Key for Description
                /// </summary>
                public static readonly Key Description = new Key("Description");

                /// <summary>
                /// All keys for SBPSUSL
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Key with all properties
                /// </summary>
				public partial class Key : BaseKey
				{
					/// <summary>
					/// SBPSUSL.Description is of this nested type because it shadows CarPark.Key.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{ }

					/// <summary>
					/// Each conversion creates a new key with a null old key.
					/// </summary>
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				/// <summary>
				/// Key with all properties
				/// </summary>
				public partial class StringKey : BaseStringKey
				{
					/// <summary>
					/// The optional text defaults to null.
					/// </summary>
					public StringKey(string key, string str = null) : base(key, str)
					{ }

					 /// <summary>
					 /// A string converts to a StringKey with null text.
					 /// </summary>
					 public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}


				}

                /// <summary>
                /// All keys in strings for SBPSUSL
                /// </summary>
                public partial class AllKey : AllKeysBase
                { 
                    /// <summary>
                    /// Consructor
                    /// </summary>
                    public AllKey() : base(false) 
                    { }
                }
            }

            /// <summary>
            /// Records for SBPSUSL15
            /// </summary>
            public static class SBPSUSL15
            {
                /// <summary>
                /// Key for Description
                /// </summary>
                public static readonly Key Description = new Key("Description");

                /// <summary>
                /// All keys for SBPSUSL15
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Key with all properties
                /// </summary>
				public partial class Key : BaseKey
				{
					/// <summary>
					/// SBPSUSL15.Description is of this nested type, distinct from the SBPSUSL and
					/// SBPSUSL30 keys with the same text.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{ }

					/// <summary>
					/// Each conversion creates a new key with a null old key.
					/// </summary>
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				/// <summary>
				/// Key with all properties
				/// </summary>
				public partial class StringKey : BaseStringKey
				{
					/// <summary>
					/// The optional text defaults to null.
					/// </summary>
					public StringKey(string key, string str = null) : base(key, str)
					{ }

					 /// <summary>
					 /// A string converts to a StringKey with null text.
					 /// </summary>
					 public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}


				}

                /// <summary>
                /// All keys in strings for SBPSUSL15
                /// </summary>
                public partial class AllKey : AllKeysBase
                { 
                    /// <summary>
                    /// Consructor
                    /// </summary>
                    public AllKey() : base(false) 
                    { }
                }
            }

            /// <summary>
            /// Records for SBPSUSL30
            /// </summary>
            public static class SBPSUSL30
            {
                /// <summary>
                /// Key for Description
                /// </summary>
                public static readonly Key Description = new Key("Description");

                /// <summary>
                /// All keys for SBPSUSL30
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Key with all properties
                /// </summary>
				public partial class Key : BaseKey
				{
					/// <summary>
					/// SBPSUSL30.Description is of this nested type because it shadows CarPark.Key.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{ }

					/// <summary>
					/// Each conversion creates a new key with a null old key.
					/// </summary>
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				/// <summary>
				/// Key with all properties
				/// </summary>
				public partial class StringKey : BaseStringKey
				{
					/// <summary>
					/// The optional text defaults to null.
					/// </summary>
					public StringKey(string key, string str = null) : base(key, str)
					{ }

					 /// <summary>
					 /// A string converts to a StringKey with null text.
					 /// </summary>
					 public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}


				}

                /// <summary>
                /// All keys in strings for SBPSUSL30
                /// </summary>
                public partial class AllKey : AllKeysBase
                { 
                    /// <summary>
                    /// Consructor
                    /// </summary>
                    public AllKey() : base(false) 
                    { }
                }
            }

            /// <summary>
            /// Records for SBPSUSL45
            /// </summary>
            public static class SBPSUSL45
            {
                /// <summary>
                /// Key for Description
                /// </summary>
                public static readonly Key Description = new Key("Description");

                /// <summary>
                /// All keys for SBPSUSL45
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Key with all properties
                /// </summary>
				public partial class Key : BaseKey
				{
					/// <summary>
					/// SBPSUSL45.Description is of this nested type because it shadows CarPark.Key.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{ }

					/// <summary>
					/// Each conversion creates a new key with a null old key.
					/// </summary>
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				/// <summary>
				/// Key with all properties
				/// </summary>
				public partial class StringKey : BaseStringKey
				{
					/// <summary>
					/// The optional text defaults to null.
					/// </summary>
					public StringKey(string key, string str = null) : base(key, str)
					{ }

					 /// <summary>
					 /// A string converts to a StringKey with null text.
					 /// </summary>
					 public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}


				}

                /// <summary>
                /// All keys in strings for SBPSUSL45
                /// </summary>
                public partial class AllKey : AllKeysBase
                { 
                    /// <summary>
                    /// Consructor
                    /// </summary>
                    public AllKey() : base(false) 
                    { }
                }
            }
        }

        /// <summary>
        /// Common
        /// </summary>
        public static class Common
        {
            /// <summary>
            /// Key for FramesTimeout
            /// </summary>
            public static readonly Key FramesTimeout = "FramesTimeout";

            /// <summary>
            /// All keys for common area
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Keys for Actions
            /// </summary>
            public static class Actions
			{
                /// <summary>
                /// Key for ChangeLocation
                /// </summary>
                public static readonly Key ChangeLocation = "ChangeLocation";

                /// <summary>
                /// All keys for Actions
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();
                
                /// <summary>
                /// Records for Add
                /// </summary>
                public static class Add
				{
					/// <summary>
					/// Key for FromButton
					/// </summary>
					public static readonly Key FromButton = "FromButton";

					/// <summary>
					/// Key for FromContextMenu
					/// </summary>
					public static readonly Key FromContextMenu = "FromContextMenu";
					
					/// <summary>
					/// All keys for Add
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// FromButton and FromContextMenu are Add.Key, not Actions.Key, because
						/// this nested class shadows the outer one. Both get their values through
						/// the conversion below.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when FromButton and FromContextMenu are initialised. Each gets a
						/// new key with a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text. Because Key also
						 /// converts from string, overloads taking both types are ambiguous for a
						 /// bare string.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for Add
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for Show
				/// </summary>
				public static class Show
				{
					/// <summary>
					/// Key for Driver
					/// </summary>
					public static readonly Key Driver = "Driver";
					
					/// <summary>
					/// All keys for Show
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// Show.Driver is of this nested type because it shadows Actions.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Driver is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for Show
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for LoRa
				/// </summary>
				public static class LoRa
				{
					/// <summary>
					/// Key for Replace
					/// </summary>
					public static readonly Key Replace = "Replace";
					
					/// <summary>
					/// All keys for LoRa
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// LoRa.Replace is of this nested type because it shadows Actions.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Replace is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for LoRa
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}

				/// <summary>
				/// Key with all properties
				/// </summary>
				public partial class Key : BaseKey
				{
					/// <summary>
					/// Actions.ChangeLocation is of this type, not Common.Key. Add, Show and LoRa
					/// each declare their own Key, so their fields do not resolve to this one.
					/// Removing one of those nested classes would retype its fields to this class.
					/// </summary>
					public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
					{ }

					/// <summary>
					/// Runs when ChangeLocation is initialised. Each conversion makes a new key
					/// with a null old key.
					/// </summary>
					public static implicit operator Key(string key)
					{
						return new Key(key);
					}
				}

				/// <summary>
				/// Key with all properties
				/// </summary>
				public partial class StringKey : BaseStringKey
				{
					/// <summary>
					/// The optional text defaults to null.
					/// </summary>
					public StringKey(string key, string str = null) : base(key, str)
					{ }

					 /// <summary>
					 /// A string converts to a StringKey with null text.
					 /// </summary>
					 public static implicit operator StringKey(string key)
					{
						return new StringKey(key);
					}


				}

				/// <summary>
				/// All keys in strings for Actions
				/// </summary>
				public partial class AllKey : AllKeysBase
				{ 
                    /// <summary>
                    /// Consructor
                    /// </summary>
                    public AllKey() : base(false) 
                    { }
                }
			}

			/// <summary>
			/// Key with all properties
			/// </summary>
			public partial class Key : BaseKey
			{
				/// <summary>
				/// Common.FramesTimeout is of this type. Every nested area under Common declares
				/// its own Key, so none of their fields resolve here.
				/// </summary>
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
				{ }

				/// <summary>
				/// Runs when FramesTimeout is initialised. A null string would still produce a Key
				/// object rather than a null reference.
				/// </summary>
				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			/// <summary>
			/// Key with all properties
			/// </summary>
			public partial class StringKey : BaseStringKey
			{
				/// <summary>
				/// The optional text defaults to null.
				/// </summary>
				public StringKey(string key, string str = null) : base(key, str)
				{ }

				 /// <summary>
				 /// A string converts to a StringKey with null text.
				 /// </summary>
				 public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}


			}

			/// <summary>
			/// All keys in strings for Common
			/// </summary>
			public partial class AllKey : AllKeysBase
			{ 
                /// <summary>
                /// Consructor
                /// </summary>
                public AllKey() : base(false) 
                { }
            }
        }

        /// <summary>
        /// Records for Dct
        /// </summary>
        public static class Dct
        {
            /// <summary>
            /// All keys for Dct
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Key with all properties
            /// </summary>
			public partial class Key : BaseKey
			{
				/// <summary>
				/// Keys declared directly under Dct take this type.
				/// </summary>
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
				{ }

				/// <summary>
				/// Each conversion creates a new key with a null old key.
				/// </summary>
				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			/// <summary>
			/// Key with all properties
			/// </summary>
			public partial class StringKey : BaseStringKey
			{
				/// <summary>
				/// The optional text defaults to null.
				/// </summary>
				public StringKey(string key, string str = null) : base(key, str)
				{ }

				 /// <summary>
				 /// A string converts to a StringKey with null text.
				 /// </summary>
				 public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}


			}

			/// <summary>
			/// All keys in strings for Dct
			/// </summary>
			public partial class AllKey : AllKeysBase
            { 
                /// <summary>
                /// Consructor
                /// </summary>
                public AllKey() : base(false) 
                { }
            }
        }

        /// <summary>
        /// Records for Dupline
        /// </summary>
        public static partial class Dupline
        {
            /// <summary>
            /// All keys for Dupline
            /// </summary>
            public static readonly AllKey AllKeys = new AllKey();

            /// <summary>
            /// Key with all properties
            /// </summary>
			public partial class Key : BaseKey
			{
				/// <summary>
				/// Keys declared directly under Dupline take this type. Each model under Simple
				/// declares its own Key, so their Description fields are never Dupline.Key.
				/// </summary>
				public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
				{ }

				/// <summary>
				/// Each conversion creates a new key with a null old key.
				/// </summary>
				public static implicit operator Key(string key)
				{
					return new Key(key);
				}
			}

			/// <summary>
			/// Key with all properties
			/// </summary>
			public partial class StringKey : BaseStringKey
			{
				/// <summary>
				/// The optional text defaults to null.
				/// </summary>
				public StringKey(string key, string str = null) : base(key, str)
				{ }

				 /// <summary>
				 /// A string converts to a StringKey with null text.
				 /// </summary>
				 public static implicit operator StringKey(string key)
				{
					return new StringKey(key);
				}


			}

			/// <summary>
			/// All keys in strings for Dupline
			/// </summary>
			public partial class AllKey : AllKeysBase
            { 
                /// <summary>
                /// Consructor
                /// </summary>
                public AllKey() : base(false) 
                { }
            }

            /// <summary>
            /// Records for Simple
            /// </summary>
            public static partial class Simple
            {
                /// <summary>
                /// All keys for Simple
                /// </summary>
                public static readonly AllKey AllKeys = new AllKey();

                /// <summary>
                /// Records for B4XLS4
                /// </summary>
                public static class B4XLS4
                {
                    /// <summary>
                    /// Key for Description
                    /// </summary>
                    public static readonly Key Description = "Description";
                    
                    /// <summary>
                    /// All keys for B4XLS4
                    /// </summary>
                    public static readonly AllKey AllKeys = new AllKey();
                    
                    /// <summary>
                    /// Key with all properties
                    /// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// B4XLS4.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for B4XLS4
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for B4XPIR90
				/// </summary>
				public static class B4XPIR90
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for B4XPIR90
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// B4XPIR90.Description is of this nested type, distinct from B5XPIR90 and
						/// BELPIR90 keys with the same text.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for B4XPIR90
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for B4XTEMDIS
				/// </summary>
				public static class B4XTEMDIS
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for B4XTEMDIS
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// B4XTEMDIS.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for B4XTEMDIS
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for B5XLS4
				/// </summary>
				public static class B5XLS4
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for B5XLS4
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// B5XLS4.Description is of this nested type, distinct from
						/// B4XLS4.Description.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for B5XLS4
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for B5XPIR90
				/// </summary>
				public static class B5XPIR90
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for B5XPIR90
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// B5XPIR90.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for B5XPIR90
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for B5XTEMDIS
				/// </summary>
				public static class B5XTEMDIS
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for B5XTEMDIS
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// B5XTEMDIS.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for B5XTEMDIS
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BACCKEYPADDC
				/// </summary>
				public static class BACCKEYPADDC
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BACCKEYPADDC
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BACCKEYPADDC.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for BACCKEYPADDC
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BDAINVOL
				/// </summary>
				public static class BDAINVOL
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BDAINVOL
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BDAINVOL.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for BDAINVOL
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BDARE13A
				/// </summary>
				public static class BDARE13A
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BDARE13A
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BDARE13A.Description is of this nested type, distinct from
						/// BDERE13A.Description.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for BDARE13A
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BDASSTRI1
				/// </summary>
				public static class BDASSTRI1
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BDASSTRI1
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BDASSTRI1.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for BDASSTRI1
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BDBINCON4
				/// </summary>
				public static class BDBINCON4
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BDBINCON4
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BDBINCON4.Description is of this nested type, distinct from BDBINCON8
						/// and BDDINCON4 keys.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for BDBINCON4
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BDBINCON8
				/// </summary>
				public static class BDBINCON8
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BDBINCON8
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BDBINCON8.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for BDBINCON8
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BDBIOCP8
				/// </summary>
				public static class BDBIOCP8
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BDBIOCP8
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BDBIOCP8.Description is of this nested type, distinct from
						/// BDBIOCP8A.Description.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for BDBIOCP8
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BDBIOCP8A
				/// </summary>
				public static class BDBIOCP8A
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BDBIOCP8A
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BDBIOCP8A.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for BDBIOCP8A
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BDDINCON4
				/// </summary>
				public static class BDDINCON4
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BDDINCON4
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BDDINCON4.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for BDDINCON4
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BDERE13A
				/// </summary>
				public static class BDERE13A
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BDERE13A
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BDERE13A.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }

						 /// <summary>
						 /// A string converts to a StringKey with null text.
						 /// </summary>
						 public static implicit operator StringKey(string key)
					    {
						    return new StringKey(key);
					    }


				    }

				    /// <summary>
				    /// All keys in strings for BDERE13A
				    /// </summary>
				    public partial class AllKey : AllKeysBase
				    { 
                        /// <summary>
                        /// Consructor
                        /// </summary>
                        public AllKey() : base(false) 
                        { }
                    }
				}
				/// <summary>
				/// Records for BELPIR90
				/// </summary>
				public static partial class BELPIR90
				{
					/// <summary>
					/// Key for Description
					/// </summary>
					public static readonly Key Description = "Description";
					
					/// <summary>
					/// All keys for BELPIR90
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
					
					/// <summary>
					/// Key with all properties
					/// </summary>
					public partial class Key : BaseKey
					{
						/// <summary>
						/// BELPIR90.Description is of this nested type because it shadows
						/// Dupline.Key.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base(key, oldResxKey)
						{ }

						/// <summary>
						/// Runs when Description is initialised and gives it a null old key.
						/// </summary>
						public static implicit operator Key(string key)
						{
							return new Key(key);
						}
				    }

				    /// <summary>
				    /// Key with all properties
				    /// </summary>
				    public partial class StringKey : BaseStringKey
				    {
					    /// <summary>
					    /// The optional text defaults to null, as in the other StringKey classes.
					    /// </summary>
					    public StringKey(string key, string str = null) : base(key, str)
					    { }
				    }
				}
            }
        }
    }
}
#pragma warning restore
