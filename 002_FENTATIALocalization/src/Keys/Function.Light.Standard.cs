/*
 * Builds a tree of nested static classes holding localization key objects for light functions,
 * smart-light wizard settings, logic gates and mail, so each key sits at a class path such as
 * Function.Light.SmartLight.Wizard.Settings.Tab.Dali. Most classes repeat one pattern: readonly
 * key fields built from string literals through an implicit conversion into that class's own Key
 * type, a Key, StringKey and AllKey trio deriving from BaseKey, BaseStringKey and AllKeysBase, and
 * an AllKeys instance. Within a class, static field initializers run in textual order, so key
 * fields are set before AllKeys is created. Since each class declares its own Key type, a key of
 * one class cannot be stored in another class's Key field.
 */
namespace FENTATIA.Localization.Keys
{
public static partial class Function
{
	public static partial class Light
	{
	  public static partial class SmartLight
	  {
	   public static partial class Wizard
	   {
	    public static partial class Settings
	    {
	     /// <summary>
	     /// Inside Tab the bare name Dali8 means the key field, not the sibling class
	     /// Settings.Dali8, because the member of the enclosing class is found first.
	     /// </summary>
	     public static class Tab
	     {
	      #region Keys
	      /// <summary>
	      /// The implicit string conversion below turns this into new Key("SmartDupline") with a
	      /// null oldResxKey.
	      /// </summary>
	      public static readonly Key SmartDupline = "SmartDupline";
	      public static readonly Key WiDup = "WiDup";
	      /// <summary>
	      /// A C# identifier cannot begin with a digit, hence the leading underscore; the string
	      /// keeps the underscore too, so the key text is "_10V", not "10V".
	      /// </summary>
	      public static readonly Key _10V = "_10V";
	      public static readonly Key Dali = "Dali";
	      public static readonly Key Dali8 = "Dali8";
	      public static readonly Key BasicDimmerOrDigital = "BasicDimmerOrDigital";
	      public static readonly Key Speed = "Speed";
	      public static readonly Key VirtualOff = "VirtualOff";
	      public static readonly Key Algorithm = "Algorithm";
	      public static readonly Key CalLux = "CalLux";
	      public static readonly Key CalZones = "CalZones";
	      #endregion
	      #region All Key
	      /// <summary>
	      /// Declared after the key fields, so when new AllKey() runs they already hold their
	      /// values; moved above them, it would be built while they are still null.
	      /// </summary>
	      public static readonly AllKey AllKeys = new AllKey();
	      /// <summary>
	      /// Each key class nests its own Key so its fields get a distinct type; the constructor
	      /// hands key and the optional oldResxKey straight to BaseKey, and oldResxKey accepts any
	      /// BaseKey, including keys of other classes.
	      /// </summary>
	      public class Key:BaseKey
	      { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	      { }
	        /// <summary>
	        /// Lets a string literal initialize a Key field; keys made this way get a null
	        /// oldResxKey, and a null string is passed on to BaseKey as is.
	        /// </summary>
	        public static implicit operator Key(string key){return new Key(key);}
	      }
	      /// <summary>
	      /// Pairs a key with an optional str that defaults to null; both go to BaseStringKey
	      /// unchanged.
	      /// </summary>
	      public class StringKey:BaseStringKey
	      {public StringKey(string key,string str=null):base(key,str)
	        { }

	        /// <summary>
	        /// Same conversion as for Key, leaving str null, so "X" becomes new StringKey("X",
	        /// null).
	        /// </summary>
	        public static implicit operator StringKey(string key){return new StringKey(key);}
	      }
	      /// <summary>
	      /// Adds nothing of its own; all behaviour of AllKeys comes from AllKeysBase through the
	      /// parameterless base constructor.
	      /// </summary>
	      public class AllKey:AllKeysBase
	      {public AllKey():base()
	        {}
	      }
	      #endregion
	     }

