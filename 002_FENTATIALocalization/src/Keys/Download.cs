using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

public static partial class Download
{
    /// <summary>
    /// Holds the same string as Database.None and ToolTipFeedback.None, so comparing Key strings
    /// alone cannot tell these three apart.
    /// </summary>
    public static readonly Key None = "None";
    /// <summary>
    /// There are eight keys. Apart from OrphanWiDup, their names start with Skip or WriteEeprom,
    /// and each string equals its field name.
    /// </summary>
    public static class Flags
    {
        public static readonly Key OrphanWiDup = "OrphanWiDup";
		public static readonly Key WriteEepromSmart = "WriteEepromSmart";
		public static readonly Key WriteEepromWiDup = "WriteEepromWiDup";
		public static readonly Key WriteEepromRadio = "WriteEepromRadio";
		public static readonly Key SkipDownloadFile = "SkipDownloadFile";
		public static readonly Key SkipActivate = "SkipActivate";
		public static readonly Key SkipHsBusProgramming = "SkipHsBusProgramming";
		public static readonly Key SkipRestore = "SkipRestore";
    }

	/// <summary>
	/// None and Auto sit directly in this class, while the nested classes carry one set of keys per
	/// device family or procedure.
	/// </summary>
	public static class ToolTipFeedback
	{
        public static readonly Key None = "None";
        public static readonly Key Auto = "Auto";

        /// <summary>
        /// There are four steps, T01 to T04, each as four keys: the bare step name, then Running,
        /// Ok and Err, giving sixteen keys. The T number is part of every string, so renumbering a
        /// step changes all four of its literals.
        /// </summary>
        public static class Smart
        {
			public static readonly Key T01Discovery = "T01Discovery";
			public static readonly Key T01DiscoveryRunning = "T01DiscoveryRunning";
			public static readonly Key T01DiscoveryOk = "T01DiscoveryOk";
			public static readonly Key T01DiscoveryErr = "T01DiscoveryErr";
			public static readonly Key T02Addressing = "T02Addressing";
			public static readonly Key T02AddressingRunning = "T02AddressingRunning";
			public static readonly Key T02AddressingOk = "T02AddressingOk";
			public static readonly Key T02AddressingErr = "T02AddressingErr";
			public static readonly Key T03GetFwRev = "T03GetFwRev";
			public static readonly Key T03GetFwRevRunning = "T03GetFwRevRunning";
			public static readonly Key T03GetFwRevOk = "T03GetFwRevOk";
			public static readonly Key T03GetFwRevErr = "T03GetFwRevErr";
			public static readonly Key T04Programming = "T04Programming";
			public static readonly Key T04ProgrammingRunning = "T04ProgrammingRunning";
			public static readonly Key T04ProgrammingOk = "T04ProgrammingOk";
			public static readonly Key T04ProgrammingErr = "T04ProgrammingErr";
		}

		/// <summary>
		/// Uses the same four-key layout per step as Smart. The steps run from global CRC through
		/// the radio block steps and the firmware revision read to programming devices 1 to 4.
		/// </summary>
		public static class Widup
		{
			public static readonly Key T01GlobalCrc = "T01GlobalCrc";
			public static readonly Key T01GlobalCrcRunning = "T01GlobalCrcRunning";
			public static readonly Key T01GlobalCrcOk = "T01GlobalCrcOk";
			public static readonly Key T01GlobalCrcErr = "T01GlobalCrcErr";
			public static readonly Key T02ResetRadioBlock = "T02ResetRadioBlock";
			public static readonly Key T02ResetRadioBlockRunning = "T02ResetRadioBlockRunning";
			public static readonly Key T02ResetRadioBlockOk = "T02ResetRadioBlockOk";
			public static readonly Key T02ResetRadioBlockErr = "T02ResetRadioBlockErr";
			public static readonly Key T03WriteRadioBlock = "T03WriteRadioBlock";
			public static readonly Key T03WriteRadioBlockRunning = "T03WriteRadioBlockRunning";
			public static readonly Key T03WriteRadioBlockOk = "T03WriteRadioBlockOk";
			public static readonly Key T03WriteRadioBlockErr = "T03WriteRadioBlockErr";
			public static readonly Key T04ProgrammingRadioBlock = "T04ProgrammingRadioBlock";
			public static readonly Key T04ProgrammingRadioBlockRunning = "T04ProgrammingRadioBlockRunning";
			public static readonly Key T04ProgrammingRadioBlockOk = "T04ProgrammingRadioBlockOk";
			public static readonly Key T04ProgrammingRadioBlockErr = "T04ProgrammingRadioBlockErr";
			public static readonly Key T05GetFwRev = "T05GetFwRev";
			public static readonly Key T05GetFwRevRunning = "T05GetFwRevRunning";
			public static readonly Key T05GetFwRevOk = "T05GetFwRevOk";
			public static readonly Key T05GetFwRevErr = "T05GetFwRevErr";
			public static readonly Key T06ProgrammingDevice1 = "T06ProgrammingDevice1";
			public static readonly Key T06ProgrammingDevice1Running = "T06ProgrammingDevice1Running";
			public static readonly Key T06ProgrammingDevice1Ok = "T06ProgrammingDevice1Ok";
			public static readonly Key T06ProgrammingDevice1Err = "T06ProgrammingDevice1Err";
			public static readonly Key T07ProgrammingDevice2 = "T07ProgrammingDevice2";
			public static readonly Key T07ProgrammingDevice2Running = "T07ProgrammingDevice2Running";
			public static readonly Key T07ProgrammingDevice2Ok = "T07ProgrammingDevice2Ok";
			public static readonly Key T07ProgrammingDevice2Err = "T07ProgrammingDevice2Err";
			public static readonly Key T08ProgrammingDevice3 = "T07ProgrammingDevice3";
			public static readonly Key T08ProgrammingDevice3Running = "T07ProgrammingDevice3Running";
			public static readonly Key T08ProgrammingDevice3Ok = "T07ProgrammingDevice3Ok";
			public static readonly Key T08ProgrammingDevice3Err = "T07ProgrammingDevice3Err";
			public static readonly Key T09ProgrammingDevice4 = "T07ProgrammingDevice4";
			public static readonly Key T09ProgrammingDevice4Running = "T07ProgrammingDevice4Running";
			public static readonly Key T09ProgrammingDevice4Ok = "T07ProgrammingDevice4Ok";
			public static readonly Key T09ProgrammingDevice4Err = "T07ProgrammingDevice4Err";
		}

