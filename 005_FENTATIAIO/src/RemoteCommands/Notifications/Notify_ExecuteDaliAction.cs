/*
 * Decodes the result of a DALI action: after the controller info it reads the target SIN address
 * and an error code. Through the protected constructor, derived notifications reuse this reading
 * order under their own command code and then read their own fields.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_ExecuteDaliAction : NotifyBase
	{
		#region [ Enums ]
		public enum DaliErrorCodes
		{
			None = 0,
			ModuleNotFound,
			InvalidModuleType,
			WirelessModuleFound,
			NoDaliSetupActionRunning,
			TooMuchCmdSentLost,
			ExecutingAnotherCmd,
			WaitingForDestruction,
			SubnetNotFound
		}
		#endregion ////[ Enums ]

		#region [ DataMembers ]
		public string SinAddress { get; internal set; }
		public DaliErrorCodes DaliErrorCode { get; protected set; }
		#endregion ////[ DataMembers ]

		protected Notify_ExecuteDaliAction(ConfiguratorCommands cmd) : base(cmd)
		{

		}

		public Notify_ExecuteDaliAction() : this(ConfiguratorCommands.Notify_ExecuteDaliAction)
		{
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			this.ReadControllerInfo(formatter);

			this.SinAddress = formatter.ReadObjectAs<string>();
			// Any int is accepted; a value past SubnetNotFound is kept as its raw number.
			this.DaliErrorCode = (DaliErrorCodes)formatter.ReadObjectAs<int>();
		}
	}
}