	     /// <summary>
	     /// Holds two fade-rate keys plus the Lowest and Highest classes; as a class it is distinct
	     /// from the Tab.Dali8 key field.
	     /// </summary>
	     public static class Dali8
	     {
	      #region Keys
	      public static readonly Key FadeRate = "FadeRate";
	      /// <summary>
	      /// Paired with FadeRate the same way the Loaded keys in Lowest and Highest pair with
	      /// Level and Tc.
	      /// </summary>
	      public static readonly Key LoadedFadeRate = "LoadedFadeRate";
	      #endregion
	      #region All Key
	      public static readonly AllKey AllKeys = new AllKey();
	      public class Key:BaseKey
	      { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	      { }
	        public static implicit operator Key(string key){return new Key(key);}
	      }
	      public class StringKey:BaseStringKey
	      {public StringKey(string key,string str=null):base(key,str)
	        { }

	        public static implicit operator StringKey(string key){return new StringKey(key);}
	      }
	      public class AllKey:AllKeysBase
	      {public AllKey():base()
	        {}
	      }
	      #endregion
	      /// <summary>
	      /// Uses the same four key strings as Highest; the two sets are separate objects of
	      /// separate Key types, so only the class path tells Lowest.Level from Highest.Level.
	      /// </summary>
	      public static class Lowest
	      {
		      #region Keys
		      /// <summary>
		      /// Resolves to Lowest.Key, not Dali8.Key, because the innermost Key type wins name
		      /// lookup.
		      /// </summary>
		      public static readonly Key Level = "Level";
		      public static readonly Key Tc = "Tc";
		      public static readonly Key LoadedLevel = "LoadedLevel";
		      public static readonly Key LoadedTc = "LoadedTc";
		      #endregion
		      #region All Key
		      public static readonly AllKey AllKeys = new AllKey();
		      public class Key:BaseKey
		      { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
		      { }
		        public static implicit operator Key(string key){return new Key(key);}
		      }
		      public class StringKey:BaseStringKey
		      {public StringKey(string key,string str=null):base(key,str)
		        { }

		        public static implicit operator StringKey(string key){return new StringKey(key);}
		      }
		      public class AllKey:AllKeysBase
		      {public AllKey():base()
		        {}
		      }
		      #endregion
	      }
	      /// <summary>
	      /// Mirrors Lowest field for field; a key added to one has no counterpart in the other
	      /// unless declared there too.
	      /// </summary>
	      public static class Highest
	      {
		      #region Keys
		      public static readonly Key Level = "Level";
		      public static readonly Key Tc = "Tc";
		      public static readonly Key LoadedLevel = "LoadedLevel";
		      public static readonly Key LoadedTc = "LoadedTc";
		      #endregion
		      #region All Key
		      public static readonly AllKey AllKeys = new AllKey();
		      public class Key:BaseKey
		      { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
		      { }
		        public static implicit operator Key(string key){return new Key(key);}
		      }
		      public class StringKey:BaseStringKey
		      {public StringKey(string key,string str=null):base(key,str)
		        { }

		        public static implicit operator StringKey(string key){return new StringKey(key);}
		      }
		      public class AllKey:AllKeysBase
		      {public AllKey():base()
		        {}
		      }
		      #endregion
	      }
	     }

	     /// <summary>
	     /// Holds a ramp time and five soft-start and five soft-stop keys, S1 through S5; a sixth
	     /// step needs new fields placed before AllKeys to keep the initialization order.
	     /// </summary>
	     public static class Speed
	     {
	      #region Keys
	      /// <summary>
	      /// Converted through Speed.Key, giving new Key("RampTime").
	      /// </summary>
	      public static readonly Key RampTime = "RampTime";
	      public static readonly Key SoftStartS1 = "SoftStartS1";
	      public static readonly Key SoftStartS2 = "SoftStartS2";
	      public static readonly Key SoftStartS3 = "SoftStartS3";
	      public static readonly Key SoftStartS4 = "SoftStartS4";
	      public static readonly Key SoftStartS5 = "SoftStartS5";
	      public static readonly Key SoftStopS1 = "SoftStopS1";
	      public static readonly Key SoftStopS2 = "SoftStopS2";
	      public static readonly Key SoftStopS3 = "SoftStopS3";
	      public static readonly Key SoftStopS4 = "SoftStopS4";
	      public static readonly Key SoftStopS5 = "SoftStopS5";
	      #endregion
	      #region All Key
	      public static readonly AllKey AllKeys = new AllKey();
	      public class Key:BaseKey
	      { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	      { }
	        public static implicit operator Key(string key){return new Key(key);}
	      }
	      public class StringKey:BaseStringKey
	      {public StringKey(string key,string str=null):base(key,str)
	        { }

