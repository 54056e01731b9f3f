/*
 * Declares the text identifiers for the Modbus driver editor's user messages as static Key fields
 * of UserMessages. Each field is assigned a plain string. The nested Key class's implicit
 * conversion turns that string into a Key with oldResxKey left null, so each key's text equals its
 * field's own name. StringKey and AllKey follow the same pattern, and the single AllKeys instance
 * is created after the key fields in this declaration.
 */
namespace FENTATIA.Localization.Keys
{
	public static partial class Windows
	{
		public static partial class Modbus
		{
			public static partial class DriverEditorWindow
			{
			
				public static partial class UserMessages 
				{
					/// <summary>
					/// An unqualified Key here binds to UserMessages.Key, declared below, rather
					/// than to a Key in an enclosing class, because C# looks in the innermost type
					/// first. Every field in this class therefore has that type.
					/// </summary>
					public static readonly Key ActivationErrorIsNotBuilt = "ActivationErrorIsNotBuilt"; // "ActivationErrorIsNotBuilt";
					public static readonly Key ActivationWarningIsAlreadyActive = "ActivationWarningIsAlreadyActive"; // "ActivationWarningIsAlreadyActive";
					public static readonly Key BuildError = "BuildError"; // "BuildError";
					public static readonly Key BuildErrorMissingPortParameters = "BuildErrorMissingPortParameters"; // "BuildErrorMissingPortParameters";
					public static readonly Key BuildErrorVoidConfiguration = "BuildErrorVoidConfiguration"; // "BuildErrorVoidConfiguration";
					public static readonly Key BuildErrorVoidDriver = "BuildErrorVoidDriver"; // "BuildErrorVoidDriver";
					public static readonly Key BuildErrorVoidGroup = "BuildErrorVoidGroup"; // "BuildErrorVoidGroup";
					public static readonly Key BuildErrorVoidTrend = "BuildErrorVoidTrend"; // "BuildErrorVoidTrend";
					public static readonly Key BuildErrorWeightCalculation = "BuildErrorWeightCalculation"; // "BuildErrorWeightCalculation";
					public static readonly Key BuildInfoInProgress = "BuildInfoInProgress"; // "BuildInfoInProgress";
					public static readonly Key BuildWarningSplitVariables = "BuildWarningSplitVariables"; // "BuildWarningSplitVariables";
					public static readonly Key DeleteErrorIsADefaultDriver = "DeleteErrorIsADefaultDriver"; // "DeleteErrorIsADefaultDriver";
					public static readonly Key DeleteWarningConfirm = "DeleteWarningConfirm"; // "DeleteWarningConfirm";
					public static readonly Key DeleteWarningContinue = "DeleteWarningContinue"; // "DeleteWarningContinue";
					public static readonly Key EditErrorMaxConfigurationGroup = "EditErrorMaxConfigurationGroup"; // "EditErrorMaxConfigurationGroup";
					public static readonly Key EditErrorMaxConfigurationTrends = "EditErrorMaxConfigurationTrends"; // "EditErrorMaxConfigurationTrends";
					public static readonly Key EditErrorMaxConfigurationVariables = "EditErrorMaxConfigurationVariables"; // "EditErrorMaxConfigurationVariables";
					public static readonly Key EditErrorMaxDriverConfiguration = "EditErrorMaxDriverConfiguration"; // "EditErrorMaxDriverConfiguration";
					public static readonly Key EditErrorMaxDriverTrends = "EditErrorMaxDriverTrends"; // "EditErrorMaxDriverTrends";
					public static readonly Key EditErrorMaxDriverVariables = "EditErrorMaxDriverVariables"; // "EditErrorMaxDriverVariables";
					public static readonly Key EditErrorMaxGroupControlVariables = "EditErrorMaxGroupControlVariables"; // "EditErrorMaxGroupControlVariables";
					public static readonly Key EditErrorMaxGroupGenericVariables = "EditErrorMaxGroupGenericVariables"; // "EditErrorMaxGroupGenericVariables";
					public static readonly Key EditErrorMaxGroupInfoVariables = "EditErrorMaxGroupInfoVariables"; // "EditErrorMaxGroupInfoVariables";
					public static readonly Key EditErrorMaxGroupVariables = "EditErrorMaxGroupVariables"; // "EditErrorMaxGroupVariables";
					/// <summary>
					/// Field names must be unique inside one class, and each string copies its
					/// field's name, so the strings are unique here too. The same text can still
					/// appear elsewhere, as "Open" does in three Actions classes.
					/// </summary>
					public static readonly Key Error = "Error"; // "Error";
					public static readonly Key ErrorDatabase = "ErrorDatabase"; // "ErrorDatabase";
					public static readonly Key ExportErrorDriverNotBuilt = "ExportErrorDriverNotBuilt"; // "ExportErrorDriverNotBuilt";
					public static readonly Key ExportErrorEncryptNotAllowed = "ExportErrorEncryptNotAllowed"; // "ExportErrorEncryptNotAllowed";
					public static readonly Key ExportErrorIsADefaultDriver = "ExportErrorIsADefaultDriver"; // "ExportErrorIsADefaultDriver";
					public static readonly Key ImportErrorAddress = "ImportErrorAddress"; // "ImportErrorAddress";
					public static readonly Key ImportErrorConfiguration = "ImportErrorConfiguration"; // "ImportErrorConfiguration";
					public static readonly Key ImportErrorGroup = "ImportErrorGroup"; // "ImportErrorGroup";
					public static readonly Key ImportErrorInvalidSignature = "ImportErrorInvalidSignature"; // "ImportErrorInvalidSignature";
					public static readonly Key ImportErrorOptions = "ImportErrorOptions"; // "ImportErrorOptions";
					public static readonly Key ImportErrorTrend = "ImportErrorTrend"; // "ImportErrorTrend";
					public static readonly Key ImportErrorXML = "ImportErrorXML"; // "ImportErrorXML";
					public static readonly Key RollbackErrorStatusNotAllowed = "RollbackErrorStatusNotAllowed"; // "RollbackErrorStatusNotAllowed";
					public static readonly Key Success = "Success"; // "Success";
					public static readonly Key WarningContinue = "WarningContinue"; // "WarningContinue";
					public static readonly Key WarningUnsaved = "WarningUnsaved"; // "WarningUnsaved";
					public static readonly Key TestGatewayTimeout = "TestGatewayTimeout"; // "TestGatewayTimeout";
					public static readonly Key Warning = "Warning"; // "Warning";
					public static readonly Key ErrorInternal = "ErrorInternal"; // "ErrorInternal";
					public static readonly Key CopyErrorFailure = "CopyErrorFailure"; // "CopyErrorFailure";
					public static readonly Key SaveErrorVersionExists = "SaveErrorVersionExists"; // "SaveErrorVersionExists";
					public static readonly Key ImportErrorFrames = "ImportErrorFrames"; // "ImportErrorFrames";
					public static readonly Key BuildInfoInProgressConfiguration = "BuildInfoInProgressConfiguration"; // "BuildInfoInProgressConfiguration";
					public static readonly Key BuildInfoInProgressGroup = "BuildInfoInProgressGroup"; // "BuildInfoInProgressGroup";
					public static readonly Key DeleteWarningDriverInUse = "DeleteWarningDriverInUse"; // "DeleteWarningDriverInUse";
					public static readonly Key InsertErrorValueAlreadyExists = "InsertErrorValueAlreadyExists"; // "InsertErrorValueAlreadyExists";

					
					/// <summary>
					/// This is a distinct class deriving from BaseKey. A parameter typed
					/// UserMessages.Key rejects keys from Actions or other scopes, while one typed
					/// BaseKey accepts all of them.
					/// </summary>
					public class Key : BaseKey
					{
						/// <summary>
						/// Forwards both arguments to BaseKey unchanged; oldResxKey can only be set
						/// by calling this constructor directly.
						/// </summary>
						public Key(string key, BaseKey oldResxKey = null) : base (key, oldResxKey) { }

						/// <summary>
						/// Turns a string literal into a Key; for example, "BuildError" becomes new
						/// Key("BuildError") with oldResxKey null, which is how each field above is
						/// built.
						/// </summary>
						public static implicit operator Key(string key) { return new Key(key); }
					}
					
					/// <summary>
					/// Mirrors Key but derives from BaseStringKey and takes an optional second
					/// string instead of an older key; none of the fields above uses it.
					/// </summary>
					public class StringKey : BaseStringKey
					{
						public StringKey(string key, string str = null) : base (key, str) { }

						public static implicit operator StringKey(string key) { return new StringKey(key); }
					}
					
					
					/// <summary>
					/// Only passes false to AllKeysBase, which decides what that flag controls.
					/// </summary>
					public class AllKey : AllKeysBase
					{
						public AllKey() : base(false) { }
					}
					/// <summary>
					/// Static initializers in one declaration run in textual order, so every key
					/// above is assigned before this instance is built. Order relative to fields in
					/// other partial declarations of UserMessages is not defined by the language.
					/// </summary>
					public static readonly AllKey AllKeys = new AllKey();
				}
			}
		}
	}
}
