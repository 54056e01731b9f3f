/*
 * Exposes one driver's settings as change-notifying properties, so a tree row and its panel can
 * edit them before they are written back. The constructor uses
 * DriverEditorRowDriverHelper.InitRowDriver to copy fields from the given DriverItem into the
 * properties, parsing Version and wrapping each timing min/max/default triple in a RangeData.
 * SaveRow does the reverse, writing every property onto DriverInfo.DriverItem with casts back to
 * the model's enums and Int32. CheckForDriverChanges tells the base class which property names
 * count as driver edits, and OnGetPanelRow builds the editing panel once and reloads it on each
 * request.
 */
namespace FENTATIA.UI.ModuleManager.DriverEditor
{
	using System;
	using System.Globalization;
	using System.Linq;
	using FENTATIA.EngUnit;
	using FENTATIA.Model.ModbusDrivers;
	using FENTATIA.ObjectModel.ModbusDriverEditor.Common;
	using FENTATIA.ObjectModel.ModbusDriverEditor.Models;
	using FENTATIA.UI.ModuleManager.DriverEditor.Panels;
	using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver;
	using FENTATIA.UI.ModuleManager.DriverEditor.Panels.RowDriver.RangeEditor;

	public class DriverEditorRowDriver : DriverEditorRowBase
	{
		#region variables
		
		/// <summary>
		/// Set by the constructor; SaveRow writes to the DriverItem reached through this object,
		/// not to the drv field.
		/// </summary>
		private DriverInfo drvInfo;
		private DriverItem drv;

		/// <summary>
		/// Stays 0 when the model's Version string does not parse.
		/// </summary>
		private float _DrvVersion = 0;
		private string _DrvBrand;
		private int _Category;
		private int _Port;
		private string _Notes;
		
		/// <summary>
		/// Serial flag strings are copied verbatim to and from BaudRate, Parity, DataBits and
		/// StopBit, with no parsing.
		/// </summary>
		private string _BaudFlags = null;
		private string _ParityFlags = null;
		private string _DataBitFlags = null;
		private string _StopBitFlags = null;
		
		private int _AddressSize;
		private int _AddressType = 0;
		private int _AddressMin;
		private int _AddressMax;
		
		/// <summary>
		/// Each RangeData holds a min, max and default for one timing option, and SaveRow reads all
		/// three back.
		/// </summary>
		private RangeData _ResponseTimeout;
		private RangeData _NextFrameDelay;
		private RangeData _SlaveChangeDelay;
		private RangeData _FrameReplayDelay;
		private RangeData _ConnectionTimeout;
		private RangeData _ReConnectionTimeout;

		private Int32 _FrameLenghtMax = 0;
		private Int32 _FrameRepetition = 0;
		private bool _FrameOptimization = false;
		
		#endregion

		/// <summary>
		/// ParentId and NodeId both take index, so a driver row sits at the top of the tree.
		/// drv.Name is read here before the helper's null check, so drv must not be null.
		/// DriverInfo is assigned before InitRowDriver runs.
		/// </summary>
		public DriverEditorRowDriver(DriverInfo drvInfo, DriverItem drv, int index, DriverEditorViewModel vm) : base(vm)
		{
			ParentId = index;
			NodeId = index;

			Name = drv.Name;
			NodeType = RowEnum.Driver;
			ImageItem = ObjectTypeManager.Instance.LoadImage("ModuleManager/Driver/ItemDriver.svg");
			DriverInfo = drvInfo;
			DriverEditorRowDriverHelper.InitRowDriver(drv, this);
		}


		#region Properties


		/// <summary>
		/// Like every setter below, it raises OnPropertyChanged only when the new value differs
		/// from the stored one, so assigning the same value again raises nothing.
		/// </summary>
		public DriverInfo DriverInfo
		{
			get { return this.drvInfo; }
			set
			{

				if (object.Equals(this.drvInfo, value))
					return;

				this.drvInfo = value;
				OnPropertyChanged("DriverInfo");
			}
		}

		public DriverItem DriverItem
		{
			get { return this.drv; }
			set
			{

				if (object.Equals(this.drv, value))
					return;

				this.drv = value;
				OnPropertyChanged("DriverItem");
			}
		}

