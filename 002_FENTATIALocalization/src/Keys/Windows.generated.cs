namespace FENTATIA.Localization.Keys
{
#pragma warning disable 1591

	/// <summary>
	/// //Windows localization keys container
	/// </summary>
	public static partial class Windows
	{
		public static partial class Views
		{
			public static partial class LocationsView
			{
				public static partial class MainPanel
				{
					public static partial class FilterOptions
					{
						/// <summary>
						/// Each key container declares its own Key, StringKey and AllKey types. An
						/// unqualified "Key" inside a container refers to that container's own
						/// nested type, not to an outer one.
						/// </summary>
						public class Key : FENTATIA.Localization.Keys.BaseKey
						{
							/// <summary>
							/// Initialize a new instance of the <see cref="Key" /> class.
							/// </summary>
							/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
							/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
							public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
								: base(key, oldResxKey)
							{
								
							}
							
							/// <summary>
							/// The conversion builds a Key with no old resx key, so fields assigned
							/// from a plain string literal never fall back to an older
							/// resource-based key.
							/// </summary>
							public static implicit operator Key(string key) => new Key(key);
						}
						
						public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
						{
							/// <summary>
							/// Initialize a new instance of the <see cref="StringKey" /> class.
							/// </summary>
							/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
							/// <param name="str">Optional string value.</param>
							public StringKey(string key, string str = null)
								: base(key, str)
							{
								
							}
							
							public static implicit operator StringKey(string key) => new StringKey(key);
						}
						
						/// <summary>
						/// Container class which will hold <see cref="Key"/> keys.
						/// </summary>
						public class AllKey : AllKeysBase
						{
							/// <summary>
							/// Every AllKey here passes false to the base constructor. Keep the
							/// argument the same when adding containers so they behave like their
							/// siblings.
							/// </summary>
							public AllKey()
								: base(false)
							{
							}
						}

					}

					public static partial class ContextMenu
					{
					    /// <summary>
						/// Container class which will hold <see cref="Key"/> keys.
						/// </summary>
						public static readonly AllKey AllKeys = new AllKey();

						public static class AddFunction
						{
							/// <summary>
							/// This Key resolves to AddFunction.Key, declared further down in this
							/// class, because a nested type of the enclosing class wins name lookup
							/// over the outer ContextMenu.Key.
							/// </summary>
							public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.Title);
							
							/// <summary>
							/// BasicFunction has no nested container of its own, unlike the entries
							/// below, so only this single key exists for it.
							/// </summary>
							public static readonly Key BasicFunction = new Key("BasicFunction", Common.Actions.ContextMenu.AddFunction.BasicFunction);
							
							/// <summary>
							/// Container class which will hold <see cref="Key"/> keys.
							/// </summary>
							public static readonly AllKey AllKeys = new AllKey();

							/// <summary>
							/// Each function type gets its own static class, so every one can reuse
							/// the identifier "Title" without a name clash. Only the enclosing
							/// class tells the Title keys apart in code.
							/// </summary>
							public static class Alarm
							{
								/// <summary>
								/// This Key is Alarm.Key, not AddFunction.Key. The older key comes
								/// from the matching nested class under
								/// Common.Actions.ContextMenu.AddFunction.
								/// </summary>
								public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.Alarm.Title);
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public static readonly AllKey AllKeys = new AllKey();

								/// <summary>
								/// This Key type is separate from AddFunction.Key even though it is
								/// declared the same way. Values of one are not assignable to the
								/// other without a conversion.
								/// </summary>
								public class Key : FENTATIA.Localization.Keys.BaseKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="Key" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
									public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
										: base(key, oldResxKey)
									{
										
									}
									
									public static implicit operator Key(string key) => new Key(key);
								}
								
								public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="StringKey" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="str">Optional string value.</param>
									public StringKey(string key, string str = null)
										: base(key, str)
									{
										
									}
									
									public static implicit operator StringKey(string key) => new StringKey(key);
								}
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public class AllKey : AllKeysBase
								{
									public AllKey()
										: base(false)
									{
									}
								}

							}

							public static class CarPark
							{
								/// <summary>
								/// This key follows the same pattern as Alarm.Title, linking to the
								/// CarPark entry under Common.Actions.ContextMenu.AddFunction.
								/// </summary>
								public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.CarPark.Title);
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public static readonly AllKey AllKeys = new AllKey();

								public class Key : FENTATIA.Localization.Keys.BaseKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="Key" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
									public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
										: base(key, oldResxKey)
									{
										
									}
									
									public static implicit operator Key(string key) => new Key(key);
								}
								
								public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="StringKey" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="str">Optional string value.</param>
									public StringKey(string key, string str = null)
										: base(key, str)
									{
										
									}
									
									public static implicit operator StringKey(string key) => new StringKey(key);
								}
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public class AllKey : AllKeysBase
								{
									public AllKey()
										: base(false)
									{
									}
								}

							}

							public static class Rollerblind
							{
								/// <summary>
								/// This key follows the same pattern as Alarm.Title, linking to the
								/// Rollerblind entry under Common.Actions.ContextMenu.AddFunction.
								/// </summary>
								public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.Rollerblind.Title);
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public static readonly AllKey AllKeys = new AllKey();

								public class Key : FENTATIA.Localization.Keys.BaseKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="Key" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
									public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
										: base(key, oldResxKey)
									{
										
									}
									
									public static implicit operator Key(string key) => new Key(key);
								}
								
								public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="StringKey" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="str">Optional string value.</param>
									public StringKey(string key, string str = null)
										: base(key, str)
									{
										
									}
									
									public static implicit operator StringKey(string key) => new StringKey(key);
								}
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public class AllKey : AllKeysBase
								{
									public AllKey()
										: base(false)
									{
									}
								}

							}

							public static class Temperature
							{
								/// <summary>
								/// This key follows the same pattern as Alarm.Title, linking to the
								/// Temperature entry under Common.Actions.ContextMenu.AddFunction.
								/// </summary>
								public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.Temperature.Title);
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public static readonly AllKey AllKeys = new AllKey();

								public class Key : FENTATIA.Localization.Keys.BaseKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="Key" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
									public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
										: base(key, oldResxKey)
									{
										
									}
									
									public static implicit operator Key(string key) => new Key(key);
								}
								
								public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="StringKey" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="str">Optional string value.</param>
									public StringKey(string key, string str = null)
										: base(key, str)
									{
										
									}
									
									public static implicit operator StringKey(string key) => new StringKey(key);
								}
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public class AllKey : AllKeysBase
								{
									public AllKey()
										: base(false)
									{
									}
								}

							}

							public static class Timer
							{
								/// <summary>
								/// This key follows the same pattern as Alarm.Title, linking to the
								/// Timer entry under Common.Actions.ContextMenu.AddFunction.
								/// </summary>
								public static readonly Key Title = new Key("Title", Common.Actions.ContextMenu.AddFunction.Timer.Title);
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public static readonly AllKey AllKeys = new AllKey();

								public class Key : FENTATIA.Localization.Keys.BaseKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="Key" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
									public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
										: base(key, oldResxKey)
									{
										
									}
									
									public static implicit operator Key(string key) => new Key(key);
								}
								
								public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="StringKey" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="str">Optional string value.</param>
									public StringKey(string key, string str = null)
										: base(key, str)
									{
										
									}
									
									public static implicit operator StringKey(string key) => new StringKey(key);
								}
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public class AllKey : AllKeysBase
								{
									public AllKey()
										: base(false)
									{
									}
								}

							}
							
							/// <summary>
							/// This is the Key type the AddFunction fields above bind to. Renaming
							/// or removing it would make those fields bind to ContextMenu.Key
							/// instead.
							/// </summary>
							public class Key : FENTATIA.Localization.Keys.BaseKey
							{
								/// <summary>
								/// Initialize a new instance of the <see cref="Key" /> class.
								/// </summary>
								/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
								/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
								public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
									: base(key, oldResxKey)
								{
									
								}
								
								public static implicit operator Key(string key) => new Key(key);
							}
							
							public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
							{
								/// <summary>
								/// Initialize a new instance of the <see cref="StringKey" /> class.
								/// </summary>
								/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
								/// <param name="str">Optional string value.</param>
								public StringKey(string key, string str = null)
									: base(key, str)
								{
									
								}
								
								public static implicit operator StringKey(string key) => new StringKey(key);
							}
							
							/// <summary>
							/// Container class which will hold <see cref="Key"/> keys.
							/// </summary>
							public class AllKey : AllKeysBase
							{
								public AllKey()
									: base(false)
								{
								}
							}

						}

						public static class ShowWhoUses
						{
						    /// <summary>
						    /// These keys are built through the implicit string conversion, so none
						    /// of them carries an old resx key.
						    /// </summary>
						    public static readonly Key ThisLocationOnly = "ThisLocationOnly";
						    public static readonly Key ThisLocationToo = "ThisLocationToo";
						    public static readonly Key LinkedLocationsToo = "LinkedLocationsToo";
						    public static readonly Key NestedLocationsToo = "NestedLocationsToo";
						    /// <summary>
						    /// ResetAll is also declared under the ModulesPanel context menu. The
						    /// two are distinct fields of distinct Key types that happen to share a
						    /// string.
						    /// </summary>
						    public static readonly Key ResetAll = "ResetAll";
							
							/// <summary>
							/// Container class which will hold <see cref="Key"/> keys.
							/// </summary>
							public static readonly AllKey AllKeys = new AllKey();

							/// <summary>
							/// This type is what the ShowWhoUses fields above are typed as.
							/// </summary>
							public class Key : FENTATIA.Localization.Keys.BaseKey
							{
								/// <summary>
								/// Initialize a new instance of the <see cref="Key" /> class.
								/// </summary>
								/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
								/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
								public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
									: base(key, oldResxKey)
								{
									
								}
								
								public static implicit operator Key(string key) => new Key(key);
							}
							
							public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
							{
								/// <summary>
								/// Initialize a new instance of the <see cref="StringKey" /> class.
								/// </summary>
								/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
								/// <param name="str">Optional string value.</param>
								public StringKey(string key, string str = null)
									: base(key, str)
								{
									
								}
								
								public static implicit operator StringKey(string key) => new StringKey(key);
							}
							
							/// <summary>
							/// Container class which will hold <see cref="Key"/> keys.
							/// </summary>
							public class AllKey : AllKeysBase
							{
								public AllKey()
									: base(false)
								{
								}
							}

						}
						
						public class Key : FENTATIA.Localization.Keys.BaseKey
						{
							/// <summary>
							/// Initialize a new instance of the <see cref="Key" /> class.
							/// </summary>
							/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
							/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
							public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
								: base(key, oldResxKey)
							{
								
							}
							
							public static implicit operator Key(string key) => new Key(key);
						}
						
						public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
						{
							/// <summary>
							/// Initialize a new instance of the <see cref="StringKey" /> class.
							/// </summary>
							/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
							/// <param name="str">Optional string value.</param>
							public StringKey(string key, string str = null)
								: base(key, str)
							{
								
							}
							
							public static implicit operator StringKey(string key) => new StringKey(key);
						}
						
						/// <summary>
						/// Container class which will hold <see cref="Key"/> keys.
						/// </summary>
						public class AllKey : AllKeysBase
						{
							public AllKey()
								: base(false)
							{
							}
						}

					}
					
					/// <summary>
					/// This is the Key type for MainPanel-level containers that do not declare
					/// their own, such as the static fields of ContextMenu itself.
					/// </summary>
					public class Key : FENTATIA.Localization.Keys.BaseKey
					{
						/// <summary>
						/// Initialize a new instance of the <see cref="Key" /> class.
						/// </summary>
						/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
						/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
						public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
							: base(key, oldResxKey)
						{
							
						}
						
						public static implicit operator Key(string key) => new Key(key);
					}
					
					public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
					{
						/// <summary>
						/// Initialize a new instance of the <see cref="StringKey" /> class.
						/// </summary>
						/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
						/// <param name="str">Optional string value.</param>
						public StringKey(string key, string str = null)
							: base(key, str)
						{
							
						}
						
						public static implicit operator StringKey(string key) => new StringKey(key);
					}
					
					/// <summary>
					/// Container class which will hold <see cref="Key"/> keys.
					/// </summary>
					public class AllKey : AllKeysBase
					{
						public AllKey()
							: base(false)
						{
						}
					}
				}
			}
			
			public static partial class ModulesView
			{
				/// <summary>
				/// Static fields initialize in textual order, so WindowTitle is assigned before
				/// AllKeys is constructed. Declaring a key after AllKeys would leave it null while
				/// the AllKey constructor runs.
				/// </summary>
				public static readonly Key WindowTitle = "WindowTitle";
				
				/// <summary>
				/// Container class which will hold <see cref="Key"/> keys.
				/// </summary>
				public static readonly AllKey AllKeys = new AllKey();
				
				/// <summary>
				/// This type is shared by fields declared directly in ModulesView. Nested
				/// containers below use their own Key types instead.
				/// </summary>
				public class Key : FENTATIA.Localization.Keys.BaseKey
				{
					/// <summary>
					/// Initialize a new instance of the <see cref="Key" /> class.
					/// </summary>
					/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
					/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
					public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
						: base(key, oldResxKey)
					{
						
					}
					
					public static implicit operator Key(string key) => new Key(key);
				}
				
				public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
				{
					/// <summary>
					/// Initialize a new instance of the <see cref="StringKey" /> class.
					/// </summary>
					/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
					/// <param name="str">Optional string value.</param>
					public StringKey(string key, string str = null)
						: base(key, str)
					{
						
					}
					
					public static implicit operator StringKey(string key) => new StringKey(key);
				}
				
				/// <summary>
				/// Container class which will hold <see cref="Key"/> keys.
				/// </summary>
				public class AllKey : AllKeysBase
				{
					public AllKey()
						: base(false)
					{
					}
				}

				public static partial class Panels
				{
				    /// <summary>
					/// Container class which will hold <see cref="Key"/> keys.
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();

					public static class DebugPanel
					{
						/// <summary>
						/// DebugPanel and LogsPanel both use the string "PanelTitle". They are told
						/// apart only by their enclosing class.
						/// </summary>
						public static readonly Key PanelTitle = "PanelTitle";
						
						/// <summary>
						/// Container class which will hold <see cref="Key"/> keys.
						/// </summary>
						public static readonly AllKey AllKeys = new AllKey();

						public class Key : FENTATIA.Localization.Keys.BaseKey
						{
							/// <summary>
							/// Initialize a new instance of the <see cref="Key" /> class.
							/// </summary>
							/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
							/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
							public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
								: base(key, oldResxKey)
							{
								
							}
							
							public static implicit operator Key(string key) => new Key(key);
						}
						
						public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
						{
							/// <summary>
							/// Initialize a new instance of the <see cref="StringKey" /> class.
							/// </summary>
							/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
							/// <param name="str">Optional string value.</param>
							public StringKey(string key, string str = null)
								: base(key, str)
							{
								
							}
							
							public static implicit operator StringKey(string key) => new StringKey(key);
						}
						
						/// <summary>
						/// Container class which will hold <see cref="Key"/> keys.
						/// </summary>
						public class AllKey : AllKeysBase
						{
							public AllKey()
								: base(false)
							{
							}
						}

					}

					public static class LogsPanel
					{
						/// <summary>
						/// This key mirrors DebugPanel.PanelTitle, with the same string but in a
						/// different class and Key type.
						/// </summary>
						public static readonly Key PanelTitle = "PanelTitle";
						
						/// <summary>
						/// Container class which will hold <see cref="Key"/> keys.
						/// </summary>
						public static readonly AllKey AllKeys = new AllKey();

						public static partial class FilterOptions
						{
						    /// <summary>
						    /// Title and ClearLogs come from plain strings and link to no older
						    /// key. This FilterOptions is a different class from the empty
						    /// FilterOptions under LocationsView.
						    /// </summary>
						    public static readonly Key Title = "Title";
							/// <summary>
							/// ClearLogs is declared before AllKeys, so it is already assigned when
							/// AllKeys is built in textual initialization order.
							/// </summary>
							public static readonly Key ClearLogs = "ClearLogs";
							
							/// <summary>
							/// Container class which will hold <see cref="Key"/> keys.
							/// </summary>
							public static readonly AllKey AllKeys = new AllKey();

							public class Key : FENTATIA.Localization.Keys.BaseKey
							{
								/// <summary>
								/// Initialize a new instance of the <see cref="Key" /> class.
								/// </summary>
								/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
								/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
								public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
									: base(key, oldResxKey)
								{
									
								}
								
								public static implicit operator Key(string key) => new Key(key);
							}
							
							public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
							{
								/// <summary>
								/// Initialize a new instance of the <see cref="StringKey" /> class.
								/// </summary>
								/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
								/// <param name="str">Optional string value.</param>
								public StringKey(string key, string str = null)
									: base(key, str)
								{
									
								}
								
								public static implicit operator StringKey(string key) => new StringKey(key);
							}
							
							/// <summary>
							/// Container class which will hold <see cref="Key"/> keys.
							/// </summary>
							public class AllKey : AllKeysBase
							{
								public AllKey()
									: base(false)
								{
								}
							}

						}
						
						public class Key : FENTATIA.Localization.Keys.BaseKey
						{
							/// <summary>
							/// Initialize a new instance of the <see cref="Key" /> class.
							/// </summary>
							/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
							/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
							public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
								: base(key, oldResxKey)
							{
								
							}
							
							public static implicit operator Key(string key) => new Key(key);
						}
						
						public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
						{
							/// <summary>
							/// Initialize a new instance of the <see cref="StringKey" /> class.
							/// </summary>
							/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
							/// <param name="str">Optional string value.</param>
							public StringKey(string key, string str = null)
								: base(key, str)
							{
								
							}
							
							public static implicit operator StringKey(string key) => new StringKey(key);
						}
						
						/// <summary>
						/// Container class which will hold <see cref="Key"/> keys.
						/// </summary>
						public class AllKey : AllKeysBase
						{
							public AllKey()
								: base(false)
							{
							}
						}

					}

					public static partial class ModulesPanel
					{
						/// <summary>
						/// PanelTitle here is the third use of that string among the panels.
						/// PanelLoading exists only for this panel.
						/// </summary>
						public static readonly Key PanelTitle = "PanelTitle";
						public static readonly Key PanelLoading = "PanelLoading";
						
						/// <summary>
						/// Container class which will hold <see cref="Key"/> keys.
						/// </summary>
						public static readonly AllKey AllKeys = new AllKey();

						public static class ModuleProperties
						{
						    public static readonly Key PartNumber = "PartNumber";
						    public static readonly Key Subnet = "Subnet";
						    public static readonly Key Name = "Name";
						    public static readonly Key Location = "Location";
						    /// <summary>
						    /// The name AutoAssignSin is used as it stands and matches the string
						    /// exactly, as every key in this list does.
						    /// </summary>
						    public static readonly Key AutoAssignSin = "AutoAssignSin";
						    public static readonly Key IsPresent = "IsPresent";
						    public static readonly Key IsNotPresent = "IsNotPresent";
						    public static readonly Key IsConfigured = "IsConfigured";
						    public static readonly Key IsNotConfigured = "IsNotConfigured";
						    public static readonly Key Click = "Click";
						    public static readonly Key QualityIndex = "QualityIndex";
						    public static readonly Key SetAddressByDiscoveredModules = "SetAddressByDiscoveredModules";
						    /// <summary>
						    /// Unlike the Key fields above, this is a ModuleProperties.StringKey.
						    /// Its second argument is the optional string value, not an old resx
						    /// key object.
						    /// </summary>
						    public static readonly StringKey LiveSignalsEnabled = new StringKey("LiveSignalsEnabled", "UILabels_IsInLive");
						    /// <summary>
						    /// This key follows the same StringKey form as LiveSignalsEnabled,
						    /// passing a string value as the second argument. Keep the field's
						    /// declared type StringKey so the two-argument constructor applies.
						    /// </summary>
						    public static readonly StringKey LastValue = new StringKey("LastValue", "UILabels_LastValue");
							
							/// <summary>
							/// Container class which will hold <see cref="Key"/> and <see cref="StringKey"/> keys.
							/// </summary>
							public static readonly AllKey AllKeys = new AllKey();

							/// <summary>
							/// This is the Key type for the plain-string entries of
							/// ModuleProperties. The two StringKey entries use the sibling
							/// StringKey type below.
							/// </summary>
							public class Key : FENTATIA.Localization.Keys.BaseKey
							{
								/// <summary>
								/// Initialize a new instance of the <see cref="Key" /> class.
								/// </summary>
								/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
								/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
								public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
									: base(key, oldResxKey)
								{
									
								}
								
								public static implicit operator Key(string key) => new Key(key);
							}
							
							/// <summary>
							/// This type is used by LiveSignalsEnabled and LastValue above. Its
							/// implicit conversion gives a StringKey with no string value.
							/// </summary>
							public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
							{
								/// <summary>
								/// Initialize a new instance of the <see cref="StringKey" /> class.
								/// </summary>
								/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
								/// <param name="str">Optional string value.</param>
								public StringKey(string key, string str = null)
									: base(key, str)
								{
									
								}
								
								public static implicit operator StringKey(string key) => new StringKey(key);
							}
							
							/// <summary>
							/// Container class which will hold <see cref="Key"/> keys.
							/// </summary>
							public class AllKey : AllKeysBase
							{
								public AllKey()
									: base(false)
								{
								}
							}

						}

						public static class Tooltips
						{
						    /// <summary>
						    /// All tooltip keys are created from plain strings via the implicit
						    /// conversion, so none links to an older resx key.
						    /// </summary>
						    public static readonly Key MoveModuleUp = "MoveModuleUp";
						    public static readonly Key MoveModuleDown = "MoveModuleDown";
						    public static readonly Key WarningBatteryFull = "WarningBatteryFull";
						    public static readonly Key WarningBatteryLow = "WarningBatteryLow";
						    public static readonly Key WarningLoadNotPresent = "WarningLoadNotPresent";
						    public static readonly Key WarningHardwareError = "WarningHardwareError";
						    public static readonly Key WarningSensorDirty = "WarningSensorDirty";
						    public static readonly Key WarningBatteryNotPresent = "WarningBatteryNotPresent";
						    public static readonly Key WarningPeakOverSupply = "WarningPeakOverSupply";
						    public static readonly Key WarningWrongConnection = "WarningWrongConnection";
						    public static readonly Key WarningOverloadProtection = "WarningOverloadProtection";
						    public static readonly Key WarningOverPeak = "WarningOverPeak";
						    public static readonly Key WarningShortCircuit = "WarningShortCircuit";
						    public static readonly Key WarningOvervoltage = "WarningOvervoltage";
						    public static readonly Key WarningOverTemperature = "WarningOverTemperature";
						    /// <summary>
						    /// New tooltip keys must be declared above the AllKeys field so they
						    /// are initialized before it in textual order.
						    /// </summary>
						    public static readonly Key WarningOverloadWarning = "WarningOverloadWarning";
							
							/// <summary>
							/// Container class which will hold <see cref="Key"/> keys.
							/// </summary>
							public static readonly AllKey AllKeys = new AllKey();

							public class Key : FENTATIA.Localization.Keys.BaseKey
							{
								/// <summary>
								/// Initialize a new instance of the <see cref="Key" /> class.
								/// </summary>
								/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
								/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
								public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
									: base(key, oldResxKey)
								{
									
								}
								
								public static implicit operator Key(string key) => new Key(key);
							}
							
							public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
							{
								/// <summary>
								/// Initialize a new instance of the <see cref="StringKey" /> class.
								/// </summary>
								/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
								/// <param name="str">Optional string value.</param>
								public StringKey(string key, string str = null)
									: base(key, str)
								{
									
								}
								
								public static implicit operator StringKey(string key) => new StringKey(key);
							}
							
							/// <summary>
							/// Container class which will hold <see cref="Key"/> keys.
							/// </summary>
							public class AllKey : AllKeysBase
							{
								public AllKey()
									: base(false)
								{
								}
							}

						}

						public static partial class ContextMenu
						{
					        /// <summary>
							/// Container class which will hold <see cref="Key"/> keys.
							/// </summary>
							public static readonly AllKey AllKeys = new AllKey();

							public static class ShowWhoUses
							{
							    /// <summary>
							    /// This ShowWhoUses is nested under ModulesPanel.ContextMenu,
							    /// separate from the LocationsView one. It also holds Copy, Paste
							    /// and Delete.
							    /// </summary>
							    public static readonly Key ThisModuleOnly = "ThisModuleOnly";
							    public static readonly Key ThisModuleToo = "ThisModuleToo";
							    /// <summary>
							    /// The same "ResetAll" string is declared under LocationsView. The
							    /// two fields have different Key types.
							    /// </summary>
							    public static readonly Key ResetAll = "ResetAll";
							    public static readonly Key Copy = "Copy";
							    public static readonly Key Paste = "Paste";
							    /// <summary>
							    /// Delete is the last key before AllKeys. Keep additional keys
							    /// above that field so they are initialized first.
							    /// </summary>
							    public static readonly Key Delete = "Delete";
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public static readonly AllKey AllKeys = new AllKey();

								/// <summary>
								/// This type is what the fields of this ShowWhoUses container
								/// resolve to. It is distinct from LocationsView's ShowWhoUses.Key.
								/// </summary>
								public class Key : FENTATIA.Localization.Keys.BaseKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="Key" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="oldResxKey">Optional reference to old resx based keys.</param>
									public Key(string key, Localization.Keys.BaseKey oldResxKey = null)
										: base(key, oldResxKey)
									{
										
									}
									
									public static implicit operator Key(string key) => new Key(key);
								}
								
								public class StringKey : FENTATIA.Localization.Keys.BaseStringKey
								{
									/// <summary>
									/// Initialize a new instance of the <see cref="StringKey" /> class.
									/// </summary>
									/// <param name="key">Key identifier. This is Your key you will bu using in XAML/C# code.</param>
									/// <param name="str">Optional string value.</param>
									public StringKey(string key, string str = null)
										: base(key, str)
									{
										
									}
									
									public static implicit operator StringKey(string key) => new StringKey(key);
								}
								
								/// <summary>
								/// Container class which will hold <see cref="Key"/> keys.
								/// </summary>
								public class AllKey : AllKeysBase
								{
									public AllKey()
										: base(false)
									{
									}
								}

							}
						}
					}
				}
			}
		}
	}
}

#pragma warning restore 1591
