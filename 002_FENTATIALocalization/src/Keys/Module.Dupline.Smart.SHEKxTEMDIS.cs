/*
 * Declares typed localization key identifiers for a series of groups nested under
 * Module.Dupline.Smart, each group a static class of its own. Every group has the same shape: a
 * Key type derived from BaseKey, a StringKey type derived from BaseStringKey, an AllKey type
 * derived from AllKeysBase, and static readonly fields that turn string literals into Key
 * instances through the group's own implicit conversion. Most groups expose one Description key
 * followed by an AllKeys instance. SBQP360L24M also nests a Settings group with eighteen keys, and
 * the SHEKxTEMDIS block holds only StringKey and AllKey types. Because every group declares its
 * own Key type, a key from one group cannot be passed where another group's Key is required,
 * though all of them still convert to BaseKey.
 */
namespace FENTATIA.Localization.Keys
{
	
	public static partial class Module
	{
		
		public static partial class Dupline
		{
			
			public static partial class Smart
			{
				
				public static partial class SHEKxTEMDIS
				{
					
					public partial class StringKey : BaseStringKey
					{
						
						/// <summary>
						/// Forwards the key and the optional text to BaseStringKey; when str is
						/// omitted the base receives null, the same value the implicit conversion
						/// below supplies.
						/// </summary>
						public StringKey(string key, string str = null) : base(key, str) { }

						/// <summary>
						/// Lets a string stand wherever a SHEKxTEMDIS.StringKey is expected; for
						/// example, assigning "Name" to a variable of this type calls the
						/// constructor with key "Name" and str null, so text can only be attached
						/// through the constructor.
						/// </summary>
						public static implicit operator SHEKxTEMDIS.StringKey(string key)
						{
							return new SHEKxTEMDIS.StringKey(key, null);
						}
					}
					
					/// <summary>
					/// Passes false to AllKeysBase, as every AllKey in this file does; unlike the
					/// other groups, this block declares no AllKeys field that creates an instance.
					/// </summary>
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Groups a single Description key with its own Key, StringKey and AllKey types,
				/// which are distinct from every other group's types even though the code is
				/// identical.
				/// </summary>
				public static class SHG060BLS4
				{
					
					/// <summary>
					/// The explicit cast runs the implicit operator of SHG060BLS4.Key, so this
					/// field is built with key "Description" and a null oldResxKey. The Key carries
					/// the literal, not the field name, so renaming the field leaves the key text
					/// unchanged.
					/// </summary>
					public static readonly SHG060BLS4.Key Description = (SHG060BLS4.Key)"Description";
					
					/// <summary>
					/// Static readonly fields initialize in textual order, so Description is
					/// already assigned when this AllKey is constructed; a key field declared below
					/// this line would still be null while that constructor runs.
					/// </summary>
					public static readonly SHG060BLS4.AllKey AllKeys = new SHG060BLS4.AllKey ();
					
					public class Key : BaseKey
					{
						
						/// <summary>
						/// oldResxKey defaults to null; only a direct constructor call can supply
						/// another BaseKey here, because the implicit conversion always passes
						/// null.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						/// <summary>
						/// Makes the cast in the Description initializer compile: a string literal
						/// becomes a new SHG060BLS4.Key on every conversion, so converting the same
						/// string twice yields two separate instances.
						/// </summary>
						public static implicit operator SHG060BLS4.Key(string key)
						{
							return new SHG060BLS4.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						/// <summary>
						/// str is optional and defaults to null; both arguments go to BaseStringKey
						/// unchanged.
						/// </summary>
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG060BLS4.StringKey(string key)
						{
							return new SHG060BLS4.StringKey(key, null);
						}
					}
					
					/// <summary>
					/// AllKey takes no arguments of its own and always hands false to AllKeysBase.
					/// </summary>
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Same layout as SHG060BLS4, with one Description key and its own Key, StringKey
				/// and AllKey types.
				/// </summary>
				public static class SHG060BSLD
				{
					