		/// <summary>
		/// The prefixes P0, P1 and P2 each combine with Waiting, Ok, SomeError and Disconnected,
		/// twelve keys in all.
		/// </summary>
		public static class DctBus
		{
			public static readonly Key P0Waiting = "P0Waiting";
			public static readonly Key P0Ok = "P0Ok";
			public static readonly Key P0SomeError = "P0SomeError";
			public static readonly Key P0Disconnected = "P0Disconnected";
			public static readonly Key P1Waiting = "P1Waiting";
			public static readonly Key P1Ok = "P1Ok";
			public static readonly Key P1SomeError = "P1SomeError";
			public static readonly Key P1Disconnected = "P1Disconnected";
			public static readonly Key P2Waiting = "P2Waiting";
			public static readonly Key P2Ok = "P2Ok";
			public static readonly Key P2SomeError = "P2SomeError";
			public static readonly Key P2Disconnected = "P2Disconnected";
		}

		/// <summary>
		/// Holds exactly the same twelve strings as DctBus, so only the containing class tells a
		/// bus key from a device key.
		/// </summary>
		public static class DctDevice
		{
			public static readonly Key P0Waiting = "P0Waiting";
			public static readonly Key P0Ok = "P0Ok";
			public static readonly Key P0SomeError = "P0SomeError";
			public static readonly Key P0Disconnected = "P0Disconnected";
			public static readonly Key P1Waiting = "P1Waiting";
			public static readonly Key P1Ok = "P1Ok";
			public static readonly Key P1SomeError = "P1SomeError";
			public static readonly Key P1Disconnected = "P1Disconnected";
			public static readonly Key P2Waiting = "P2Waiting";
			public static readonly Key P2Ok = "P2Ok";
			public static readonly Key P2SomeError = "P2SomeError";
			public static readonly Key P2Disconnected = "P2Disconnected";
		}

		public static class LoraUwpa
		{
			public static readonly Key Uwmpm = "Uwmpm";
			public static readonly Key Todo = "Todo";
			public static readonly Key Writing = "Writing";
			public static readonly Key UwpaWriteOkKeysOk = "UwpaWriteOkKeysOk";
			public static readonly Key WriteOkKeysNull = "WriteOkKeysNull";
		}

		public static class LoraUwpm
		{
			public static class RadioStop
			{
				public static readonly Key Todo = "Todo";
				public static readonly Key InProgress = "InProgress";
				public static readonly Key DoneOk = "DoneOk";
				public static readonly Key DoneErr = "DoneErr";
			}

			public static class GetKeys
			{
				public static readonly Key Todo = "Todo";
				public static readonly Key InProgress = "InProgress";
				public static readonly Key DoneOk = "DoneOk";
				public static readonly Key DoneErr = "DoneErr";
			}

			public static class Erase
			{
				public static readonly Key Todo = "Todo";
				public static readonly Key InProgress = "InProgress";
				public static readonly Key DoneOk = "DoneOk";
				public static readonly Key DoneErr = "DoneErr";
			}

			public static class WriteUwpm
			{
				public static readonly Key Todo = "Todo";
				public static readonly Key InProgress = "InProgress";
				public static readonly Key DoneOk = "DoneOk";
				public static readonly Key DoneErr = "DoneErr";
			}

			public static class WriteUwpa
			{
				public static readonly Key Todo = "Todo";
				public static readonly Key InProgress = "InProgress";
				public static readonly Key DoneOk = "DoneOk";
				public static readonly Key DoneErr = "DoneErr";
			}

			/// <summary>
			/// The last of the six step classes, with the same four keys as RadioStop.
			/// </summary>
			public static class RadioStart
			{
				public static readonly Key Todo = "Todo";
				public static readonly Key InProgress = "InProgress";
				public static readonly Key DoneOk = "DoneOk";
				public static readonly Key DoneErr = "DoneErr";
			}
		}
	}
}
