/*
 * Decodes a configuration-state notification into one overall state plus one ProgramDeviceState
 * per device. Deserialization reads the controller info, the state, a count, and then that many
 * device records, adding each to ProgramDeviceStates. ToString appends a block of lines for each
 * device to the base text.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.RemoteCommands.Notifications.Configuration;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_ConfigurationState : NotifyBase
	{
		public List<ProgramDeviceState> ProgramDeviceStates { get; private set; }
		public ConfigurationStates ConfigurationState { get; set; }
		public int NumOfDeviceStates { get; private set; }

		public Notify_ConfigurationState() : base(ConfiguratorCommands.Notify_ConfigurationState)
		{
			this.ProgramDeviceStates = new List<ProgramDeviceState>();
			this.NumOfDeviceStates = 0;
		}

		// deserialization
		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			ReadControllerInfo(formatter);

			this.ConfigurationState = (ConfigurationStates)formatter.ReadObjectAs<int>();
			// This count drives the loop below; zero or a negative value reads no device records.
			this.NumOfDeviceStates = formatter.ReadObjectAs<int>();

			for (int i = 0; i < this.NumOfDeviceStates; i++)
			{
				// Each record is read as id, flag, state, a route-id collection and a
				// string-to-string table, in exactly this order. RouteIds and AdditionalData are
				// passed to the formatter to be filled, not assigned.
				ProgramDeviceState progDevState = new ProgramDeviceState();
				progDevState.DeviceId = formatter.ReadObjectAs<int>();
				progDevState.DeviceFlag = (DeviceFlags)formatter.ReadObjectAs<int>();
				progDevState.State = (DeviceState)formatter.ReadObjectAs<int>();
				formatter.ReadCollectionOf<int>(progDevState.RouteIds);
				formatter.ReadHashTableOf<string, string>(progDevState.AdditionalData);

				this.ProgramDeviceStates.Add(progDevState);
			}
		}

		public override string ToString()
		{
			string baseStr = base.ToString();
			// IsSubMaster, OwnerId and the two subnet configuration values are printed, but this
			// deserializer never sets them.
			foreach (ProgramDeviceState pds in this.ProgramDeviceStates)
			{
				baseStr += Environment.NewLine;

				baseStr += ">>>> Device Id: " + pds.DeviceId + Environment.NewLine;
				baseStr += ">> Device Flag: " + pds.DeviceFlag + Environment.NewLine;
				baseStr += ">> Is Submaster: " + pds.IsSubMaster + Environment.NewLine;
				baseStr += ">> Owner Id: " + pds.OwnerId + Environment.NewLine;
				baseStr += ">> State: " + pds.State + Environment.NewLine;
				baseStr += ">> SubnetConfigurationState: " + pds.SubnetConfigurationState + Environment.NewLine;
				baseStr += ">> SubnetConfigurationStep: " + pds.SubnetConfigurationStep + Environment.NewLine;
			}

			return baseStr;
		}
	}
}