	        public static implicit operator StringKey(string key){return new StringKey(key);}
	      }
	      public class AllKey:AllKeysBase
	      {public AllKey():base()
	        {}
	      }
	      #endregion
	     }

	     /// <summary>
	     /// Holds five dimmer keys and three nested classes; the nested Dali class here is
	     /// unrelated to the Tab.Dali key field.
	     /// </summary>
	     public static class Dimmer
	     {
	      #region Keys
	      /// <summary>
	      /// Key fields come first so they are assigned before AllKeys further down.
	      /// </summary>
	      public static readonly Key DisableHwProtection = "DisableHwProtection";
	      public static readonly Key PermitsSaveScene = "PermitsSaveScene";
	      public static readonly Key PermitsChangeScene = "PermitsChangeScene";
	      public static readonly Key RelativeMax = "RelativeMax";
	      public static readonly Key RelativeMin = "RelativeMin";
	      #endregion
	      #region All Key
	      /// <summary>
	      /// Covers Dimmer's own key fields; the nested classes each build their own AllKeys.
	      /// </summary>
	      public static readonly AllKey AllKeys = new AllKey();
	      public class Key:BaseKey
	      { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	      { }
	        public static implicit operator Key(string key){return new Key(key);}
	      }
	      public class StringKey:BaseStringKey
	      {public StringKey(string key,string str=null):base(key,str)
	        { }

	        public static implicit operator StringKey(string key){return new StringKey(key);}
	      }
	      public class AllKey:AllKeysBase
	      {public AllKey():base()
	        {}
	      }
	      #endregion

	      /// <summary>
	      /// Name plus the three option keys AlwaysOff, AlwaysOn and WithMemory.
	      /// </summary>
	      public static class FailState
	      {
		      #region Keys
		      /// <summary>
		      /// The string "Name" also appears in LoadType, but the two fields are different
		      /// objects of different Key types.
		      /// </summary>
		      public static readonly Key Name = "Name";
		      public static readonly Key AlwaysOff = "AlwaysOff";
		      public static readonly Key AlwaysOn = "AlwaysOn";
		      public static readonly Key WithMemory = "WithMemory";
		      #endregion
		      #region All Key
		      public static readonly AllKey AllKeys = new AllKey();
		      public class Key:BaseKey
		      { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
		      { }
		        public static implicit operator Key(string key){return new Key(key);}
		      }
		      public class StringKey:BaseStringKey
		      {public StringKey(string key,string str=null):base(key,str)
		        { }

		        public static implicit operator StringKey(string key){return new StringKey(key);}
		      }
		      public class AllKey:AllKeysBase
		      {public AllKey():base()
		        {}
		      }
		      #endregion
	      }
	      /// <summary>
	      /// Name plus the load-type keys Rlc, Led1 to Led5, Advanced, Angle, Curve and
	      /// CustomPoints.
	      /// </summary>
	      public static class LoadType
	      {
		      #region Keys
		      /// <summary>
		      /// Same text as FailState.Name, kept apart by the enclosing class and its own Key
		      /// type.
		      /// </summary>
		      public static readonly Key Name = "Name";
		      public static readonly Key Rlc = "Rlc";
		      public static readonly Key Led1 = "Led1";
		      public static readonly Key Led2 = "Led2";
		      public static readonly Key Led3 = "Led3";
		      public static readonly Key Led4 = "Led4";
		      public static readonly Key Led5 = "Led5";
		      public static readonly Key Advanced = "Advanced";
		      public static readonly Key Angle = "Angle";
		      public static readonly Key Curve = "Curve";
		      public static readonly Key CustomPoints = "CustomPoints";
		      #endregion
		      #region All Key
		      public static readonly AllKey AllKeys = new AllKey();
		      public class Key:BaseKey
		      { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
		      { }
		        public static implicit operator Key(string key){return new Key(key);}
		      }
		      public class StringKey:BaseStringKey
		      {public StringKey(string key,string str=null):base(key,str)
		        { }