		/// <summary>
		/// InitRowDriver parses this with AllowDecimalPoint and the invariant culture, and SaveRow
		/// formats it the same way. "1.5" becomes 1.5f and goes back as "1.5", while "1,5" or "-1"
		/// fail to parse and leave 0.
		/// </summary>
		public float Version
		{
			get { return _DrvVersion; }
			set
			{
				if (_DrvVersion == value)
					return;
				_DrvVersion = value;
				OnPropertyChanged("Version");
			}
		}

		public string Brand
		{
			get { return _DrvBrand; }
			set
			{

				// The comparison is ordinal, so "abc" and "ABC" count as different and raise a
				// notification.
				if (string.Equals(_DrvBrand, value, System.StringComparison.Ordinal))
					return;
				_DrvBrand = value;
				OnPropertyChanged("Brand");
			}
		}

		public Int32 Category
		{
			get { return _Category; }
			set
			{
				if (_Category == value)
					return;
				_Category = value;
				OnPropertyChanged("Category");
			}
		}

		public Int32 Port
		{
			get { return _Port; }
			set
			{
				if (_Port == value)
					return;
				_Port = value;
				OnPropertyChanged("Port");
			}
		}

	  /// <summary>
	  /// Backing wrapper for Notes. A real change raises both "Notes" and "_Notes", and the outer
	  /// Notes setter then raises "Notes" once more.
	  /// </summary>
	  private string _Notes_
		{
			get { return _Notes; }
			set
			{
				if (string.Equals(_Notes, value, System.StringComparison.Ordinal))
					return;
				_Notes = value;
				OnPropertyChanged("Notes");
				OnPropertyChanged("_Notes");
			}
		}

		/// <summary>
		/// String != compares by value, so this matches the ordinal check inside _Notes_.
		/// </summary>
		public string Notes
		{
			get { return _Notes_; }
			set
			{
				if (_Notes_ != value)
				{
					_Notes_ = value;
					OnPropertyChanged("Notes");
				}
			}
		}

		public string BaudFlags
		{
			get { return _BaudFlags; }
			set
			{

				if (string.Equals(_BaudFlags, value, System.StringComparison.Ordinal))
					return;
				_BaudFlags = value;
				OnPropertyChanged("BaudFlags");
			}
		}

		public string ParityFlags
		{
			get { return _ParityFlags; }
			set
			{
				if (string.Equals(_ParityFlags, value, System.StringComparison.Ordinal))
					return;
				_ParityFlags = value;
				OnPropertyChanged("ParityFlags");
			}
		}

		public string DataBitFlags
		{
			get { return _DataBitFlags; }
			set
			{
				if (string.Equals(_DataBitFlags, value, System.StringComparison.Ordinal))
					return;
				_DataBitFlags = value;
				OnPropertyChanged("DataBitFlags");
			}
		}

		public string StopBitFlags
		{
			get { return _StopBitFlags; }
			set
			{
				if (string.Equals(_StopBitFlags, value, System.StringComparison.Ordinal))
					return;
				_StopBitFlags = value;
				OnPropertyChanged("StopBitFlags");
			}
		}

		/// <summary>
		/// Stored as a plain int and cast to ADDRESS_MAPPING_MODE by SaveRow. C# allows that cast
		/// even for a number the enum does not name.
		/// </summary>
		public Int32 AddressSize
		{
			get { return _AddressSize; }
			set
			{
				if (_AddressSize == value)
					return;
				_AddressSize = value;
				OnPropertyChanged("AddressSize");
			}
		}

		public Int32 AddressType
		{
			get { return _AddressType; }
			set
			{
				if (_AddressType == value)
					return;
				_AddressType = value;
				OnPropertyChanged("AddressType");
			}
		}

		/// <summary>
		/// Loaded from the first entry of DriverAddessList only. If that list is null or empty,
		/// AddressMin and AddressMax keep their defaults and SaveRow does not write them back.
		/// </summary>
		public Int32 AddressMin
		{
			get { return _AddressMin; }
			set
			{
				if (_AddressMin == value)
					return;
				_AddressMin = value;
				OnPropertyChanged("AddressMin");
			}
		}

		public Int32 AddressMax
		{
			get { return _AddressMax; }
			set
			{
				if (_AddressMax == value)
					return;
				_AddressMax = value;
				OnPropertyChanged("AddressMax");
			}
		}

