/*
 * Holds the error codes for subnet configuration with fixed values: 0 means no error and 1 to 3
 * are submaster faults.
 */
namespace FENTATIA.IO.RemoteCommands.Notifications
{
	#region Definitions

	public class NotifyEnumerations
	{
		public enum SubnetConfigurationErrors : int
		{
			NoError = 0,
			MissingSubMaster = 1,
			UnexpectedSubMaster = 2,
			InvertedSubMaster = 3			
		}
	
		public NotifyEnumerations()
		{
			
		}
	}
	#endregion

}