		        public static implicit operator StringKey(string key){return new StringKey(key);}
		      }
		      public class AllKey:AllKeysBase
		      {public AllKey():base()
		        {}
		      }
		      #endregion
	      }
	      /// <summary>
	      /// Two level keys under Dimmer.Dali, separate from the Dali8 class and from the Tab keys.
	      /// </summary>
	      public static class Dali
	      {
		      #region Keys
		      public static readonly Key PowerOnLevel = "PowerOnLevel";
		      public static readonly Key FailureLevel = "FailureLevel";
		      #endregion
		      #region All Key
		      public static readonly AllKey AllKeys = new AllKey();
		      public class Key:BaseKey
		      { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
		      { }
		        public static implicit operator Key(string key){return new Key(key);}
		      }
		      public class StringKey:BaseStringKey
		      {public StringKey(string key,string str=null):base(key,str)
		        { }

		        public static implicit operator StringKey(string key){return new StringKey(key);}
		      }
		      public class AllKey:AllKeysBase
		      {public AllKey():base()
		        {}
		      }
		      #endregion
	      }
	     }
	    }
	   }

	  }

	  /// <summary>
	  /// Holds FunctionType and the Actions tree for standard light functions.
	  /// </summary>
	  public static class Standard
	  {
	   #region Keys
	   /// <summary>
	   /// The same string is declared again in Compatibility.Dimmable and LogicGates, each as its
	   /// own object.
	   /// </summary>
	   public static readonly Key FunctionType = "FunctionType";
	   #endregion
	   #region All Key
	   public static readonly AllKey AllKeys = new AllKey();
	   public class Key:BaseKey
	   { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	   { }
	     public static implicit operator Key(string key){return new Key(key);}
	   }
	   public class StringKey:BaseStringKey
	   {public StringKey(string key,string str=null):base(key,str)
	     { }

	     public static implicit operator StringKey(string key){return new StringKey(key);}
	   }
	   public class AllKey:AllKeysBase
	   {public AllKey():base()
	     {}
	   }
	   #endregion

	   /// <summary>
	   /// Declares no keys of its own, so its AllKeys is built over an empty key region; the keys
	   /// live in the nested Add class.
	   /// </summary>
	   public static class Actions
	   {
		   #region Keys
		   #endregion
		   #region All Key
		   public static readonly AllKey AllKeys = new AllKey();
		   public class Key:BaseKey
		   { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
		   { }
		     public static implicit operator Key(string key){return new Key(key);}
		   }
		   public class StringKey:BaseStringKey
		   {public StringKey(string key,string str=null):base(key,str)
		     { }

		     public static implicit operator StringKey(string key){return new StringKey(key);}
		   }
		   public class AllKey:AllKeysBase
		   {public AllKey():base()
		     {}
		   }
		   #endregion

	    /// <summary>
	    /// Two keys whose strings match those in the other Add classes below, each held in its own
	    /// Key type.
	    /// </summary>
	    public static class Add
	    {
	     #region Keys
	     public static readonly Key FromButton = "FromButton";
	     public static readonly Key FromContextMenu = "FromContextMenu";
	     #endregion
	     #region All Key
	     public static readonly AllKey AllKeys = new AllKey();
	     public class Key:BaseKey
	     { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	     { }
	       public static implicit operator Key(string key){return new Key(key);}
	     }
	     public class StringKey:BaseStringKey
	     {public StringKey(string key,string str=null):base(key,str)
	       { }

	       public static implicit operator StringKey(string key){return new StringKey(key);}
	     }
	     public class AllKey:AllKeysBase
	     {public AllKey():base()
	       {}
	     }
	     #endregion
	    }
	   }
	  }

