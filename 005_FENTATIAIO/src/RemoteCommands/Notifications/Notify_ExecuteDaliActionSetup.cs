/*
 * Extends the DALI action result with the setup progress state and the number of connected
 * ballasts, both read after the base fields.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_ExecuteDaliActionSetup : Notify_ExecuteDaliAction
	{

		#region [ Enums ]
		public enum DaliSetupStates
		{
			Initializing = 0,
			Running,
			Terminated,
		}
		#endregion ////[ Enums ]


		public DaliSetupStates DaliSetupState { get; private set; }
		public int NumberOfConnectedBallast { get; private set; }

		public Notify_ExecuteDaliActionSetup() 
			: base(ConfiguratorCommands.Dali_ExecuteActionSetup)
		{
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			base.DeserializeOptionalParams(formatter);

			// The state arrives as an unsigned int and passes through Int32 before the enum cast.
			// The ballast count that follows is read as a signed int.
			this.DaliSetupState = (DaliSetupStates)(Int32)formatter.ReadObjectAs<UInt32>();
			this.NumberOfConnectedBallast = formatter.ReadObjectAs<Int32>();
		}
	}
}
