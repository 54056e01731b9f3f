/*
 * Decodes connectivity status for the eth0 and ppp0 interfaces. Each is read as an int after the
 * controller info and cast to InternetConnectionStates; both stay NotPresent until a message is
 * deserialized.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_InternetState : NotifyBase
	{
		#region [ Enums ]
		public enum InternetConnectionStates
		{
			NotPresent = 0,
			PresentAndWorking,
			PresentButWrongDns
		}
		#endregion ////[ Enums ]

		#region [ DataMembers ]
		public InternetConnectionStates eth0_state { get; private set; }
		public InternetConnectionStates ppp0_state { get; private set; }
		#endregion ////[ DataMembers ]

		public Notify_InternetState() : base(ConfiguratorCommands.Notify_InternetState)
		{
			this.eth0_state = InternetConnectionStates.NotPresent;
			this.ppp0_state = InternetConnectionStates.NotPresent;
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			this.ReadControllerInfo(formatter);
			// eth0 comes first on the wire. The cast does no range check, so an unknown value is
			// kept as its number.
			this.eth0_state = (InternetConnectionStates)formatter.ReadObjectAs<int>();
			this.ppp0_state = (InternetConnectionStates)formatter.ReadObjectAs<int>();
		}
	}
}