		/// <summary>
		/// The check uses object.Equals on the whole RangeData, so only assigning a different
		/// instance raises the notification. Changing members of the held instance does not go
		/// through this setter.
		/// </summary>
		public RangeData ResponseTimeout
		{
			get { return _ResponseTimeout; }
			set
			{
				if (object.Equals(_ResponseTimeout, value))
					return;
				_ResponseTimeout = value;
				OnPropertyChanged("ResponseTimeout");
			}
		}

		public RangeData NextFrameDelay
		{
			get { return _NextFrameDelay; }
			set
			{

				if (object.Equals(_NextFrameDelay, value))
					return;

				_NextFrameDelay = value;
				OnPropertyChanged("NextFrameDelay");
			}
		}

		public RangeData SlaveChangeDelay
		{
			get { return _SlaveChangeDelay; }
			set
			{

				if (object.Equals(_SlaveChangeDelay, value))
					return;

				_SlaveChangeDelay = value;
				OnPropertyChanged("SlaveChangeDelay");
			}
		}

		public RangeData FrameReplayDelay
		{
			get { return _FrameReplayDelay; }
			set
			{
				if (object.Equals(_FrameReplayDelay, value))
					return;
				_FrameReplayDelay = value;
				OnPropertyChanged("FrameReplayDelay");
			}
		}

		public RangeData ConnectionTimeout
		{
			get { return _ConnectionTimeout; }
			set
			{
				if (object.Equals(_ConnectionTimeout, value))
					return;
				_ConnectionTimeout = value;
				OnPropertyChanged("ConnectionTimeout");
			}
		}

		public RangeData ReConnectionTimeout
		{
			get { return _ReConnectionTimeout; }
			set
			{
				if (object.Equals(_ReConnectionTimeout, value))
					return;
				_ReConnectionTimeout = value;
				OnPropertyChanged("ReConnectionTimeout");
			}
		}

		/// <summary>
		/// Maps to DriverOpt.MaxFrameLen in both directions.
		/// </summary>
		public Int32 FrameLenghtMax
		{
			get { return _FrameLenghtMax; }
			set
			{
				if (_FrameLenghtMax == value)
					return;
				_FrameLenghtMax = value;
				OnPropertyChanged("FrameLenghtMax");
			}
		}

		public Int32 FrameRepetition
		{
			get { return _FrameRepetition; }
			set
			{
				if (_FrameRepetition == value)
					return;
				_FrameRepetition = value;
				OnPropertyChanged("FrameRepetition");
			}
		}

		public bool FrameOptimization
		{
			get { return _FrameOptimization; }
			set
			{
				if (_FrameOptimization == value)
					return;
				_FrameOptimization = value;
				OnPropertyChanged("FrameOptimization");
			}
		}
		
		#endregion

		/// <summary>
		/// The panel is created on the first call and reused afterwards. Reload runs on every call
		/// so the panel's view model shows the current property values.
		/// </summary>
		protected override IPanelRowUc OnGetPanelRow()
		{
			if (PanelRow == null)
				PanelRow = new DriverEditor.Panels.RowDriver.PanelRowDriverUc(this);
			PanelRow.GetViewModel().Reload();
			return PanelRow;
		}
		
