namespace FENTATIA.Model.CtrlManager.DaliT8.CntrlCommands
{
	/// <summary>
	/// These values are sent as the "c" field, so they must match the gateway's command names
	/// exactly.
	/// </summary>
	public class DaliT8CmdTags
	{
		public const string Test = "Test";				

        public const string Stop = "Stop";

        public const string DiscoveryFull = "DiscoveryFull";    // Start a discovery to establish whole of physical addresses and store these in G table
        public const string DiscoveryNew = "DiscoveryNew";
        public const string DiscoverySa = "DiscoverySa";     // Start a discovery to establish full addresses and Short Address the resulting SV1 results.

        public const string ReadTab = "ReadTab"; // Read G Table
        public const string SetLevel = "SetLevel";             // Set selected address to a level  
	    public const string SetFlash = "SetFlash";              // Flash selected address
        public const string DeviceSaSet = "DeviceSaSet";        // Change Short Address for selected device
        public const string DeviceSaDelete = "DeviceSaDelete";  // Remove Short Address for selected device
        public const string DeviceRead = "DeviceRead";          // Read Control data for selected device
        public const string DeviceReset = "DeviceReset";        // Reset Control data for selected device
        public const string DeviceWrite = "DeviceWrite";        // Write Control data for selected device
        public const string WriteGroups = "WriteGroups";        // Write Groups to all device fro Short Address Table (Tab1 G)

        public const string ResetGateway = "ResetGateway"; // This requests the gateway sets its data entry up to default
        
    }
}