	  /// <summary>
	  /// Declares no members of its own besides the Dimmable class.
	  /// </summary>
	  public static class Compatibility
	  {
	    /// <summary>
	    /// Repeats Standard's layout: a FunctionType key, an Actions class with no keys, and an Add
	    /// class holding FromButton and FromContextMenu.
	    /// </summary>
	    public static class Dimmable
	    {
	     #region Keys
	     public static readonly Key FunctionType = "FunctionType";
	     #endregion
	     #region All Key
	     public static readonly AllKey AllKeys = new AllKey();
	     public class Key:BaseKey
	     { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	     { }
	       public static implicit operator Key(string key){return new Key(key);}
	     }
	     public class StringKey:BaseStringKey
	     {public StringKey(string key,string str=null):base(key,str)
	       { }

	       public static implicit operator StringKey(string key){return new StringKey(key);}
	     }
	     public class AllKey:AllKeysBase
	     {public AllKey():base()
	       {}
	     }
	     #endregion

	      /// <summary>
	      /// Like Standard.Actions, the key region is empty and Add holds the keys.
	      /// </summary>
	      public static class Actions
	      {
		      #region Keys
		      #endregion
		      #region All Key
		      public static readonly AllKey AllKeys = new AllKey();
		      public class Key:BaseKey
		      { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
		      { }
		        public static implicit operator Key(string key){return new Key(key);}
		      }
		      public class StringKey:BaseStringKey
		      {public StringKey(string key,string str=null):base(key,str)
		        { }

		        public static implicit operator StringKey(string key){return new StringKey(key);}
		      }
		      public class AllKey:AllKeysBase
		      {public AllKey():base()
		        {}
		      }
		      #endregion

		      /// <summary>
		      /// These fields resolve to Add.Key, the innermost Key type.
		      /// </summary>
		      public static class Add
		      {
		       #region Keys
		       public static readonly Key FromButton = "FromButton";
		       public static readonly Key FromContextMenu = "FromContextMenu";
		       #endregion
		       #region All Key
		       public static readonly AllKey AllKeys = new AllKey();
		       public class Key:BaseKey
		       { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
		       { }
		         public static implicit operator Key(string key){return new Key(key);}
		       }
		       public class StringKey:BaseStringKey
		       {public StringKey(string key,string str=null):base(key,str)
		         { }

		         public static implicit operator StringKey(string key){return new StringKey(key);}
		       }
		       public class AllKey:AllKeysBase
		       {public AllKey():base()
		         {}
		       }
		       #endregion
		      }
		  }
	    }
	  }

	  #region Keys
	  #endregion
	  #region All Key
	  /// <summary>
	  /// Light keeps its own Key, StringKey and AllKey but an empty key region and no AllKeys
	  /// field; its nested classes declare their own Key, so their fields use those instead of this
	  /// one.
	  /// </summary>
	  public class Key:BaseKey
	  { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	  { }
	    public static implicit operator Key(string key){return new Key(key);}
	  }
	  public class StringKey:BaseStringKey
	  {public StringKey(string key,string str=null):base(key,str)
	    { }

	    public static implicit operator StringKey(string key){return new StringKey(key);}
	  }
	  public class AllKey:AllKeysBase
	  {public AllKey():base()
	    {}
	  }
	  #endregion
	}

	/// <summary>
	/// Holds FunctionType and an Actions tree, laid out like Light.Standard.
	/// </summary>
	public static class LogicGates
	{
	  #region Keys
	  public static readonly Key FunctionType = "FunctionType";
	  #endregion
	  #region All Key
	  public static readonly AllKey AllKeys = new AllKey();
	  public class Key:BaseKey
	  { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	  { }
	    public static implicit operator Key(string key){return new Key(key);}
	  }
	  public class StringKey:BaseStringKey
	  {public StringKey(string key,string str=null):base(key,str)
	    { }

	    public static implicit operator StringKey(string key){return new StringKey(key);}
	  }
	  public class AllKey:AllKeysBase
	  {public AllKey():base()
	    {}
	  }
	  #endregion

	 /// <summary>
	 /// Declares no keys; its AllKeys covers an empty key region.
	 /// </summary>
	 public static class Actions
	 {
	  #region Keys
	  #endregion
	  #region All Key
	  public static readonly AllKey AllKeys = new AllKey();
	  public class Key:BaseKey
	  { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	  { }
	    public static implicit operator Key(string key){return new Key(key);}
	  }
	  public class StringKey:BaseStringKey
	  {public StringKey(string key,string str=null):base(key,str)
	    { }

