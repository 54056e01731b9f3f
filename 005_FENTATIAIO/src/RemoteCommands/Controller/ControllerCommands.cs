using System;

using FENTATIA.IO.RemoteCommands.BaseCommand;
using FENTATIA.IO.DataFormatter;

namespace FENTATIA.IO.RemoteCommands.Controller
{
	#region Definitions

	[Serializable]
	public abstract class ControllerBase : BaseCommand.BaseCommand
	{
		public ControllerBase( ConfiguratorCommands cmd ) : base(cmd)
		{
		}
	}

	#region Controller_AbortTaskExecution

	[Serializable]
	public class Controller_AbortTaskExecution : ControllerBase
	{
		/// <summary>
		/// The task we are trying to abort .
		/// If 0 we are aborting all the tasks
		/// </summary>
		public int TaskToAbort
		{
			get;
			private set;
		}
		public string SubnetSinProgramToAbort
		{
			get;
			private set;
		}

		/// <summary>
		/// SubnetSinProgramToAbort stays null here; the other constructors set it to empty or a
		/// formatted label.
		/// </summary>
		public Controller_AbortTaskExecution()
			: base(ConfiguratorCommands.Controller_AbortTaskExecution)
		{
			this.TaskToAbort = 0;
		}

		public Controller_AbortTaskExecution( int taskToAbort )
			: this()
		{
			this.TaskToAbort = taskToAbort;
			this.SubnetSinProgramToAbort = string.Empty;
		}

		public Controller_AbortTaskExecution(int taskToAbort, string subnetSin)
		: this()
		{
			this.TaskToAbort = taskToAbort;
			// Sends a display label wrapping the SIN, e.g. "abc" becomes "Subnet: abc ->", not the
			// raw address.
			this.SubnetSinProgramToAbort = string.Format("Subnet: {0} ->",subnetSin);
		}

		protected override void SerializeOptionalParams( IDataFormatter formatter )
		{
			formatter.WriteObjectAs<int>(this.TaskToAbort);
			formatter.WriteObjectAs<string>(this.SubnetSinProgramToAbort);
		}
	}

	#endregion

	#region Controller_ChangeProtection

	/// <summary>
	/// This command is used for execute Change protection command
	/// Request: Device Passwords are sent
	/// Response: Executed and Wrong_Password parameters will be filled to indicate if the command has been successfully executed
	/// </summary>
	[Serializable]
	public class Controller_ChangeProtection : ControllerBase
	{
		/// <summary>
		/// Old password of the device
		/// </summary>
		public string OldPsk
		{
			get;
			private set;
		}
		/// <summary>
		/// Password of the device
		/// </summary>
		public string NewPsk
		{
			get;
			private set;
		}
		/// <summary>
		/// Error when wrong password has been introduced
		/// </summary>
		public bool WrongPassword
		{
			get;
			private set;
		}
		/// <summary>
		/// Indicates the success of execution
		/// </summary>
		public bool Executed
		{
			get;
			private set;
		}

		public Controller_ChangeProtection()
			: base(ConfiguratorCommands.Controller_ChangeProtection)
		{

		}

		public Controller_ChangeProtection(string oldPsk, string newPsk)
			: base(ConfiguratorCommands.Controller_ChangeProtection)
		{
			OldPsk = oldPsk;
			NewPsk = newPsk;
			WrongPassword = false;
			Executed = false;
		}

		/// <summary>
		/// The request carries both result flags, normally false, so the reply can use the same
		/// layout.
		/// </summary>
		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<string>(OldPsk);
			formatter.WriteObjectAs<string>(NewPsk);
			formatter.WriteObjectAs<bool>(WrongPassword);
			formatter.WriteObjectAs<bool>(Executed);
		}

		/// <summary>
		/// The reply reuses the request layout: both passwords, then WrongPassword and Executed.
		/// </summary>
		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			OldPsk = formatter.ReadObjectAs<string>();
			NewPsk = formatter.ReadObjectAs<string>();
			WrongPassword = formatter.ReadObjectAs<bool>();
			Executed = formatter.ReadObjectAs<bool>();
		}
	}
	#endregion

	#endregion
}
