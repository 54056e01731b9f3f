namespace FENTATIA.Localization.Keys {

	public static partial class Windows
	{
		/// <summary>Views</summary>
		/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views"/>
		public static partial class Views
		{
			/// <summary>ModulesView</summary>
			/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView"/>
			public static partial class ModulesView
			{
				/// <summary>ModulesView.Panels</summary>
				/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels"/>
				public static partial class Panels
				{
					/// <summary>ModulesView.Panels.ModulesPanel</summary>
					/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.ModulesPanel"/>
					public static partial class ModulesPanel
					{
						/// <summary>ModulesView.Panels.ModulesPanel.ContextMenu</summary>
						/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.ModulesPanel.ContextMenu"/>
						public static partial class ContextMenu
						{
							/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
							public class Key : BaseKey
							{
								/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
								public static implicit operator Key(string key)
								{
									// A field initialised from a string literal resolves "Key" to
									// the nearest enclosing class that declares one, so keys in
									// this class become this nested Key type rather than an outer
									// one. Each conversion builds a new instance, so two fields
									// with equal text are still separate objects.
									return new Key(key);
								}
								/// <summary>Creation of key object instance.</summary>
								public Key(string key, BaseKey oldResxKey = null)
									: base(key, oldResxKey){
								}
							}

							/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
							public class StringKey : BaseStringKey
							{
								/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
								public static implicit operator StringKey(string key)
								{
									// The conversion always leaves the string argument at its
									// default of null. Only a direct constructor call can supply
									// one.
									return new StringKey(key);
								}
								/// <summary>Creation of key object instance.</summary>
								public StringKey(string key, string str = null)
									: base(key, str){
								}
							}
							/// <summary>Class collecting all keys in one array.</summary>
							public class AllKey : FENTATIA.Localization.AllKeysBase
							{
								/// <summary>Parameterless Constructor</summary>
								public AllKey() : base(false) { }
							}
						}

						/// <summary>ModulesView.Panels.ModulesPanel.FilterOptions</summary>
						/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.ModulesPanel.FilterOptions"/>
						public static class FilterOptions
						{
							/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
							public class Key : BaseKey
							{
								/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
								public static implicit operator Key(string key)
								{
									// This conversion never passes an old resx key. A key that
									// must carry one has to be built with the constructor instead
									// of a literal.
									return new Key(key);
								}
								/// <summary>Creation of key object instance.</summary>
								public Key(string key, BaseKey oldResxKey = null)
									: base(key, oldResxKey){
								}
							}

							/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
							public class StringKey : BaseStringKey
							{
								/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
								public static implicit operator StringKey(string key)
								{
									// A null string still yields a new StringKey object, never a
									// null reference. What the base class does with the null text
									// is decided there.
									return new StringKey(key);
								}
								/// <summary>Creation of key object instance.</summary>
								public StringKey(string key, string str = null)
									: base(key, str){
								}
							}
							/// <summary>Class collecting all keys in one array.</summary>
							public class AllKey : FENTATIA.Localization.AllKeysBase
							{
								/// <summary>Parameterless Constructor</summary>
								public AllKey() : base(false) { }
							}
							/// <summary>Title</summary>
							public static readonly Key Title = "Title";
							/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.ModulesPanel.FilterOptions"/>).</summary>
							public static readonly AllKey AllKeys = new AllKey();

							/// <summary>SelectModules</summary>
							/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.ModulesPanel.FilterOptions.SelectModules"/>
							public static class SelectModules
							{
								/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
								public class Key : BaseKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
									public static implicit operator Key(string key)
									{
										// The literal passed in is the bare member name, such as
										// "HighlightedOnly", not a dotted path. Keys with the same
										// text in different classes differ only by their Key type.
										return new Key(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public Key(string key, BaseKey oldResxKey = null)
										: base(key, oldResxKey){
									}
								}

								/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
								public class StringKey : BaseStringKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
									public static implicit operator StringKey(string key)
									{
										// This produces the StringKey type of this class. A
										// literal assigned to a StringKey field here binds to this
										// operator, not to an outer class's one.
										return new StringKey(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public StringKey(string key, string str = null)
										: base(key, str){
									}
								}
								/// <summary>Class collecting all keys in one array.</summary>
								public class AllKey : FENTATIA.Localization.AllKeysBase
								{
									/// <summary>Parameterless Constructor</summary>
									public AllKey() : base(false) { }
								}
								/// <summary>HighlightedOnly</summary>
								public static readonly Key HighlightedOnly = "HighlightedOnly";
								/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.ModulesPanel.FilterOptions.SelectModules"/>).</summary>
								public static readonly AllKey AllKeys = new AllKey();
							}

							/// <summary>GroupBy</summary>
							/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.ModulesPanel.FilterOptions.GroupBy"/>
							public static class GroupBy
							{
								/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
								public class Key : BaseKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
									public static implicit operator Key(string key)
									{
										// "Location" appears both here and under the signals
										// panel's GroupBy. Each becomes a different Key type
										// because each class declares its own.
										return new Key(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public Key(string key, BaseKey oldResxKey = null)
										: base(key, oldResxKey){
									}
								}

								/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
								public class StringKey : BaseStringKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
									public static implicit operator StringKey(string key)
									{
										// The conversion leaves the text null; only a constructor
										// call can supply it.
										return new StringKey(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public StringKey(string key, string str = null)
										: base(key, str){
									}
								}
								/// <summary>Class collecting all keys in one array.</summary>
								public class AllKey : FENTATIA.Localization.AllKeysBase
								{
									/// <summary>Parameterless Constructor</summary>
									public AllKey() : base(false) { }
								}
								/// <summary>Subnet</summary>
								public static readonly Key Subnet = "Subnet";

								/// <summary>Location</summary>
								public static readonly Key Location = "Location";
								/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.ModulesPanel.FilterOptions.GroupBy"/>).</summary>
								public static readonly AllKey AllKeys = new AllKey();
							}
						}

						/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
						public class Key : BaseKey
						{
							/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
							public static implicit operator Key(string key)
							{
								// This Key type covers fields placed directly in ModulesPanel. The
								// nested classes declare their own Key and do not use this one.
								return new Key(key);
							}
							/// <summary>Creation of key object instance.</summary>
							public Key(string key, BaseKey oldResxKey = null)
								: base(key, oldResxKey){
							}
						}

						/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
						public class StringKey : BaseStringKey
						{
							/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
							public static implicit operator StringKey(string key)
							{
								// This StringKey is shadowed inside every nested class that
								// declares its own StringKey.
								return new StringKey(key);
							}
							/// <summary>Creation of key object instance.</summary>
							public StringKey(string key, string str = null)
								: base(key, str){
							}
						}
						/// <summary>Class collecting all keys in one array.</summary>
						public class AllKey : FENTATIA.Localization.AllKeysBase
						{
							/// <summary>Parameterless Constructor</summary>
							public AllKey() : base(false) { }
						}
					}

					/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
					public class Key : BaseKey
					{
						/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
						public static implicit operator Key(string key)
						{
							// This type is used for keys declared directly in Panels. ModulesPanel
							// and SignalsPanel each hide it with their own Key class.
							return new Key(key);
						}
						/// <summary>Creation of key object instance.</summary>
						public Key(string key, BaseKey oldResxKey = null)
							: base(key, oldResxKey){
						}
					}

					/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
					public class StringKey : BaseStringKey
					{
						/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
						public static implicit operator StringKey(string key)
						{
							// Like the other conversions, this never returns null and never sets
							// the text.
							return new StringKey(key);
						}
						/// <summary>Creation of key object instance.</summary>
						public StringKey(string key, string str = null)
							: base(key, str){
						}
					}
					/// <summary>Class collecting all keys in one array.</summary>
					public class AllKey : FENTATIA.Localization.AllKeysBase
					{
						/// <summary>Parameterless Constructor</summary>
						public AllKey() : base(false) { }
					}

					/// <summary>SignalsPanel</summary>
					/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel"/>
					public static class SignalsPanel
					{
						/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
						public class Key : BaseKey
						{
							/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
							public static implicit operator Key(string key)
							{
								// SignalsPanel sits inside ModulesPanel, so without this
								// declaration its literals would become ModulesPanel.Key instead.
								return new Key(key);
							}
							/// <summary>Creation of key object instance.</summary>
							public Key(string key, BaseKey oldResxKey = null)
								: base(key, oldResxKey){
							}
						}

						/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
						public class StringKey : BaseStringKey
						{
							/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
							public static implicit operator StringKey(string key)
							{
								// The conversion always leaves the string at null.
								return new StringKey(key);
							}
							/// <summary>Creation of key object instance.</summary>
							public StringKey(string key, string str = null)
								: base(key, str){
							}
						}
						/// <summary>Class collecting all keys in one array.</summary>
						public class AllKey : FENTATIA.Localization.AllKeysBase
						{
							/// <summary>Parameterless Constructor</summary>
							public AllKey() : base(false) { }
						}
						/// <summary>PanelTitle</summary>
						public static readonly Key PanelTitle = "PanelTitle";
						/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel"/>).</summary>
						public static readonly AllKey AllKeys = new AllKey();

						/// <summary>SignalProperties</summary>
						/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.SignalProperties"/>
						public static class SignalProperties
						{
							/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
							public class Key : BaseKey
							{
								/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
								public static implicit operator Key(string key)
								{
									// "Name" and the Bacnet-prefixed members are converted through
									// this operator into SignalProperties.Key.
									return new Key(key);
								}
								/// <summary>Creation of key object instance.</summary>
								public Key(string key, BaseKey oldResxKey = null)
									: base(key, oldResxKey){
								}
							}

							/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
							public class StringKey : BaseStringKey
							{
								/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
								public static implicit operator StringKey(string key)
								{
									// Every call creates a new object, leaving the text null.
									return new StringKey(key);
								}
								/// <summary>Creation of key object instance.</summary>
								public StringKey(string key, string str = null)
									: base(key, str){
								}
							}
							/// <summary>Class collecting all keys in one array.</summary>
							public class AllKey : FENTATIA.Localization.AllKeysBase
							{
								/// <summary>Parameterless Constructor</summary>
								public AllKey() : base(false) { }
							}
							/// <summary>Name</summary>
							public static readonly Key Name = "Name";

							/// <summary>BacnetObjectType</summary>
							public static readonly Key BacnetObjectType = "BacnetObjectType";

							/// <summary>BacnetInstanceNumber</summary>
							public static readonly Key BacnetInstanceNumber = "BacnetInstanceNumber";

							/// <summary>BacnetVisibility</summary>
							public static readonly Key BacnetVisibility = "BacnetVisibility";
							/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.SignalProperties"/>).</summary>
							public static readonly AllKey AllKeys = new AllKey();

							/// <summary>Bacnet</summary>
							/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.SignalProperties.Bacnet"/>
							public static class Bacnet
							{
								/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
								public class Key : BaseKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
									public static implicit operator Key(string key)
									{
										// ObjectType, ObjectIdentifier and Visible bind here, not
										// to SignalProperties.Key, because Bacnet declares its own
										// Key.
										return new Key(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public Key(string key, BaseKey oldResxKey = null)
										: base(key, oldResxKey){
									}
								}

								/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
								public class StringKey : BaseStringKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
									public static implicit operator StringKey(string key)
									{
										// The conversion always leaves the string null.
										return new StringKey(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public StringKey(string key, string str = null)
										: base(key, str){
									}
								}
								/// <summary>Class collecting all keys in one array.</summary>
								public class AllKey : FENTATIA.Localization.AllKeysBase
								{
									/// <summary>Parameterless Constructor</summary>
									public AllKey() : base(false) { }
								}
								/// <summary>ObjectType</summary>
								public static readonly Key ObjectType = "ObjectType";

								/// <summary>ObjectIdentifier</summary>
								public static readonly Key ObjectIdentifier = "ObjectIdentifier";

								/// <summary>Visible</summary>
								public static readonly Key Visible = "Visible";
								/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.SignalProperties.Bacnet"/>).</summary>
								public static readonly AllKey AllKeys = new AllKey();
							}
						}

						/// <summary>ContextMenu</summary>
						/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.ContextMenu"/>
						public static class ContextMenu
						{
							/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
							public class Key : BaseKey
							{
								/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
								public static implicit operator Key(string key)
								{
									// This ContextMenu.Key is separate from the one under
									// ModulesPanel, even though both classes share the name.
									return new Key(key);
								}
								/// <summary>Creation of key object instance.</summary>
								public Key(string key, BaseKey oldResxKey = null)
									: base(key, oldResxKey){
								}
							}

							/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
							public class StringKey : BaseStringKey
							{
								/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
								public static implicit operator StringKey(string key)
								{
									// The conversion leaves the text null.
									return new StringKey(key);
								}
								/// <summary>Creation of key object instance.</summary>
								public StringKey(string key, string str = null)
									: base(key, str){
								}
							}
							/// <summary>Class collecting all keys in one array.</summary>
							public class AllKey : FENTATIA.Localization.AllKeysBase
							{
								/// <summary>Parameterless Constructor</summary>
								public AllKey() : base(false) { }
							}
							/// <summary>SetOccupied</summary>
							public static readonly Key SetOccupied = "SetOccupied";

							/// <summary>SetFree</summary>
							public static readonly Key SetFree = "SetFree";

							/// <summary>ResetCounter</summary>
							public static readonly Key ResetCounter = "ResetCounter";
							/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.ContextMenu"/>).</summary>
							public static readonly AllKey AllKeys = new AllKey();

							/// <summary>ShowWhoUses</summary>
							/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.ContextMenu.ShowWhoUses"/>
							public static class ShowWhoUses
							{
								/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
								public class Key : BaseKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
									public static implicit operator Key(string key)
									{
										// ThisSignalOnly, ThisSignalToo and ResetAll convert
										// through this operator into ShowWhoUses.Key.
										return new Key(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public Key(string key, BaseKey oldResxKey = null)
										: base(key, oldResxKey){
									}
								}

								/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
								public class StringKey : BaseStringKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
									public static implicit operator StringKey(string key)
									{
										// Each conversion allocates a new object with null text.
										return new StringKey(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public StringKey(string key, string str = null)
										: base(key, str){
									}
								}
								/// <summary>Class collecting all keys in one array.</summary>
								public class AllKey : FENTATIA.Localization.AllKeysBase
								{
									/// <summary>Parameterless Constructor</summary>
									public AllKey() : base(false) { }
								}
								/// <summary>ThisSignalOnly</summary>
								public static readonly Key ThisSignalOnly = "ThisSignalOnly";

								/// <summary>ThisSignalToo</summary>
								public static readonly Key ThisSignalToo = "ThisSignalToo";

								/// <summary>ResetAll</summary>
								public static readonly Key ResetAll = "ResetAll";
								/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.ContextMenu.ShowWhoUses"/>).</summary>
								public static readonly AllKey AllKeys = new AllKey();
							}
						}

						/// <summary>FilterOptions</summary>
						/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.FilterOptions"/>
						public static class FilterOptions
						{
							/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
							public class Key : BaseKey
							{
								/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
								public static implicit operator Key(string key)
								{
									// "Title" also exists in ModulesPanel.FilterOptions. Each
									// becomes its own Key type.
									return new Key(key);
								}
								/// <summary>Creation of key object instance.</summary>
								public Key(string key, BaseKey oldResxKey = null)
									: base(key, oldResxKey){
								}
							}

							/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
							public class StringKey : BaseStringKey
							{
								/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
								public static implicit operator StringKey(string key)
								{
									// The conversion leaves the text null.
									return new StringKey(key);
								}
								/// <summary>Creation of key object instance.</summary>
								public StringKey(string key, string str = null)
									: base(key, str){
								}
							}
							/// <summary>Class collecting all keys in one array.</summary>
							public class AllKey : FENTATIA.Localization.AllKeysBase
							{
								/// <summary>Parameterless Constructor</summary>
								public AllKey() : base(false) { }
							}
							/// <summary>Title</summary>
							public static readonly Key Title = "Title";
							/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.FilterOptions"/>).</summary>
							public static readonly AllKey AllKeys = new AllKey();

							/// <summary>SelectSignals</summary>
							/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.FilterOptions.SelectSignals"/>
							public static class SelectSignals
							{
								/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
								public class Key : BaseKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
									public static implicit operator Key(string key)
									{
										// UsedOnly and InHighlightedModulesOnly bind to this type.
										return new Key(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public Key(string key, BaseKey oldResxKey = null)
										: base(key, oldResxKey){
									}
								}

								/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
								public class StringKey : BaseStringKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
									public static implicit operator StringKey(string key)
									{
										// Each conversion allocates a new object with null text.
										return new StringKey(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public StringKey(string key, string str = null)
										: base(key, str){
									}
								}
								/// <summary>Class collecting all keys in one array.</summary>
								public class AllKey : FENTATIA.Localization.AllKeysBase
								{
									/// <summary>Parameterless Constructor</summary>
									public AllKey() : base(false) { }
								}
								/// <summary>UsedOnly</summary>
								public static readonly Key UsedOnly = "UsedOnly";

								/// <summary>InHighlightedModulesOnly</summary>
								public static readonly Key InHighlightedModulesOnly = "InHighlightedModulesOnly";
								/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.FilterOptions.SelectSignals"/>).</summary>
								public static readonly AllKey AllKeys = new AllKey();
							}

							/// <summary>GroupBy</summary>
							/// <seealso cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.FilterOptions.GroupBy"/>
							public static class GroupBy
							{
								/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
								public class Key : BaseKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
									public static implicit operator Key(string key)
									{
										// Module and Location here are
										// SignalsPanel.FilterOptions.GroupBy.Key instances.
										return new Key(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public Key(string key, BaseKey oldResxKey = null)
										: base(key, oldResxKey){
									}
								}

								/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
								public class StringKey : BaseStringKey
								{
									/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
									public static implicit operator StringKey(string key)
									{
										// Each conversion allocates a new object with null text.
										return new StringKey(key);
									}
									/// <summary>Creation of key object instance.</summary>
									public StringKey(string key, string str = null)
										: base(key, str){
									}
								}
								/// <summary>Class collecting all keys in one array.</summary>
								public class AllKey : FENTATIA.Localization.AllKeysBase
								{
									/// <summary>Parameterless Constructor</summary>
									public AllKey() : base(false) { }
								}
								/// <summary>Module</summary>
								public static readonly Key Module = "Module";

								/// <summary>Location</summary>
								public static readonly Key Location = "Location";
								/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Views.ModulesView.Panels.SignalsPanel.FilterOptions.GroupBy"/>).</summary>
								public static readonly AllKey AllKeys = new AllKey();
							}
						}
					}
				}
			}

			/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
			public class Key : BaseKey
			{
				/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
				public static implicit operator Key(string key)
				{
					// This is Views.Key. It is hidden by ModulesView and by every class below it
					// that declares its own Key.
					return new Key(key);
				}
				/// <summary>Creation of key object instance.</summary>
				public Key(string key, BaseKey oldResxKey = null)
					: base(key, oldResxKey){
				}
			}

			/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
			public class StringKey : BaseStringKey
			{
				/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
				public static implicit operator StringKey(string key)
				{
					// Each conversion allocates a new object with null text.
					return new StringKey(key);
				}
				/// <summary>Creation of key object instance.</summary>
				public StringKey(string key, string str = null)
					: base(key, str){
				}
			}
			/// <summary>Class collecting all keys in one array.</summary>
			public class AllKey : FENTATIA.Localization.AllKeysBase
			{
				/// <summary>Parameterless Constructor</summary>
				public AllKey() : base(false) { }
			}
		}

		/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
		public class Key : BaseKey
		{
			/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
			public static implicit operator Key(string key)
			{
				// Windows.Key is the type that Carpark.ManagerWindow's fields resolve to when
				// neither ManagerWindow nor Carpark declares a Key in its own partial part. The
				// same applies to ProjectName, which calls the constructor directly rather than
				// converting a literal.
				return new Key(key);
			}
			/// <summary>Creation of key object instance.</summary>
			public Key(string key, BaseKey oldResxKey = null)
				: base(key, oldResxKey){
			}
		}

		/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
		public class StringKey : BaseStringKey
		{
			/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
			public static implicit operator StringKey(string key)
			{
				// Each conversion allocates a new object with null text.
				return new StringKey(key);
			}
			/// <summary>Creation of key object instance.</summary>
			public StringKey(string key, string str = null)
				: base(key, str){
			}
		}
		/// <summary>Class collecting all keys in one array.</summary>
		public class AllKey : FENTATIA.Localization.AllKeysBase
		{
			/// <summary>Parameterless Constructor</summary>
			public AllKey() : base(false) { }
		}

		/// <summary>ImportModuleLoRa</summary>
		/// <seealso cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa"/>
		public static class ImportModuleLoRa
		{
			/// <summary>Info</summary>
			/// <seealso cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa.Info"/>
			public static class Info
			{
				/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
				public class Key : BaseKey
				{
					/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
					public static implicit operator Key(string key)
					{
						// InstrumentImported, ModuleCreated, Added and Deleted bind to this
						// Info.Key.
						return new Key(key);
					}
					/// <summary>Creation of key object instance.</summary>
					public Key(string key, BaseKey oldResxKey = null)
						: base(key, oldResxKey){
					}
				}

				/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
				public class StringKey : BaseStringKey
				{
					/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
					public static implicit operator StringKey(string key)
					{
						// Each conversion allocates a new object with null text.
						return new StringKey(key);
					}
					/// <summary>Creation of key object instance.</summary>
					public StringKey(string key, string str = null)
						: base(key, str){
					}
				}
				/// <summary>Class collecting all keys in one array.</summary>
				public class AllKey : FENTATIA.Localization.AllKeysBase
				{
					/// <summary>Parameterless Constructor</summary>
					public AllKey() : base(false) { }
				}
				/// <summary>InstrumentImported</summary>
				public static readonly Key InstrumentImported = "InstrumentImported";

				/// <summary>ModuleCreated</summary>
				public static readonly Key ModuleCreated = "ModuleCreated";

				/// <summary>Added</summary>
				public static readonly Key Added = "Added";

				/// <summary>Deleted</summary>
				public static readonly Key Deleted = "Deleted";
				/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa.Info"/>).</summary>
				public static readonly AllKey AllKeys = new AllKey();
			}

			/// <summary>Ask</summary>
			/// <seealso cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa.Ask"/>
			public static class Ask
			{
				/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
				public class Key : BaseKey
				{
					/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
					public static implicit operator Key(string key)
					{
						// FileSkipped and LoRaNetworkNotConfigured also exist under Warnings. Here
						// they are Ask.Key instances, which are distinct types from those.
						return new Key(key);
					}
					/// <summary>Creation of key object instance.</summary>
					public Key(string key, BaseKey oldResxKey = null)
						: base(key, oldResxKey){
					}
				}

				/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
				public class StringKey : BaseStringKey
				{
					/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
					public static implicit operator StringKey(string key)
					{
						// Each conversion allocates a new object with null text.
						return new StringKey(key);
					}
					/// <summary>Creation of key object instance.</summary>
					public StringKey(string key, string str = null)
						: base(key, str){
					}
				}
				/// <summary>Class collecting all keys in one array.</summary>
				public class AllKey : FENTATIA.Localization.AllKeysBase
				{
					/// <summary>Parameterless Constructor</summary>
					public AllKey() : base(false) { }
				}
				/// <summary>FileSkipped</summary>
				public static readonly Key FileSkipped = "FileSkipped";

				/// <summary>LoRaNetworkNotConfigured</summary>
				public static readonly Key LoRaNetworkNotConfigured = "LoRaNetworkNotConfigured";
				/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa.Ask"/>).</summary>
				public static readonly AllKey AllKeys = new AllKey();
			}

			/// <summary>Warnings</summary>
			/// <seealso cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa.Warnings"/>
			public static class Warnings
			{
				/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
				public class Key : BaseKey
				{
					/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
					public static implicit operator Key(string key)
					{
						// Warnings repeats member names from Ask. Its own Key type keeps them
						// apart.
						return new Key(key);
					}
					/// <summary>Creation of key object instance.</summary>
					public Key(string key, BaseKey oldResxKey = null)
						: base(key, oldResxKey){
					}
				}

				/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
				public class StringKey : BaseStringKey
				{
					/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
					public static implicit operator StringKey(string key)
					{
						// Each conversion allocates a new object with null text.
						return new StringKey(key);
					}
					/// <summary>Creation of key object instance.</summary>
					public StringKey(string key, string str = null)
						: base(key, str){
					}
				}
				/// <summary>Class collecting all keys in one array.</summary>
				public class AllKey : FENTATIA.Localization.AllKeysBase
				{
					/// <summary>Parameterless Constructor</summary>
					public AllKey() : base(false) { }
				}
				/// <summary>FileSkipped</summary>
				public static readonly Key FileSkipped = "FileSkipped";

				/// <summary>InstrumentAlreadyPresent</summary>
				public static readonly Key InstrumentAlreadyPresent = "InstrumentAlreadyPresent";

				/// <summary>LoRaNetworkNotConfigured</summary>
				public static readonly Key LoRaNetworkNotConfigured = "LoRaNetworkNotConfigured";

				/// <summary>ContextChanged</summary>
				public static readonly Key ContextChanged = "ContextChanged";
				/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa.Warnings"/>).</summary>
				public static readonly AllKey AllKeys = new AllKey();
			}

			/// <summary>Errors</summary>
			/// <seealso cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa.Errors"/>
			public static class Errors
			{
				/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
				public class Key : BaseKey
				{
					/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
					public static implicit operator Key(string key)
					{
						// All eight error keys convert through this operator into Errors.Key.
						return new Key(key);
					}
					/// <summary>Creation of key object instance.</summary>
					public Key(string key, BaseKey oldResxKey = null)
						: base(key, oldResxKey){
					}
				}

				/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
				public class StringKey : BaseStringKey
				{
					/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
					public static implicit operator StringKey(string key)
					{
						// Each conversion allocates a new object with null text.
						return new StringKey(key);
					}
					/// <summary>Creation of key object instance.</summary>
					public StringKey(string key, string str = null)
						: base(key, str){
					}
				}
				/// <summary>Class collecting all keys in one array.</summary>
				public class AllKey : FENTATIA.Localization.AllKeysBase
				{
					/// <summary>Parameterless Constructor</summary>
					public AllKey() : base(false) { }
				}
				/// <summary>FileEmpty</summary>
				public static readonly Key FileEmpty = "FileEmpty";

				/// <summary>SomeErrorHasOccurred</summary>
				public static readonly Key SomeErrorHasOccurred = "SomeErrorHasOccurred";

				/// <summary>FileInUse</summary>
				public static readonly Key FileInUse = "FileInUse";

				/// <summary>FileInvalid</summary>
				public static readonly Key FileInvalid = "FileInvalid";

				/// <summary>PathInvalid</summary>
				public static readonly Key PathInvalid = "PathInvalid";

				/// <summary>ModuleInvalid</summary>
				public static readonly Key ModuleInvalid = "ModuleInvalid";

				/// <summary>NetworkNotConfigured</summary>
				public static readonly Key NetworkNotConfigured = "NetworkNotConfigured";

				/// <summary>ModuleLoraNotFound</summary>
				public static readonly Key ModuleLoraNotFound = "ModuleLoraNotFound";
				/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa.Errors"/>).</summary>
				public static readonly AllKey AllKeys = new AllKey();
			}

			/// <summary>Window</summary>
			/// <seealso cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa.Window"/>
			public static class Window
			{
				/// <summary>Key class for parsing strings into keys with <see cref="string"/>.</summary>
				public class Key : BaseKey
				{
					/// <summary>Override for parsing strings into keys with <see cref="string"/>.</summary>
					public static implicit operator Key(string key)
					{
						// WindowTitle here is Window.Key, separate from Carpark.ManagerWindow's
						// WindowTitle, which uses a different Key type.
						return new Key(key);
					}
					/// <summary>Creation of key object instance.</summary>
					public Key(string key, BaseKey oldResxKey = null)
						: base(key, oldResxKey){
					}
				}

				/// <summary>Key class for strings and parsing strings into keys with <see cref="string"/>.</summary>
				public class StringKey : BaseStringKey
				{
					/// <summary>Override for parsing strings into keys with <see cref="string"/> type.</summary>
					public static implicit operator StringKey(string key)
					{
						// Each conversion allocates a new object with null text.
						return new StringKey(key);
					}
					/// <summary>Creation of key object instance.</summary>
					public StringKey(string key, string str = null)
						: base(key, str){
					}
				}
				/// <summary>Class collecting all keys in one array.</summary>
				public class AllKey : FENTATIA.Localization.AllKeysBase
				{
					/// <summary>Parameterless Constructor</summary>
					public AllKey() : base(false) { }
				}
				/// <summary>WindowTitle</summary>
				public static readonly Key WindowTitle = "WindowTitle";

				/// <summary>CompletedWithoutErrors</summary>
				public static readonly Key CompletedWithoutErrors = "CompletedWithoutErrors";

				/// <summary>ResultImportConfiguration</summary>
				public static readonly Key ResultImportConfiguration = "ResultImportConfiguration";

				/// <summary>ConfigurationName</summary>
				public static readonly Key ConfigurationName = "ConfigurationName";

				/// <summary>DevEUI</summary>
				public static readonly Key DevEUI = "DevEUI";

				/// <summary>NewTimeStamp</summary>
				public static readonly Key NewTimeStamp = "NewTimeStamp";

				/// <summary>CurrentTimeStamp</summary>
				public static readonly Key CurrentTimeStamp = "CurrentTimeStamp";

				/// <summary>NewDevices</summary>
				public static readonly Key NewDevices = "NewDevices";

				/// <summary>DevicesToMerge</summary>
				public static readonly Key DevicesToMerge = "DevicesToMerge";
				/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.ImportModuleLoRa.Window"/>).</summary>
				public static readonly AllKey AllKeys = new AllKey();
			}
		}

		/// <summary>Carpark</summary>
		/// <seealso cref="FENTATIA.Localization.Keys.Windows.Carpark"/>
		public static partial class Carpark
		{
			/// <summary>ManagerWindow</summary>
			/// <seealso cref="FENTATIA.Localization.Keys.Windows.Carpark.ManagerWindow"/>
			public static partial class ManagerWindow
			{
				/// <summary>WindowTitle</summary>
				public static readonly Key WindowTitle = "WindowTitle";

				/// <summary>ProjectName</summary>
				public static readonly Key ProjectName = new Key("ProjectName");

				/// <summary>MacAddress</summary>
				public static readonly Key MacAddress = "MacAddress";

				/// <summary>WanIpAddress</summary>
				public static readonly Key WanIpAddress = "WanIpAddress";

				/// <summary>LanIpAddress</summary>
				public static readonly Key LanIpAddress = "LanIpAddress";

				/// <summary>Compiled</summary>
				public static readonly Key Compiled = "Compiled";

				/// <summary>Controllers</summary>
				public static readonly Key Controllers = "Controllers";
				/// <summary>Key that contains all keys listed in the outer class (<see cref="FENTATIA.Localization.Keys.Windows.Carpark.ManagerWindow"/>).</summary>
				public static readonly AllKey AllKeys = new AllKey();
			}
		}
	}
}
