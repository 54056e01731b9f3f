/*
 * Decodes whether RS-485 bus termination is present: a single bool read after the controller info,
 * false until a message is deserialized.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_Rs485TerminationState : NotifyBase
	{
		#region DataMembers
		public bool TerminationPresent { get; private set; }
		#endregion

		public Notify_Rs485TerminationState() : base(ConfiguratorCommands.Notify_Rs485TerminationState)
		{
			this.TerminationPresent = false;
		}

		// deserialization
		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			base.ReadControllerInfo(formatter);
		
			this.TerminationPresent = formatter.ReadObjectAs<bool>();
		}
	}
}
