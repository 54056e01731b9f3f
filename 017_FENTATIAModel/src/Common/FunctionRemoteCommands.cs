/*
 * Names remote commands and groups them by their In_ and Out_ prefixes.
 */
namespace FENTATIA.Model.Common
{
	public enum FunctionRemoteCommands
	{
		/// <summary>
		/// Value zero, so it is the default.
		/// </summary>
		Undefined,
		In_SwitchOn,
		In_SwitchOff,
		In_ForceOn,
		In_ForceOff,
		In_AskStatus,
		In_GetTemperature,
		In_GetUmidity,
		In_GetLuminosity,
		In_GetWindSpeed,
		Out_Changes,
		Out_GoesOn,
		Out_GoesOff
	}
}
