/*
 * Outgoing command that sets one parameter: serialization writes ParamId as an int, then ParamData
 * as a string. ParamData is empty unless set.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Params
{
	[Serializable()]
	public class Param_SetValue : BaseCommand.BaseCommand
	{
		#region DataMembers
		public int ParamId { get; set; }
		public string ParamData { get; set; }
		#endregion

		public Param_SetValue() : base(ConfiguratorCommands.Param_SetValue)
		{
			this.ParamData = string.Empty;
		}

		protected override void SerializeOptionalParams(IDataFormatter formatter)
		{
			formatter.WriteObjectAs<int>(this.ParamId);
			formatter.WriteObjectAs<string>(this.ParamData);
		}
	}
}
