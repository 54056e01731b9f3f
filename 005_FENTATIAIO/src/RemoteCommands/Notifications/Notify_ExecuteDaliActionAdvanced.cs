/*
 * Extends the DALI action result with the advanced action performed, a setup state and the raw
 * reply bytes. The base fields are read first, then each extra field only while input remains. A
 * shorter message therefore still deserializes, with the later fields left at their defaults.
 */
using System;
using System.Collections.Generic;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_ExecuteDaliActionAdvanced : Notify_ExecuteDaliAction
	{
		public FENTATIA.IO.RemoteCommands.Dali.DaliActionsAdvanced Action { get; private set; }
		/// <summary>
		/// Uses the setup-state enum of Notify_ExecuteDaliActionSetup, so both notices share one
		/// set of state values.
		/// </summary>
		public FENTATIA.IO.RemoteCommands.Notifications.Notify_ExecuteDaliActionSetup.DaliSetupStates DaliSetupState { get; private set; }
		public List<byte> ReplyBytes { get; private set; }

		public Notify_ExecuteDaliActionAdvanced() : base(ConfiguratorCommands.Notify_ExecuteDaliActionAdvanced)
		{
			this.ReplyBytes = new List<byte>();
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			base.DeserializeOptionalParams( formatter );

			// The message may end after any field. With only the base fields present, Action and
			// DaliSetupState stay at their zero value and ReplyBytes stays empty.
			if (false == formatter.MoreInputDataAvailable()) return;
			this.Action = (FENTATIA.IO.RemoteCommands.Dali.DaliActionsAdvanced) formatter.ReadObjectAs<int>();

			if (false == formatter.MoreInputDataAvailable()) return;
			this.DaliSetupState = (FENTATIA.IO.RemoteCommands.Notifications.Notify_ExecuteDaliActionSetup.DaliSetupStates) formatter.ReadObjectAs<int>();

			if (false == formatter.MoreInputDataAvailable()) return;
			formatter.ReadCollectionOf<byte>(this.ReplyBytes);
		}

		public override string ToString()
		{
			return String.Format("Command #{0}: {1} [{2}:{3}]",
				this.CommandCounter,
				this.CommandType,
				this.CommandState,
				this.DaliSetupState );
		}
	}
}