		/// <summary>
		/// InitRowDriver must have run first, because each RangeData property is read here without
		/// a null check. The (Int32) casts would truncate toward zero if RangeData held fractional
		/// values, so 250.9 would become 250.
		/// </summary>
		public override void SaveRow()
		{
			DriverInfo.DriverItem.Name = Name;
			// Invariant formatting keeps the decimal point regardless of the user's locale, so
			// 2.1f is written as "2.1" and parses again on the next load.
			DriverInfo.DriverItem.Version = Version.ToString(CultureInfo.InvariantCulture);
			DriverInfo.DriverItem.Brand = Brand;
			DriverInfo.DriverItem.Notes = Notes;
			DriverInfo.DriverItem.IdTypeLabel = (IdTypeLabelEnum)Category;
			DriverInfo.DriverItem.Protocol = (PROTOCOL_TYPE)Port;
			DriverInfo.DriverItem.BaudRate = BaudFlags;
			DriverInfo.DriverItem.Parity = ParityFlags;
			DriverInfo.DriverItem.DataBits = DataBitFlags;
			DriverInfo.DriverItem.StopBit = StopBitFlags;
			DriverInfo.DriverItem.AddressMapSize = (ADDRESS_MAPPING_MODE)AddressSize;
			DriverInfo.DriverItem.SlaveAddressType = (SLAVE_ADDR_TYPE)AddressType;
			// Only the first address entry is edited. Any other entries are left unchanged.
			if (DriverInfo.DriverItem.DriverAddessList != null && DriverInfo.DriverItem.DriverAddessList.Any())
			{
				DriverInfo.DriverItem.DriverAddessList[0].Addr1Min = AddressMin;
				DriverInfo.DriverItem.DriverAddessList[0].Addr1Max = AddressMax;
			}
			DriverInfo.DriverItem.DriverOpt.FrameTimeoutResponseMin = (Int32)ResponseTimeout.Min;
			DriverInfo.DriverItem.DriverOpt.FrameTimeoutResponseMax = (Int32)ResponseTimeout.Max;
			DriverInfo.DriverItem.DriverOpt.FrameTimeoutResponse = (Int32)ResponseTimeout.Def;
			DriverInfo.DriverItem.DriverOpt.DelayOnNextFrameMin = (Int32)NextFrameDelay.Min;
			DriverInfo.DriverItem.DriverOpt.DelayOnNextFrameMax = (Int32)NextFrameDelay.Max;
			DriverInfo.DriverItem.DriverOpt.DelayOnNextFrame = (Int32)NextFrameDelay.Def;
			DriverInfo.DriverItem.DriverOpt.DelayOnSlaveChangeMin = (Int32)SlaveChangeDelay.Min;
			DriverInfo.DriverItem.DriverOpt.DelayOnSlaveChangeMax = (Int32)SlaveChangeDelay.Max;
			DriverInfo.DriverItem.DriverOpt.DelayOnSlaveChange = (Int32)SlaveChangeDelay.Def;
			DriverInfo.DriverItem.DriverOpt.DelayOnFrameReplayMin = (Int32)FrameReplayDelay.Min;
			DriverInfo.DriverItem.DriverOpt.DelayOnFrameReplayMax = (Int32)FrameReplayDelay.Max;
			DriverInfo.DriverItem.DriverOpt.DelayOnFrameReplay = (Int32)FrameReplayDelay.Def;
			DriverInfo.DriverItem.DriverOpt.TcpConnectionTimeoutMin = (Int32)ConnectionTimeout.Min;
			DriverInfo.DriverItem.DriverOpt.TcpConnectionTimeoutMax = (Int32)ConnectionTimeout.Max;
			DriverInfo.DriverItem.DriverOpt.TcpConnectionTimeout = (Int32)ConnectionTimeout.Def;
			DriverInfo.DriverItem.DriverOpt.DelayOnTcpReConnectionMin = (Int32)ReConnectionTimeout.Min;
			DriverInfo.DriverItem.DriverOpt.DelayOnTcpReConnectionMax = (Int32)ReConnectionTimeout.Max;
			DriverInfo.DriverItem.DriverOpt.DelayOnTcpReConnection = (Int32)ReConnectionTimeout.Def;
			DriverInfo.DriverItem.DriverOpt.MaxFrameLen = FrameLenghtMax;
			DriverInfo.DriverItem.DriverOpt.FrameRepetitionOnError = FrameRepetition;
			DriverInfo.DriverItem.UseFrameOptimization = FrameOptimization;
		}

		/// <summary>
		/// The names listed here return true, and any other name, such as Name or Notes, is left to
		/// the base class to decide. A new editable property must be added here to count as a
		/// driver edit.
		/// </summary>
		protected override bool CheckForDriverChanges(string propertyName)
		{
			switch (propertyName)
			{
				case "Version":
				case "Brand":
				case "Category":
				case "Port":
				case "BaudFlags":
				case "ParityFlags":
				case "AddressSize":
				case "AddressType":
				case "DataBitFlags":
				case "StopBitFlags":
				case "AddressMin":
				case "AddressMax":
				case "ResponseTimeout":
				case "FrameRepetition":
				case "NextFrameDelay":
				case "FrameLenghtMax":
				case "SlaveChangeDelay":
				case "FrameReplayDelay":
				case "ConnectionTimeout":
				case "FrameOptimization":
				case "ReConnectionTimeout":
					return true;
			}
			return base.CheckForDriverChanges(propertyName);
		}
	}

