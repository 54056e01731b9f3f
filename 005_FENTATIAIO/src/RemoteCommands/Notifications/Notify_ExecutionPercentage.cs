/*
 * Reports progress of a running command as a command identifier plus a completion value. The
 * controller info is always read first, with no type check. The percentage arrives as a double and
 * Completion returns it unchanged, without computing it.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_ExecutionPercentage : NotifyBase
	{
		#region [ DataMembers ]
		uint m_cmdIdentifier;
		double m_executionPercentage;
		#endregion ////[ DataMembers ]

		public uint CmdIdentifier
		{
			get { return m_cmdIdentifier; }
		}

		public double Completion
		{
			get { return m_executionPercentage; }
		}

		#region Constructors
		/// <summary>
		/// Constructor
		/// </summary>
		public Notify_ExecutionPercentage()
			:base(ConfiguratorCommands.Notify_ExecutionPercentage)
		{
		}
		#endregion ////Constructors

		#region De-Serialization Implementation
		// deserialization
		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			ReadControllerInfo(formatter);

			this.m_cmdIdentifier = formatter.ReadObjectAs<uint>();
			this.m_executionPercentage = formatter.ReadObjectAs<double>();
		}
		#endregion ////De-Serialization Implementation
	}
}
