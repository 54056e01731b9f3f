/*
 * Decodes a general status message: after the controller info come a context string, an int status
 * result and an error text. ToString appends these three after the base text, one per line.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_GenericInfo : NotifyBase
	{
		public Notify_GenericInfo() : base(ConfiguratorCommands.Notify_GenericInfo)
		{
			this.Context = string.Empty;
			this.ErrorInfo = string.Empty;
			this.StatusResult = 0;
		}

		#region [ DataMembers ]
		public string Context { get; private set; }
		public string ErrorInfo { get; private set; }
		public int StatusResult { get; private set; }
		#endregion  ////[ DataMembers ]

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			this.ReadControllerInfo(formatter);
			// Read order on the wire is Context, StatusResult, ErrorInfo. Reordering these lines
			// would misread every field after the first.
			this.Context = formatter.ReadObjectAs<string>();
			this.StatusResult = formatter.ReadObjectAs<int>();
			this.ErrorInfo = formatter.ReadObjectAs<string>();
		}

		public override string ToString()
		{
			return base.ToString() + Environment.NewLine + 
				   ">>>>>>>>>>>>> Context: " + this.Context + Environment.NewLine +
				   ">>>>>>>>>>>>> StatusResult: " + this.StatusResult + Environment.NewLine +
				   ">>>>>>>>>>>>> ErrorInfo: " +  this.ErrorInfo + Environment.NewLine;
		}
	}
}
