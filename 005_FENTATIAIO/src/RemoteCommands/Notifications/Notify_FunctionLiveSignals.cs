/*
 * Decodes a batch of live signal values. After the controller info it reads the GUid string and a
 * count, then builds that many LiveSignalData entries. Each entry reads its own fields from the
 * formatter in turn.
 */
using System;
using System.Collections.Generic;

using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.LiveSignals;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable]
	public class Notify_FunctionLiveSignals : NotifyBase
	{
		#region [ Properties ]
		public string GUid { get; private set; }
		public uint NewFunctionsState { get; private set; }

		public List<LiveSignalData> LiveSignalsList { get; private set; }
		#endregion ////[ Properties ]

		public Notify_FunctionLiveSignals() : base(ConfiguratorCommands.Notify_FunctionLiveSignals)
		{
			this.GUid = string.Empty;
			this.LiveSignalsList = new List<LiveSignalData>();
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			this.ReadControllerInfo(formatter);
			this.GUid = formatter.ReadObjectAs<string>();
			// This value is used only as the number of LiveSignalData records that follow. Zero
			// skips the loop and leaves LiveSignalsList empty.
			this.NewFunctionsState = formatter.ReadObjectAs<uint>();

			if (this.NewFunctionsState > 0)
			{
				// look for the function's slot and command is according to state
				for (int i = 0; i < this.NewFunctionsState; ++i)
				{
					LiveSignalData newReceivedSignal = new LiveSignalData();
					newReceivedSignal.ReadDataOnFormatter(formatter);

					// filling live signal list
					this.LiveSignalsList.Add(newReceivedSignal);
				}
			}
		}
	}
}