	    public static implicit operator StringKey(string key){return new StringKey(key);}
	  }
	  public class AllKey:AllKeysBase
	  {public AllKey():base()
	    {}
	  }
	  #endregion

	  /// <summary>
	  /// Unlike the other Add classes, one key here is built with an explicit oldResxKey.
	  /// </summary>
	  public static class Add
	  {
	   #region Keys
	   /// <summary>
	   /// Must stay above FromContextMenu, because static initializers run in textual order and
	   /// that field reads this one.
	   /// </summary>
	   public static readonly Key FromButton = "FromButton";
	   /// <summary>
	   /// Built with the constructor instead of the string conversion so that FromButton goes in as
	   /// the oldResxKey argument; placed above FromButton, it would pass null.
	   /// </summary>
	   public static readonly Key FromContextMenu = new Key("FromContextMenu",FromButton);
	   #endregion
	   #region All Key
	   public static readonly AllKey AllKeys = new AllKey();
	   public class Key:BaseKey
	   { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	   { }
	     public static implicit operator Key(string key){return new Key(key);}
	   }
	   public class StringKey:BaseStringKey
	   {public StringKey(string key,string str=null):base(key,str)
	     { }

	     public static implicit operator StringKey(string key){return new StringKey(key);}
	   }
	   public class AllKey:AllKeysBase
	   {public AllKey():base()
	     {}
	   }
	   #endregion
	  }
	 }
	}

	public static partial class Mail
	{
	  #region Keys
	  /// <summary>
	  /// Declared before AllKeys, so it is assigned when AllKeys is constructed.
	  /// </summary>
	  public static readonly Key FunctionType = "FunctionType";
	  #endregion
	  #region All Key
	  public static readonly AllKey AllKeys = new AllKey();
	  #endregion

	 public static partial class Actions
	 {
	  #region Keys
	  #endregion
	  #region All Key
	  /// <summary>
	  /// Its key region is empty, so the keys again sit in the nested Add class.
	  /// </summary>
	  public static readonly AllKey AllKeys = new AllKey();
	  /// <summary>
	  /// Passes key and optional oldResxKey unchanged to BaseKey, like the other Key classes.
	  /// </summary>
	  public class Key:BaseKey
	  { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	  { }
	    /// <summary>
	    /// Lets the string literals in nested classes that use this type become keys with a null
	    /// oldResxKey.
	    /// </summary>
	    public static implicit operator Key(string key){return new Key(key);}
	  }
	  public partial class StringKey:BaseStringKey
	  {public StringKey(string key,string str=null):base(key,str)
	    { }
	  }
	  #endregion

	  /// <summary>
	  /// Same two key strings as the Add classes of Standard, Dimmable and LogicGates, here held as
	  /// Mail.Actions.Add.Key objects.
	  /// </summary>
	  public static class Add
	  {
	   #region Keys
	   /// <summary>
	   /// Unlike LogicGates.Add.FromButton, nothing here refers back to this field.
	   /// </summary>
	   public static readonly Key FromButton = "FromButton";
	   /// <summary>
	   /// Built through the string conversion, so it carries no oldResxKey, unlike its LogicGates
	   /// counterpart.
	   /// </summary>
	   public static readonly Key FromContextMenu = "FromContextMenu";
	   #endregion
	   #region All Key
	   public static readonly AllKey AllKeys = new AllKey();
	   public class Key:BaseKey
	   { public Key(string key,BaseKey oldResxKey=null):base(key,oldResxKey)
	   { }
	     public static implicit operator Key(string key){return new Key(key);}
	   }
	   public class StringKey:BaseStringKey
	   {public StringKey(string key,string str=null):base(key,str)
	     { }

	     public static implicit operator StringKey(string key){return new StringKey(key);}
	   }
	   public class AllKey:AllKeysBase
	   {public AllKey():base()
	     {}
	   }
	   #endregion
	  }
	 }
	}
}
}
