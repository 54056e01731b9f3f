/*
 * Declares the Modbus driver editor's action identifiers as Key fields in
 * DriverEditorWindow.Actions. Each field is built from a string equal to its field name through
 * the implicit conversion on Actions.Key. DriverEditorWindow also gets its own Key, StringKey and
 * AllKey types, separate from those of Actions and UserMessages. The Actions fields do not use
 * them, since their unqualified Key binds to Actions.Key.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Windows 
	{
		public static partial class Modbus 
		{
			public static partial class DriverEditorWindow
			{
			
				public static partial class Actions 
				{
					/// <summary>
					/// Key here means Actions.Key, the innermost declaration, so these fields
					/// cannot be passed where DriverEditorWindow.Key or UserMessages.Key is
					/// required.
					/// </summary>
					public static readonly Key Activation = "Activation"; // "Activation";
					public static readonly Key AddConfig = "AddConfig"; // "AddConfig";
					public static readonly Key AddGroup = "AddGroup"; // "AddGroup";
					public static readonly Key AddTrend = "AddTrend"; // "AddTrend";
					public static readonly Key AddVariable = "AddVariable"; // "AddVariable";
					public static readonly Key Build = "Build"; // "Build";
					public static readonly Key Copy = "Copy"; // "Copy";
					public static readonly Key CopyConfig = "CopyConfig"; // "CopyConfig";
					public static readonly Key CopyDriver = "CopyDriver"; // "CopyDriver";
					public static readonly Key CopyGroup = "CopyGroup"; // "CopyGroup";
					public static readonly Key CopyTrend = "CopyTrend"; // "CopyTrend";
					public static readonly Key Delete = "Delete"; // "Delete";
					public static readonly Key Edit = "Edit"; // "Edit";
					public static readonly Key Encrypt = "Encrypt"; // "Encrypt";
					public static readonly Key Export = "Export"; // "Export";
					public static readonly Key Import = "Import"; // "Import";
					public static readonly Key NewDriver = "NewDriver"; // "NewDriver";
					public static readonly Key NewVariableRule = "NewVariableRule"; // "NewVariableRule";
					/// <summary>
					/// "Open" is also the text of the Open fields in the frame editor and manager
					/// Actions classes; only the declaring type tells them apart.
					/// </summary>
					public static readonly Key Open = "Open"; // "Open";
					public static readonly Key Rollback = "Rollback"; // "Rollback";
					public static readonly Key Save = "Save"; // "Save";
					public static readonly Key Test = "Test"; // "Test";
					public static readonly Key VariableRulesNew = "VariableRulesNew"; // "VariableRulesNew";
					public static readonly Key VariableRulesDelete = "VariableRulesDelete"; // "VariableRulesDelete";
					public static readonly Key TestRead = "TestRead"; // "TestRead";
					public static readonly Key DigitalWarnsDelete = "DigitalWarnsDelete"; // "DigitalWarnsDelete";
					public static readonly Key DigitalWarnsNew = "DigitalWarnsNew"; // "DigitalWarnsNew";
					public static readonly Key TestStop = "TestStop"; // "TestStop";
					public static readonly Key TestWrite = "TestWrite"; // "TestWrite";

					
					public class Key : BaseKey
					{
						public Key(string key, BaseKey oldResxKey = null) : base (key, oldResxKey) { }

						public static implicit operator Key(string key) { return new Key(key); }
					}
					
					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base (key, str) { }

						public static implicit operator StringKey(string key) { return new StringKey(key); }
					}
					
					
					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false) { }
					}
					/// <summary>
					/// Built after all the action keys above, since static initializers within one
					/// declaration run in textual order.
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
				}
					
				/// <summary>
				/// Window-level Key with the same string conversion as the nested ones, but a
				/// separate class, so it does not convert to Actions.Key.
				/// </summary>
				public class Key : BaseKey
				{
					public Key(string key, BaseKey oldResxKey = null) : base (key, oldResxKey) { }

					public static implicit operator Key(string key) { return new Key(key); }
				}
				
				public class StringKey : BaseStringKey
				{
					public StringKey(string key, string str = null) : base (key, str) { }

					public static implicit operator StringKey(string key) { return new StringKey(key); }
				}
				
				
				/// <summary>
				/// Same pattern as the nested AllKey: passes false to AllKeysBase.
				/// </summary>
				public class AllKey : AllKeysBase
				{
					public AllKey() : base(false) { }
				}
			}
		}
	}
}
