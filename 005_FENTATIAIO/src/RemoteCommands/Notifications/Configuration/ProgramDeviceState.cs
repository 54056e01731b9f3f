using System.Collections.Generic;
using System;

using FENTATIA.IO.SubnetManager;

namespace FENTATIA.IO.RemoteCommands.Notifications.Configuration
{
	/// <summary>
	/// Definition of program device state
	/// </summary>
	[Serializable]
	public class ProgramDeviceState
	{
		/// <summary>
		/// Device ID
		/// </summary>
		public int DeviceId { get; set; }

		/// <summary>
		/// Device Flag
		/// </summary>
		public DeviceFlags DeviceFlag { get; set; }

		/// <summary>
		/// List of Route ids
		/// The last element of this list should be the SIN Page Owner Id
		/// </summary>
		public IList<int> RouteIds { get; set; }

		/// <summary>
		/// Device State
		/// </summary>
		public DeviceState State { get; set; }

		/// <summary>
		/// Invalid owner id
		/// </summary>
		public const int InvalidOwnerId = -1;

		/// <summary>
		/// Additional data
		/// </summary>
		public IDictionary<string, string> AdditionalData;

		/// <summary>
		/// Default constructor
		/// </summary>
		public ProgramDeviceState()
		{
			RouteIds = new List<int>();
			AdditionalData = new Dictionary<string, string>();
		}

		/// <summary>
		/// Throws KeyNotFoundException when HasSin is set but AdditionalData lacks "sin_address";
		/// returns an empty string when the flag is clear.
		/// </summary>
		public string GetSinAddress()
		{
			if (DeviceFlag.HasFlag(DeviceFlags.HasSin))
			{
				return AdditionalData["sin_address"];
			}

			return String.Empty;
		}

		public bool IsSubMaster
		{
			get { return DeviceFlag.HasFlag(DeviceFlags.IsSubnet); }
		}

		/// <summary>
		/// The owner is the last route entry; a null or empty route list yields InvalidOwnerId
		/// (-1).
		/// </summary>
		public int OwnerId
		{
			get
			{
				if ((RouteIds == null) || (RouteIds.Count == 0))
				{
					return InvalidOwnerId;
				}
				return RouteIds[RouteIds.Count - 1];
			}
		}

		/// <summary>
		/// WaitingCfgStart and any unlisted state both map to Network_Unknown.
		/// </summary>
		public SubnetConfigStateInfo.NetworkConfigurationState SubnetConfigurationState
		{
			get
			{
				SubnetConfigStateInfo.NetworkConfigurationState result = SubnetConfigStateInfo.NetworkConfigurationState.Network_Unknown;
				switch (State)
				{
					case DeviceState.WaitingCfgStart:
						result = SubnetConfigStateInfo.NetworkConfigurationState.Network_Unknown;
						break;
					case DeviceState.Configuring:
						result = SubnetConfigStateInfo.NetworkConfigurationState.Network_Configuring;
						break;
					case DeviceState.ConfiguredOk:
						result = SubnetConfigStateInfo.NetworkConfigurationState.Network_ConfiguredOk;
						break;
					case DeviceState.ConfiguredWithErrors:
						result = SubnetConfigStateInfo.NetworkConfigurationState.Network_ConfiguredWithErrors;
						break;
					case DeviceState.NotPresent:
						result = SubnetConfigStateInfo.NetworkConfigurationState.Network_SubmasterNotPresent;
						break;
					default:
						result = SubnetConfigStateInfo.NetworkConfigurationState.Network_Unknown;
						break;
				}
				return result;
			}
		}

		/// <summary>
		/// Always reports the module configuration step, whatever State holds.
		/// </summary>
		public SubnetConfigStateInfo.NetworkConfigurationGlobalStep SubnetConfigurationStep
		{
			get { return SubnetConfigStateInfo.NetworkConfigurationGlobalStep.NetStep_ConfigureModules; }
		}
	}
}
