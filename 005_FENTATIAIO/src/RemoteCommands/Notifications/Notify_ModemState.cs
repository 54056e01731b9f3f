/*
 * Decodes modem status: state, signal level, bit error ratio, two signal strength figures and LTE
 * connectivity. Four ints are always read, and whether a fifth int and a bool follow decides how
 * those four are interpreted.
 */
using System;
using FENTATIA.IO.DataFormatter;
using FENTATIA.IO.RemoteCommands.BaseCommand;

namespace FENTATIA.IO.RemoteCommands.Notifications
{
	[Serializable()]
	public class Notify_ModemState : NotifyBase
	{
		#region [ Enums ]
		public enum ModemStates
		{
			Inactive = 0,
			Active,
			Connected,
		}
		#endregion ////[ Enums ]

		#region [ DataMembers ]
		public ModemStates ModemState { get; private set; }
		public int SignalLevelDb { get; private set; }
		public int BitErrorRatio { get; private set; }
		public int SignalStrenght4 { get; private set; }
		public int SignalStrenght5 { get; private set; }
		public bool LTEConnectivity { get; private set; }
		#endregion ////[ DataMembers ]

		public Notify_ModemState() : base(ConfiguratorCommands.Notify_ModemState)
		{
			this.ModemState = ModemStates.Inactive;
			this.SignalLevelDb = -120;
			this.BitErrorRatio = 1;
			this.LTEConnectivity = false;
		}

		protected override void DeserializeOptionalParams(IDataFormatter formatter)
		{
			this.ReadControllerInfo(formatter);

			int modemState = formatter.ReadObjectAs<int>();
			int signalLevelDb = formatter.ReadObjectAs<int>();
			int bitErrorRatio = formatter.ReadObjectAs<int>();
			int strenght4 = formatter.ReadObjectAs<int>();

			// In the longer layout, the four ints are state, signal level, error ratio and
			// strength 4, followed by strength 5 and the LTE flag.
			if (formatter.MoreInputDataAvailable())
			{
				int strenght5 = formatter.ReadObjectAs<int>();
				bool lteConnection = formatter.ReadObjectAs<bool>();

				this.ModemState = (ModemStates)modemState;
				this.SignalLevelDb = signalLevelDb;
				this.BitErrorRatio = bitErrorRatio;
				this.SignalStrenght4 = strenght4;
				this.SignalStrenght5 = strenght5;
				this.LTEConnectivity = lteConnection;
			}
			else
			{
				// In the shorter layout no state is sent, so each value shifts one slot: signal
				// level, error ratio, strength 4, strength 5. ModemState keeps its Inactive
				// default and LTEConnectivity stays false.
				this.SignalLevelDb = modemState;
				this.BitErrorRatio = signalLevelDb;
				this.SignalStrenght4 = bitErrorRatio;
				this.SignalStrenght5 = strenght4;
			}
		}
	}
}