	/// <summary>
	/// Fills a driver row from the model. Kept apart from the row so the constructor can delegate
	/// the copy.
	/// </summary>
	public static class DriverEditorRowDriverHelper
	{
		/// <summary>
		/// Returns silently if either argument is null. DriverItem is assigned first, then each
		/// model field is copied into the matching row property through its notifying setter.
		/// </summary>
		public static void InitRowDriver(DriverItem drv, DriverEditorRowDriver row)
		{
			if (drv == null || row == null) return;
			
			row.DriverItem = drv;
			row.Name = drv.Name;
			// Reset to 0 before parsing so a string that fails to parse gives 0 rather than
			// keeping an earlier value.
			row.Version = 0f;
			float ver;
			if (float.TryParse(drv.Version, NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out ver))
			{
				row.Version = ver;
			}
			row.Brand = drv.Brand;
			row.Category = (Int32)drv.IdTypeLabel;
			row.Port = (Int32)drv.Protocol;
			row.Notes = drv.Notes;
			row.BaudFlags = drv.BaudRate;
			row.ParityFlags = drv.Parity;
			row.DataBitFlags = drv.DataBits;
			row.StopBitFlags = drv.StopBit;
			row.AddressSize = (Int32)drv.AddressMapSize;
			row.AddressType = (Int32)drv.SlaveAddressType;
			// Same guard SaveRow uses, so the address bounds are read and written only when a
			// first entry exists.
			if (drv.DriverAddessList != null && drv.DriverAddessList.Any())
			{
				row.AddressMin = drv.DriverAddessList[0].Addr1Min;
				row.AddressMax = drv.DriverAddessList[0].Addr1Max;
			}
			// drv.DriverOpt must be non-null. Each timing range gets the same trailing arguments
			// 1, 10000 and 1, plus the unit symbol looked up under the key EngTimeSecMilli.
			row.ResponseTimeout = new RangeData(drv.DriverOpt.FrameTimeoutResponseMin, drv.DriverOpt.FrameTimeoutResponseMax, drv.DriverOpt.FrameTimeoutResponse, 1, 10000, 1, EngUnit.Instance.GetSymbol("EngTimeSecMilli"));
			row.NextFrameDelay = new RangeData(drv.DriverOpt.DelayOnNextFrameMin, drv.DriverOpt.DelayOnNextFrameMax, drv.DriverOpt.DelayOnNextFrame, 1, 10000, 1, EngUnit.Instance.GetSymbol("EngTimeSecMilli"));
			row.SlaveChangeDelay = new RangeData(drv.DriverOpt.DelayOnSlaveChangeMin, drv.DriverOpt.DelayOnSlaveChangeMax, drv.DriverOpt.DelayOnSlaveChange, 1, 10000, 1, EngUnit.Instance.GetSymbol("EngTimeSecMilli"));
			row.FrameReplayDelay = new RangeData(drv.DriverOpt.DelayOnFrameReplayMin, drv.DriverOpt.DelayOnFrameReplayMax, drv.DriverOpt.DelayOnFrameReplay, 1, 10000, 1, EngUnit.Instance.GetSymbol("EngTimeSecMilli"));
			row.ConnectionTimeout = new RangeData(drv.DriverOpt.TcpConnectionTimeoutMin, drv.DriverOpt.TcpConnectionTimeoutMax, drv.DriverOpt.TcpConnectionTimeout, 1, 10000, 1, EngUnit.Instance.GetSymbol("EngTimeSecMilli"));
			row.ReConnectionTimeout = new RangeData(drv.DriverOpt.DelayOnTcpReConnectionMin, drv.DriverOpt.DelayOnTcpReConnectionMax, drv.DriverOpt.DelayOnTcpReConnection, 1, 10000, 1, EngUnit.Instance.GetSymbol("EngTimeSecMilli"));
			row.FrameLenghtMax = drv.DriverOpt.MaxFrameLen;
			row.FrameRepetition = drv.DriverOpt.FrameRepetitionOnError;
			row.FrameOptimization = drv.UseFrameOptimization;
		}
	}
}