					/// <summary>
					/// Converted through SHG060BSLD.Key's implicit operator, so the field holds key
					/// "Description" with no old key attached.
					/// </summary>
					public static readonly SHG060BSLD.Key Description = (SHG060BSLD.Key)"Description";
					
					/// <summary>
					/// Declared after Description, so that field is already set when this AllKey
					/// instance is created during type initialization.
					/// </summary>
					public static readonly SHG060BSLD.AllKey AllKeys = new SHG060BSLD.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHG060BSLD.Key(string key)
						{
							return new SHG060BSLD.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG060BSLD.StringKey(string key)
						{
							return new SHG060BSLD.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// One-key group; its Description uses the same literal as the other groups and
				/// differs only in the Key type that wraps it.
				/// </summary>
				public static class SHG060BSLT
				{
					
					/// <summary>
					/// The cast calls SHG060BSLT.Key's conversion, which passes the literal and a
					/// null oldResxKey to BaseKey.
					/// </summary>
					public static readonly SHG060BSLT.Key Description = (SHG060BSLT.Key)"Description";
					
					public static readonly SHG060BSLT.AllKey AllKeys = new SHG060BSLT.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						/// <summary>
						/// Each call allocates a new Key; no instances are cached or shared between
						/// conversions.
						/// </summary>
						public static implicit operator SHG060BSLT.Key(string key)
						{
							return new SHG060BSLT.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG060BSLT.StringKey(string key)
						{
							return new SHG060BSLT.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Holds Description and AllKeys, initialized in that order when the static class
				/// is first initialized.
				/// </summary>
				public static class SHG060WLS4
				{
					
					/// <summary>
					/// Built through SHG060WLS4.Key's implicit conversion with key "Description"
					/// and a null oldResxKey.
					/// </summary>
					public static readonly SHG060WLS4.Key Description = (SHG060WLS4.Key)"Description";
					
					public static readonly SHG060WLS4.AllKey AllKeys = new SHG060WLS4.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHG060WLS4.Key(string key)
						{
							return new SHG060WLS4.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG060WLS4.StringKey(string key)
						{
							return new SHG060WLS4.StringKey(key, null);
						}
					}
					
					/// <summary>
					/// As in every group, the AllKey constructor forwards false to AllKeysBase and
					/// adds no state of its own.
					/// </summary>
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Same single-key pattern; SHG060WSLD.Key cannot be used where another group's Key
				/// type is expected.
				/// </summary>
				public static class SHG060WSLD
				{
					
					/// <summary>
					/// The string literal passes through SHG060WSLD.Key's implicit operator, which
					/// supplies null for oldResxKey.
					/// </summary>
					public static readonly SHG060WSLD.Key Description = (SHG060WSLD.Key)"Description";
					
					public static readonly SHG060WSLD.AllKey AllKeys = new SHG060WSLD.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHG060WSLD.Key(string key)
						{
							return new SHG060WSLD.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG060WSLD.StringKey(string key)
						{
							return new SHG060WSLD.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Single-key group whose members mirror the groups above line for line.
				/// </summary>
				public static class SHG060WSLT
				{
					
					/// <summary>
					/// Readonly, so the reference is fixed once type initialization assigns it from
					/// the "Description" conversion.
					/// </summary>
					public static readonly SHG060WSLT.Key Description = (SHG060WSLT.Key)"Description";
					
					/// <summary>
					/// Initialized after Description because static field initializers run top to
					/// bottom.
					/// </summary>
					public static readonly SHG060WSLT.AllKey AllKeys = new SHG060WSLT.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHG060WSLT.Key(string key)
						{
							return new SHG060WSLT.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG060WSLT.StringKey(string key)
						{
							return new SHG060WSLT.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Another one-key group; its Key, StringKey and AllKey are distinct types from the
				/// SHG060 groups despite identical bodies.
				/// </summary>
				public static class SHG503BLS6
				{
					
					/// <summary>
					/// Converted through SHG503BLS6.Key's operator, giving key "Description" and a
					/// null oldResxKey.
					/// </summary>
					public static readonly SHG503BLS6.Key Description = (SHG503BLS6.Key)"Description";
					
					public static readonly SHG503BLS6.AllKey AllKeys = new SHG503BLS6.AllKey ();
					
					public class Key : BaseKey
					{
						
						/// <summary>
						/// Passing a BaseKey as oldResxKey is possible only through this
						/// constructor; the group's own field never uses it.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHG503BLS6.Key(string key)
						{
							return new SHG503BLS6.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG503BLS6.StringKey(string key)
						{
							return new SHG503BLS6.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Single Description key with the standard nested types.
				/// </summary>
				public static class SHG503BSLD
				{
					
					/// <summary>
					/// The cast selects SHG503BSLD.Key's conversion because the target type names
					/// this group's Key.
					/// </summary>
					public static readonly SHG503BSLD.Key Description = (SHG503BSLD.Key)"Description";
					
					public static readonly SHG503BSLD.AllKey AllKeys = new SHG503BSLD.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHG503BSLD.Key(string key)
						{
							return new SHG503BSLD.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG503BSLD.StringKey(string key)
						{
							return new SHG503BSLD.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Same structure: one key, then the AllKeys instance.
				/// </summary>
				public static class SHG503BSLT
				{
					
					/// <summary>
					/// Built from the literal "Description" by SHG503BSLT.Key's implicit operator.
					/// </summary>
					public static readonly SHG503BSLT.Key Description = (SHG503BSLT.Key)"Description";
					
					public static readonly SHG503BSLT.AllKey AllKeys = new SHG503BSLT.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHG503BSLT.Key(string key)
						{
							return new SHG503BSLT.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG503BSLT.StringKey(string key)
						{
							return new SHG503BSLT.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Single-key group following the shared pattern.
				/// </summary>
				public static class SHG503WLS6
				{
					
					/// <summary>
					/// The implicit conversion of SHG503WLS6.Key creates this field with a null
					/// oldResxKey.
					/// </summary>
					public static readonly SHG503WLS6.Key Description = (SHG503WLS6.Key)"Description";
					
					/// <summary>
					/// Created after Description, in textual order, during the group's static
					/// initialization.
					/// </summary>
					public static readonly SHG503WLS6.AllKey AllKeys = new SHG503WLS6.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHG503WLS6.Key(string key)
						{
							return new SHG503WLS6.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG503WLS6.StringKey(string key)
						{
							return new SHG503WLS6.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Standard one-key group with its own nested key types.
				/// </summary>
				public static class SHG503WSLD
				{
					
					/// <summary>
					/// Uses SHG503WSLD.Key's conversion; the stored key text is exactly
					/// "Description".
					/// </summary>
					public static readonly SHG503WSLD.Key Description = (SHG503WSLD.Key)"Description";
					
					public static readonly SHG503WSLD.AllKey AllKeys = new SHG503WSLD.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHG503WSLD.Key(string key)
						{
							return new SHG503WSLD.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG503WSLD.StringKey(string key)
						{
							return new SHG503WSLD.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Single Description key plus AllKeys, like the groups before it.
				/// </summary>
				public static class SHG503WSLT
				{
					
					/// <summary>
					/// The cast runs SHG503WSLT.Key's operator, which calls the constructor with
					/// the literal and null.
					/// </summary>
					public static readonly SHG503WSLT.Key Description = (SHG503WSLT.Key)"Description";
					
					public static readonly SHG503WSLT.AllKey AllKeys = new SHG503WSLT.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHG503WSLT.Key(string key)
						{
							return new SHG503WSLT.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHG503WSLT.StringKey(string key)
						{
							return new SHG503WSLT.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// One-key group; the digits in its name are part of the identifier only, and
				/// nothing in the code reads them.
				/// </summary>
				public static class SHPINA224
				{
					
					/// <summary>
					/// Converted through SHPINA224.Key's implicit operator with a null oldResxKey.
					/// </summary>
					public static readonly SHPINA224.Key Description = (SHPINA224.Key)"Description";
					
					public static readonly SHPINA224.AllKey AllKeys = new SHPINA224.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHPINA224.Key(string key)
						{
							return new SHPINA224.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHPINA224.StringKey(string key)
						{
							return new SHPINA224.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Follows the same single-key layout.
				/// </summary>
				public static class SHPINCNT4
				{
					
					/// <summary>
					/// Built by SHPINCNT4.Key's conversion from the literal "Description".
					/// </summary>
					public static readonly SHPINCNT4.Key Description = (SHPINCNT4.Key)"Description";
					
					public static readonly SHPINCNT4.AllKey AllKeys = new SHPINCNT4.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHPINCNT4.Key(string key)
						{
							return new SHPINCNT4.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHPINCNT4.StringKey(string key)
						{
							return new SHPINCNT4.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Separate from SHPINCNT4 despite the similar name; each declares its own Key
				/// type, so their keys are not interchangeable by type.
				/// </summary>
				public static class SHPINCNTS04
				{
					
					/// <summary>
					/// The cast targets SHPINCNTS04.Key, so that type's implicit operator builds
					/// the field.
					/// </summary>
					public static readonly SHPINCNTS04.Key Description = (SHPINCNTS04.Key)"Description";
					
					public static readonly SHPINCNTS04.AllKey AllKeys = new SHPINCNTS04.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHPINCNTS04.Key(string key)
						{
							return new SHPINCNTS04.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHPINCNTS04.StringKey(string key)
						{
							return new SHPINCNTS04.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Standard one-key group.
				/// </summary>
				public static class SHPINNI2
				{
					
					/// <summary>
					/// SHPINNI2.Key's conversion passes "Description" and null to BaseKey.
					/// </summary>
					public static readonly SHPINNI2.Key Description = (SHPINNI2.Key)"Description";
					
					public static readonly SHPINNI2.AllKey AllKeys = new SHPINNI2.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHPINNI2.Key(string key)
						{
							return new SHPINNI2.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHPINNI2.StringKey(string key)
						{
							return new SHPINNI2.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Single Description key with the shared nested types.
				/// </summary>
				public static class SHPINT1P1
				{
					
					/// <summary>
					/// Created through SHPINT1P1.Key's implicit operator with no old key.
					/// </summary>
					public static readonly SHPINT1P1.Key Description = (SHPINT1P1.Key)"Description";
					
					public static readonly SHPINT1P1.AllKey AllKeys = new SHPINT1P1.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHPINT1P1.Key(string key)
						{
							return new SHPINT1P1.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHPINT1P1.StringKey(string key)
						{
							return new SHPINT1P1.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// One-key group following the same pattern as the rest.
				/// </summary>
				public static class SHPINV2T1P124
				{
					
					/// <summary>
					/// The literal "Description" becomes a SHPINV2T1P124.Key through that type's
					/// conversion.
					/// </summary>
					public static readonly SHPINV2T1P124.Key Description = (SHPINV2T1P124.Key)"Description";
					
					public static readonly SHPINV2T1P124.AllKey AllKeys = new SHPINV2T1P124.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHPINV2T1P124.Key(string key)
						{
							return new SHPINV2T1P124.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHPINV2T1P124.StringKey(string key)
						{
							return new SHPINV2T1P124.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Standard single-key group.
				/// </summary>
				public static class SHPINV324
				{
					
					/// <summary>
					/// Built by SHPINV324.Key's implicit operator, which supplies null for
					/// oldResxKey.
					/// </summary>
					public static readonly SHPINV324.Key Description = (SHPINV324.Key)"Description";
					
					public static readonly SHPINV324.AllKey AllKeys = new SHPINV324.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHPINV324.Key(string key)
						{
							return new SHPINV324.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHPINV324.StringKey(string key)
						{
							return new SHPINV324.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// One Description key and its AllKeys instance.
				/// </summary>
				public static class SHPOUTV224
				{
					
					/// <summary>
					/// SHPOUTV224.Key's conversion creates this field from the literal.
					/// </summary>
					public static readonly SHPOUTV224.Key Description = (SHPOUTV224.Key)"Description";
					
					public static readonly SHPOUTV224.AllKey AllKeys = new SHPOUTV224.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHPOUTV224.Key(string key)
						{
							return new SHPOUTV224.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHPOUTV224.StringKey(string key)
						{
							return new SHPOUTV224.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Single-key group with its own Key, StringKey and AllKey types.
				/// </summary>
				public static class SHSBP90L
				{
					
					/// <summary>
					/// Converted through SHSBP90L.Key's operator with a null oldResxKey.
					/// </summary>
					public static readonly SHSBP90L.Key Description = (SHSBP90L.Key)"Description";
					
					public static readonly SHSBP90L.AllKey AllKeys = new SHSBP90L.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHSBP90L.Key(string key)
						{
							return new SHSBP90L.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHSBP90L.StringKey(string key)
						{
							return new SHSBP90L.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Same one-key layout as SHSBP90L, but with separate types.
				/// </summary>
				public static class SHSDP90L
				{
					
					/// <summary>
					/// The cast runs SHSDP90L.Key's implicit conversion on "Description".
					/// </summary>
					public static readonly SHSDP90L.Key Description = (SHSDP90L.Key)"Description";
					
					public static readonly SHSDP90L.AllKey AllKeys = new SHSDP90L.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHSDP90L.Key(string key)
						{
							return new SHSDP90L.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHSDP90L.StringKey(string key)
						{
							return new SHSDP90L.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				/// <summary>
				/// Last plain single-key group; its structure matches every group above it.
				/// </summary>
				public static class SHSPP90Lx
				{
					
					/// <summary>
					/// SHSPP90Lx.Key's conversion builds this field with key "Description" and no
					/// old key.
					/// </summary>
					public static readonly SHSPP90Lx.Key Description = (SHSPP90Lx.Key)"Description";
					
					/// <summary>
					/// Initialized after Description, so that field is set before this AllKey
					/// constructor runs.
					/// </summary>
					public static readonly SHSPP90Lx.AllKey AllKeys = new SHSPP90Lx.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						public static implicit operator SHSPP90Lx.Key(string key)
						{
							return new SHSPP90Lx.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SHSPP90Lx.StringKey(string key)
						{
							return new SHSPP90Lx.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
				}
				
				public static partial class SBQP360L24M
				{
					
					/// <summary>
					/// Unlike the groups above, this partial class also nests a Settings group;
					/// touching SBQP360L24M's fields does not initialize Settings, because each
					/// nested type has its own static initialization.
					/// </summary>
					public static readonly SBQP360L24M.Key Description = (SBQP360L24M.Key)"Description";
					
					/// <summary>
					/// Declared after Description, following the same textual initialization order
					/// as the other groups.
					/// </summary>
					public static readonly SBQP360L24M.AllKey AllKeys = new SBQP360L24M.AllKey ();
					
					public class Key : BaseKey
					{
						
						public Key(string key, BaseKey oldResxKey = null) : 
								base(key, oldResxKey)
						{
						}
						
						/// <summary>
						/// Converts a string to SBQP360L24M.Key; Settings declares its own Key
						/// below, so the two conversions produce different types.
						/// </summary>
						public static implicit operator SBQP360L24M.Key(string key)
						{
							return new SBQP360L24M.Key(key, null);
						}
					}
					
					public class StringKey : BaseStringKey
					{
						
						public StringKey(string key, string str = null) : 
								base(key, str)
						{
						}
						
						public static implicit operator SBQP360L24M.StringKey(string key)
						{
							return new SBQP360L24M.StringKey(key, null);
						}
					}
					
					public class AllKey : AllKeysBase
					{
						
						public AllKey() : 
								base(false)
						{
						}
					}
					
					/// <summary>
					/// Holds eighteen keys for a settings screen. Inside this class, an unqualified
					/// Key resolves to Settings.Key and not to the enclosing SBQP360L24M.Key, so
					/// the casts here create Settings keys.
					/// </summary>
					public static class Settings
					{
						
						/// <summary>
						/// Each Settings field is built from a literal equal to its field name
						/// through Settings.Key's implicit conversion, with a null oldResxKey.
						/// </summary>
						public static readonly Settings.Key PyroTitle = (Settings.Key)"PyroTitle";
						
						public static readonly Settings.Key PresenceTitle = (Settings.Key)"PresenceTitle";
						
						public static readonly Settings.Key MovementTitle = (Settings.Key)"MovementTitle";
						
						public static readonly Settings.Key AlarmTitle = (Settings.Key)"AlarmTitle";
						
						public static readonly Settings.Key LedWorkModeTitle = (Settings.Key)"LedWorkModeTitle";
						
						public static readonly Settings.Key PulseNumber = (Settings.Key)"PulseNumber";
						
						public static readonly Settings.Key TimeWindow = (Settings.Key)"TimeWindow";
						
						public static readonly Settings.Key Sensitivity = (Settings.Key)"Sensitivity";
						
						/// <summary>
						/// TooltipFilterA and TooltipFilterB spell Tooltip with a lowercase t,
						/// while FlashModeToolTip below uses a capital T; the literals carry that
						/// spelling exactly as written.
						/// </summary>
						public static readonly Settings.Key TooltipFilterA = (Settings.Key)"TooltipFilterA";
						
						public static readonly Settings.Key TooltipFilterB = (Settings.Key)"TooltipFilterB";
						
						/// <summary>
						/// Pyro1, Pyro2 and Pyro3 are three separate keys whose texts differ only
						/// in the final digit.
						/// </summary>
						public static readonly Settings.Key Pyro1 = (Settings.Key)"Pyro1";
						
						public static readonly Settings.Key Pyro2 = (Settings.Key)"Pyro2";
						
						public static readonly Settings.Key Pyro3 = (Settings.Key)"Pyro3";
						
						public static readonly Settings.Key BlueLed = (Settings.Key)"BlueLed";
						
						public static readonly Settings.Key WhiteLed = (Settings.Key)"WhiteLed";
						
						public static readonly Settings.Key Brightness = (Settings.Key)"Brightness";
						
						public static readonly Settings.Key FlashMode = (Settings.Key)"FlashMode";
						
						/// <summary>
						/// The last key field; all eighteen are assigned, top to bottom, before
						/// AllKeys below is created.
						/// </summary>
						public static readonly Settings.Key FlashModeToolTip = (Settings.Key)"FlashModeToolTip";
						
						/// <summary>
						/// Static initializers run in textual order, so every key field above is
						/// already assigned when this AllKey constructor runs; a key added below
						/// this line would still be null at that point.
						/// </summary>
						public static readonly Settings.AllKey AllKeys = new Settings.AllKey ();
						
						public class Key : BaseKey
						{
							
							public Key(string key, BaseKey oldResxKey = null) : 
									base(key, oldResxKey)
							{
							}
							
							/// <summary>
							/// Each call creates a new Settings.Key from the given string, passing
							/// null as the old key.
							/// </summary>
							public static implicit operator Settings.Key(string key)
							{
								return new Settings.Key(key, null);
							}
						}
						
						public class StringKey : BaseStringKey
						{
							
							public StringKey(string key, string str = null) : 
									base(key, str)
							{
							}
							
							/// <summary>
							/// Gives Settings.StringKey the same string conversion as the other
							/// groups, with str left null.
							/// </summary>
							public static implicit operator Settings.StringKey(string key)
							{
								return new Settings.StringKey(key, null);
							}
						}
						
						public class AllKey : AllKeysBase
						{
							
							/// <summary>
							/// Matches every other AllKey in this file: no arguments, and false
							/// passed to AllKeysBase.
							/// </summary>
							public AllKey() : 
									base(false)
							{
							}
						}
					}
				}
			}
		}
	}
}
