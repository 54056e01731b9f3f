/*
 * Decodes a notification made of the controller info followed by one string payload, exposed as
 * Data. The constructor leaves Data unset, so it is null until deserialization runs.
 */
using System;

using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable]
	public class Notify_Dali8 : NotifyBase
	{
		#region [ DATAMEMBER ]
		public string Data { get; private set; }
		#endregion ////[ DATAMEMBER ]

		public Notify_Dali8() : base(ConfiguratorCommands.Dali8_Notify)
		{
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			this.ReadControllerInfo(formatter);
			this.Data = formatter.ReadObjectAs<string>();
		}
	}

}
