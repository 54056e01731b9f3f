/*
 * Backs a panel that edits the Modbus communication settings of one module, pairing each setting
 * with a localized label and, for the timing values, a minimum and maximum. OnLoad binds the
 * ModbusComSettings option to _opt and fills the labels, address limits and choice lists. OnUndo
 * and OnDefault copy stored or default values into the properties, OnCopyFrom takes them from
 * another panel of this type, and OnSave writes them back into _opt. The setters for address, TCP
 * address, baud, data length, parity and stop bit also push each change straight into the assets
 * through AddressHelper. OnUpdateVisibility switches the RTU, TCP/IP and Sa sections by
 * communication type, and a driver-update button appears when the module template offers more than
 * one driver version for the module's driver.
 */
using System;
using System.Collections.Generic;

using FENTATIA.UI;
using FENTATIA.Model;

using System.Windows;
using FENTATIA.UI.Windows.ModuleUpdate;
using FENTATIA.UI.Common;
using FENTATIA.ObjectModel;
using FENTATIA.Model.Core.Modules;
using FENTATIA.Model.ModbusDrivers;
using FENTATIA.ObjectModel.OptionModels.Modules.ModbusDct;
using FENTATIA.UI.ModuleManager.ProjectItems;
using FENTATIA.Assets;
using System.Linq;
using System.Windows.Threading;

namespace FENTATIA.UI.PanelEditors.Global.Module.Generic
{
	/// <summary>
	/// Works through the inherited Option, _mvm and _pvm members; most methods that touch settings
	/// first check _opt, so the view model does little until OnLoad finds a ModbusComSettings
	/// option.
	/// </summary>
	public class UcDctViewModel : GlobalPanelBaseViewModel
	{
		#region FIELDS

		/// <summary>
		/// Expander states for the panel sections; the constructor opens Dct and Module and
		/// collapses Timing and Frame.
		/// </summary>
		private bool _isDctCollapsed;
		private bool _isModuleCollapsed;
		private bool _isTimingCollapsed;
		private bool _isFrameCollapsed;
		/// <summary>
		/// Settings object taken from Option in OnLoad; it stays null when Option is of another
		/// type, and then undo, default and save return early and the write-through setters only
		/// store their value locally.
		/// </summary>
		ModbusComSettings _opt;

		/// <summary>
		/// Localized label texts, filled once in OnLoad from the option's localization keys or from
		/// its label-with-unit text; they carry no setting values.
		/// </summary>
		string _driverNameTxt;
		string _driverIdTxt;
		string _driverVersionTxt;
		string _deviceNameTxt;
		string _deviceIdTxt;
		string _addressTxt;
		string _addressTcpTxt;
		string _timeoutTxt;
		string _baudRateTxt;
		string _dataLengthTxt;
		string _parityTxt;
		string _stopBitTxt;
		string _interFrameRateTxt;
		string _frameTimeoutResponseTxt;
		string _delayOnFrameReplayTxt;
		string _delayOnSlaveChangeTxt;
		string _tcpConnectionTimeoutTxt;
		string _delayOnTcpReConnectionTxt;
		string _frameRepetitionOnErrorTxt;

		/// <summary>
		/// Working copies of the setting values, loaded by OnUndo and OnDefault; most reach _opt
		/// only in OnSave, except where a setter also writes through AddressHelper, and the driver
		/// and device identity values are never written back.
		/// </summary>
		string _driverName;
		string _driverId;
		string _driverVersion;
		string _deviceName;
		string _deviceId;
		Int32 _address;
		string _addressTcp;
		Int32 _timeout;
		string _baudRate;
		string _dataLength;
		string _parity;
		string _stopBit;
		Int32 _interFrameRate;
		/// <summary>
		/// Each Min and Max pair travels with its value through undo, default, copy and save;
		/// nothing here clamps the timing values to them, only Address is lifted to AddressMin.
		/// </summary>
		Int32 _interFrameRateMin;
		Int32 _interFrameRateMax;
		Int32 _frameTimeoutResponse;
		Int32 _frameTimeoutResponseMin;
		Int32 _frameTimeoutResponseMax;
		Int32 _delayOnFrameReplay;
		Int32 _delayOnFrameReplayMin;
		Int32 _delayOnFrameReplayMax;
		Int32 _delayOnSlaveChange;
		Int32 _delayOnSlaveChangeMin;
		Int32 _delayOnSlaveChangeMax;
		Int32 _tcpConnectionTimeout;
		Int32 _tcpConnectionTimeoutMin;
		Int32 _tcpConnectionTimeoutMax;
		Int32 _delayOnTcpReConnection;
		Int32 _delayOnTcpReConnectionMin;
		Int32 _delayOnTcpReConnectionMax;
		Int32 _frameRepetitionOnError;
		Int32 _addressMin;
		Int32 _addressMax;

		/// <summary>
		/// Choice lists for the serial settings; created once in the constructor and refilled in
		/// place by the Load methods.
		/// </summary>
		AsyncObservableCollection<string> _baudRates;
		AsyncObservableCollection<string> _dataLengths;
		AsyncObservableCollection<string> _parities;
		AsyncObservableCollection<string> _stopBits;

		#endregion
		
		#region PROPERTIES
		/// <summary>
		/// Creates the empty choice lists first, so the Load methods can clear and refill them
		/// without null checks and anything binding to them sees a collection from the start.
		/// </summary>
		public UcDctViewModel()
		{
			BaudRates = new AsyncObservableCollection<string>();
			DataLengths = new AsyncObservableCollection<string>();
			Parities = new AsyncObservableCollection<string>();
			StopBits = new AsyncObservableCollection<string>();

			DctIsCollapsed = false;
			ModuleIsCollapsed = false;
			TimingIsCollapsed = true;
			FrameIsCollapsed = true;

			// Gives ModuleUpdateVisibility a defined value from the start; unless DriverId has
			// already been filled the check ends in Collapsed, and it runs again after undo,
			// default and visibility updates.
			CheckForNewModuleDriverVersion();
		}

		public bool DctIsCollapsed
		{
			get { return _isDctCollapsed; }
			set
			{
				if (_isDctCollapsed == value)
					return;
				_isDctCollapsed = value;
				OnPropertyChanged("DctIsCollapsed");
			}
		}

		public bool ModuleIsCollapsed
		{
			get { return _isModuleCollapsed; }
			set
			{
				if (_isModuleCollapsed == value)
					return;
				_isModuleCollapsed = value;
				OnPropertyChanged("ModuleIsCollapsed");
			}
		}

		public bool TimingIsCollapsed
		{
			get { return _isTimingCollapsed; }
			set
			{
				if (_isTimingCollapsed == value)
					return;
				_isTimingCollapsed = value;
				OnPropertyChanged("TimingIsCollapsed");
			}
		}
		public bool FrameIsCollapsed
		{
			get { return _isFrameCollapsed; }
			set
			{
				if (_isFrameCollapsed == value)
					return;
				_isFrameCollapsed = value;
				OnPropertyChanged("FrameIsCollapsed");
			}
		}

		/// <summary>
		/// Looks up the project item whose id is the option's owner id and returns its module; null
		/// when _mvm or _opt is unset or no item matches.
		/// </summary>
		public Model.Core.Modules.IModule SelectedModule
		{
			get
			{
				Model.Core.Modules.IModule mod = null;

				if (_mvm != null && _opt != null)
				{
					var item = _mvm.ProjectItems.GetModule(_opt.Identifier.OwnerId);
					if (item != null)
						mod = item.Module;
				}
				return mod;
			}
		}

		/// <summary>
		/// Custom name of the owning module as the module manager shows it; an empty string rather
		/// than null when _mvm or _opt is unset.
		/// </summary>
		public string CurrentModuleNameInModuleManager
		{
			get
			{
				string mod = String.Empty;
				
				if (_mvm != null && _opt != null)
				{	
					mod = _mvm.ProjectItems.GetModuleCustomName(_opt.Identifier.OwnerId);
				}
				return mod;
			}
		}

		/// <summary>
		/// The ordinal comparison skips the change notification when the same label text is set
		/// again, as the other label setters here do.
		/// </summary>
		public string DriverNameTxt
		{
			get { return _driverNameTxt; }
			set
			{
				if (string.Equals(_driverNameTxt, value, StringComparison.Ordinal))
					return;
				_driverNameTxt = value;
				OnPropertyChanged("DriverNameTxt");
			}
		}

		public string DriverIdTxt
		{
			get { return _driverIdTxt; }
			set
			{
				if (string.Equals(_driverIdTxt, value, StringComparison.Ordinal))
					return;
				_driverIdTxt = value;
				OnPropertyChanged("DriverIdTxt");
			}
		}

		public string DriverVersionTxt
		{
			get { return _driverVersionTxt; }
			set
			{
				if (string.Equals(_driverVersionTxt, value, StringComparison.Ordinal))
					return;
				_driverVersionTxt = value;
				OnPropertyChanged("DriverVersionTxt");
			}
		}

		public string DeviceNameTxt
		{
			get { return _deviceNameTxt; }
			set
			{
				if (string.Equals(_deviceNameTxt, value, StringComparison.Ordinal))
					return;
				_deviceNameTxt = value;
				OnPropertyChanged("DeviceNameTxt");
			}
		}

		public string DeviceIdTxt
		{
			get { return _deviceIdTxt; }
			set
			{
				if (string.Equals(_deviceIdTxt, value, StringComparison.Ordinal))
					return;
				_deviceIdTxt = value;
				OnPropertyChanged("DeviceIdTxt");
			}
		}

		/// <summary>
		/// Visible only for the RTU communication type; set by OnUpdateVisibility.
		/// </summary>
		public Visibility VisibilityModbusRtu
		{
			get { return _visModbusRtu; }
			set
			{
				if (_visModbusRtu == value)
					return;
				_visModbusRtu = value;
				OnPropertyChanged("VisibilityModbusRtu");
			}
		}
		/// <summary>
		/// Each section stays collapsed until OnUpdateVisibility has read the communication type.
		/// </summary>
		private Visibility _visModbusRtu = Visibility.Collapsed;

		/// <summary>
		/// Visible for both the TCP type and the SaSerial type.
		/// </summary>
		public Visibility VisibilityModbusTcpIp
		{
			get { return _visModbusTcpIp; }
			set
			{
				if (_visModbusTcpIp == value)
					return;
				_visModbusTcpIp = value;
				OnPropertyChanged("VisibilityModbusTcpIp");
			}
		}
		private Visibility _visModbusTcpIp = Visibility.Collapsed;

		/// <summary>
		/// Visible for every communication type except SaSerial.
		/// </summary>
		public Visibility VisibilityModbusSa
		{
			get { return _visModbusSa; }
			set
			{
				if (_visModbusSa == value)
					return;
				_visModbusSa = value;
				OnPropertyChanged("VisibilityModbusSa");
			}
		}
		private Visibility _visModbusSa = Visibility.Collapsed;

		public string AddressTxt
		{
			get { return _addressTxt; }
			set
			{
				if (string.Equals(_addressTxt, value, StringComparison.Ordinal))
					return;
				_addressTxt = value;
				OnPropertyChanged("AddressTxt");
			}
		}

		public string AddressTcpTxt
		{
			get { return _addressTcpTxt; }
			set
			{
				if (string.Equals(_addressTcpTxt, value, StringComparison.Ordinal))
					return;
				_addressTcpTxt = value;
				OnPropertyChanged("AddressTcpTxt");
			}
		}

		public string TimeoutTxt
		{
			get { return _timeoutTxt; }
			set
			{
				if (string.Equals(_timeoutTxt, value, StringComparison.Ordinal))
					return;
				_timeoutTxt = value;
				OnPropertyChanged("TimeoutTxt");
			}
		}

		public string BaudRateTxt
		{
			get { return _baudRateTxt; }
			set
			{
				if (string.Equals(_baudRateTxt, value, StringComparison.Ordinal))
					return;
				_baudRateTxt = value;
				OnPropertyChanged("BaudRateTxt");
			}
		}

		public string DataLengthTxt
		{
			get { return _dataLengthTxt; }
			set
			{
				if (string.Equals(_dataLengthTxt, value, StringComparison.Ordinal))
					return;
				_dataLengthTxt = value;
				OnPropertyChanged("DataLengthTxt");
			}
		}

		public string ParityTxt
		{
			get { return _parityTxt; }
			set
			{
				if (string.Equals(_parityTxt, value, StringComparison.Ordinal))
					return;
				_parityTxt = value;
				OnPropertyChanged("ParityTxt");
			}
		}

		public string StopBitTxt
		{
			get { return _stopBitTxt; }
			set
			{
				if (string.Equals(_stopBitTxt, value, StringComparison.Ordinal))
					return;
				_stopBitTxt = value;
				OnPropertyChanged("StopBitTxt");
			}
		}

		public string InterFrameRateTxt
		{
			get { return _interFrameRateTxt; }
			set
			{
				if (string.Equals(_interFrameRateTxt, value, StringComparison.Ordinal))
					return;
				_interFrameRateTxt = value;
				OnPropertyChanged("InterFrameRateTxt");
			}
		}

		public string FrameTimeoutResponseTxt
		{
			get { return _frameTimeoutResponseTxt; }
			set
			{
				if (string.Equals(_frameTimeoutResponseTxt, value, StringComparison.Ordinal))
					return;
				_frameTimeoutResponseTxt = value;
				OnPropertyChanged("FrameTimeoutResponseTxt");
			}
		}

		public string DelayOnFrameReplayTxt
		{
			get { return _delayOnFrameReplayTxt; }
			set
			{
				if (string.Equals(_delayOnFrameReplayTxt, value, StringComparison.Ordinal))
					return;
				_delayOnFrameReplayTxt = value;
				OnPropertyChanged("DelayOnFrameReplayTxt");
			}
		}

		public string DelayOnSlaveChangeTxt
		{
			get { return _delayOnSlaveChangeTxt; }
			set
			{
				if (string.Equals(_delayOnSlaveChangeTxt, value, StringComparison.Ordinal))
					return;
				_delayOnSlaveChangeTxt = value;
				OnPropertyChanged("DelayOnSlaveChangeTxt");
			}
		}

		public string TcpConnectionTimeoutTxt
		{
			get { return _tcpConnectionTimeoutTxt; }
			set
			{
				if (string.Equals(_tcpConnectionTimeoutTxt, value, StringComparison.Ordinal))
					return;
				_tcpConnectionTimeoutTxt = value;
				OnPropertyChanged("TcpConnectionTimeoutTxt");
			}
		}

		public string DelayOnTcpReConnectionTxt
		{
			get { return _delayOnTcpReConnectionTxt; }
			set
			{
				if (string.Equals(_delayOnTcpReConnectionTxt, value, StringComparison.Ordinal))
					return;
				_delayOnTcpReConnectionTxt = value;
				OnPropertyChanged("DelayOnTcpReConnectionTxt");
			}
		}

		public string FrameRepetitionOnErrorTxt
		{
			get { return _frameRepetitionOnErrorTxt; }
			set
			{
				if (string.Equals(_frameRepetitionOnErrorTxt, value, StringComparison.Ordinal))
					return;
				_frameRepetitionOnErrorTxt = value;
				OnPropertyChanged("FrameRepetitionOnErrorTxt");
			}
		}

		public string DriverName
		{
			get { return _driverName; }
			set
			{
				if (string.Equals(_driverName, value, StringComparison.Ordinal))
					return;
				_driverName = value;
				OnPropertyChanged("DriverName");
			}
		}

		public string DriverId
		{
			get { return _driverId; }
			set
			{
				if (string.Equals(_driverId, value, StringComparison.Ordinal))
					return;
				_driverId = value;
				OnPropertyChanged("DriverId");
			}
		}

		public string DriverVersion
		{
			get { return _driverVersion; }
			set
			{
				if (string.Equals(_driverVersion, value, StringComparison.Ordinal))
					return;
				_driverVersion = value;
				OnPropertyChanged("DriverVersion");
			}
		}

		public string DeviceName
		{
			get { return _deviceName; }
			set
			{
				if (string.Equals(_deviceName, value, StringComparison.Ordinal))
					return;
				_deviceName = value;
				OnPropertyChanged("DeviceName");
			}
		}

		public string DeviceId
		{
			get { return _deviceId; }
			set
			{
				if (string.Equals(_deviceId, value, StringComparison.Ordinal))
					return;
				_deviceId = value;
				OnPropertyChanged("DeviceId");
			}
		}

		/// <summary>
		/// A changed Address is written into the module's assets at once, before any save, and _pvm
		/// then reloads the address for the same owner; assigning the current value again does
		/// nothing, so no write happens.
		/// </summary>
		public Int32 Address
		{
			get { return _address; }
			set
			{
				if (_address != value)
				{
					_address = value;

					OnPropertyChanged("Address");

					// Without _opt there is no owner id to write to, so the new value stays only
					// in this view model.
					if(_opt != null)
					{
						// Does not retranslate to process, only change assets value, retranslation is done by syntesis
						AddressHelper.SetModbusAddress(Address, _opt.Identifier.OwnerId, _mvm);

						// syntetis is working on panel module so we need update both modules
						if (_pvm != null)
						{
							_pvm.LoadAddress(_opt.Identifier.OwnerId);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same write-through as Address, for the TCP address string; != on strings compares by
		/// value, so assigning equal text does not write again.
		/// </summary>
		public string AddressTcp
		{
			get { return _addressTcp; }
			set
			{
				if (_addressTcp  != value)
				{
					_addressTcp = value;

					OnPropertyChanged("AddressTcp");

					if (_opt != null)
					{
						// Does not retranslate to process, only change assets value, retranslation is done by syntesis
						AddressHelper.SetModbusAddressTcp(AddressTcp, _opt.Identifier.OwnerId, _mvm);

						// syntetis is working on panel module so we need update both modules
						if (_pvm != null)
						{
							_pvm.LoadAddress(_opt.Identifier.OwnerId);
						}
					}
				}
			}
		}

		/// <summary>
		/// Unlike the address and serial settings, Timeout has no write-through and reaches _opt
		/// only in OnSave.
		/// </summary>
		public Int32 Timeout
		{
			get { return _timeout; }
			set
			{
				if (_timeout != value)
				{
					_timeout = value;
					OnPropertyChanged("Timeout");
				}
			}
		}

		/// <summary>
		/// Baud, data length, parity and stop bit each write through AddressHelper on change but,
		/// unlike Address and AddressTcp, do not ask _pvm to reload.
		/// </summary>
		public string BaudRate
		{
			get { return _baudRate; }
			set
			{
				if (_baudRate != value)
				{
					_baudRate = value;

					OnPropertyChanged("BaudRate");

					if (_opt != null)
					{
						// Does not retranslate to process, only change assets value, retranslation is done by syntesis
						AddressHelper.SetModbusBaud(BaudRate, _opt.Identifier.OwnerId, _mvm);
					}
				}
			}
		}

		public string DataLength
		{
			get { return _dataLength; }
			set
			{
				if (_dataLength != value)
				{
					_dataLength = value;

					OnPropertyChanged("DataLength");

					if (_opt != null)
					{
						// Does not retranslate to process, only change assets value, retranslation is done by syntesis
						AddressHelper.SetModbusDataLenght(DataLength, _opt.Identifier.OwnerId, _mvm);
					}
				}
			}
		}

		public string Parity
		{
			get { return _parity; }
			set
			{
				if (_parity != value)
				{
					_parity = value;

					OnPropertyChanged("Parity");

					if (_opt != null)
					{
						// Does not retranslate to process, only change assets value, retranslation is done by syntesis
						AddressHelper.SetModbusParity(Parity, _opt.Identifier.OwnerId, _mvm);
					}
				}
			}
		}

		public string StopBit
		{
			get { return _stopBit; }
			set
			{
				if (_stopBit != value)
				{
					_stopBit = value;

					OnPropertyChanged("StopBit");

					if (_opt != null)
					{
						// Does not retranslate to process, only change assets value, retranslation is done by syntesis
						AddressHelper.SetModbusStopBit(StopBit, _opt.Identifier.OwnerId, _mvm);
					}
				}
			}
		}

		/// <summary>
		/// InterFrameRate and its bounds are stored in _opt under DelayOnNextFrame,
		/// DelayOnNextFrameMin and DelayOnNextFrameMax.
		/// </summary>
		public Int32 InterFrameRate
		{
			get { return _interFrameRate; }
			set
			{
				if (_interFrameRate == value)
					return;
				_interFrameRate = value;
				OnPropertyChanged("InterFrameRate");
			}
		}
		public Int32 InterFrameRateMin
		{
			get { return _interFrameRateMin; }
			set
			{
				if (_interFrameRateMin == value)
					return;
				_interFrameRateMin = value;
				OnPropertyChanged("InterFrameRateMin");
			}
		}
		public Int32 InterFrameRateMax
		{
			get { return _interFrameRateMax; }
			set
			{
				if (_interFrameRateMax == value)
					return;
				_interFrameRateMax = value;
				OnPropertyChanged("InterFrameRateMax");
			}
		}

		public Int32 FrameTimeoutResponse
		{
			get { return _frameTimeoutResponse; }
			set
			{
				if (_frameTimeoutResponse == value)
					return;
				_frameTimeoutResponse = value;
				OnPropertyChanged("FrameTimeoutResponse");
			}
		}
		public Int32 FrameTimeoutResponseMin
		{
			get { return _frameTimeoutResponseMin; }
			set
			{
				if (_frameTimeoutResponseMin == value)
					return;
				_frameTimeoutResponseMin = value;
				OnPropertyChanged("FrameTimeoutResponseMin");
			}
		}
		public Int32 FrameTimeoutResponseMax
		{
			get { return _frameTimeoutResponseMax; }
			set
			{
				if (_frameTimeoutResponseMax == value)
					return;
				_frameTimeoutResponseMax = value;
				OnPropertyChanged("FrameTimeoutResponseMax");
			}
		}

		public Int32 DelayOnFrameReplay
		{
			get { return _delayOnFrameReplay; }
			set
			{
				if (_delayOnFrameReplay == value)
					return;
				_delayOnFrameReplay = value;
				OnPropertyChanged("DelayOnFrameReplay");
			}
		}
		public Int32 DelayOnFrameReplayMin
		{
			get { return _delayOnFrameReplayMin; }
			set
			{
				if (_delayOnFrameReplayMin == value)
					return;
				_delayOnFrameReplayMin = value;
				OnPropertyChanged("DelayOnFrameReplayMin");
			}
		}
		public Int32 DelayOnFrameReplayMax
		{
			get { return _delayOnFrameReplayMax; }
			set
			{
				if (_delayOnFrameReplayMax == value)
					return;
				_delayOnFrameReplayMax = value;
				OnPropertyChanged("DelayOnFrameReplayMax");
			}
		}

		public Int32 DelayOnSlaveChange
		{
			get { return _delayOnSlaveChange; }
			set
			{
				if (_delayOnSlaveChange == value)
					return;
				_delayOnSlaveChange = value;
				OnPropertyChanged("DelayOnSlaveChange");
			}
		}
		public Int32 DelayOnSlaveChangeMin
		{
			get { return _delayOnSlaveChangeMin; }
			set
			{
				if (_delayOnSlaveChangeMin == value)
					return;
				_delayOnSlaveChangeMin = value;
				OnPropertyChanged("DelayOnSlaveChangeMin");
			}
		}
		public Int32 DelayOnSlaveChangeMax
		{
			get { return _delayOnSlaveChangeMax; }
			set
			{
				if (_delayOnSlaveChangeMax == value)
					return;
				_delayOnSlaveChangeMax = value;
				OnPropertyChanged("DelayOnSlaveChangeMax");
			}
		}

		public Int32 TcpConnectionTimeout
		{
			get { return _tcpConnectionTimeout; }
			set
			{
				if (_tcpConnectionTimeout == value)
					return;
				_tcpConnectionTimeout = value;
				OnPropertyChanged("TcpConnectionTimeout");
			}
		}
		public Int32 TcpConnectionTimeoutMin
		{
			get { return _tcpConnectionTimeoutMin; }
			set
			{
				if (_tcpConnectionTimeoutMin == value)
					return;
				_tcpConnectionTimeoutMin = value;
				OnPropertyChanged("TcpConnectionTimeoutMin");
			}
		}
		public Int32 TcpConnectionTimeoutMax
		{
			get { return _tcpConnectionTimeoutMax; }
			set
			{
				if (_tcpConnectionTimeoutMax == value)
					return;
				_tcpConnectionTimeoutMax = value;
				OnPropertyChanged("TcpConnectionTimeoutMax");
			}
		}

		public Int32 DelayOnTcpReConnection
		{
			get { return _delayOnTcpReConnection; }
			set
			{
				if (_delayOnTcpReConnection == value)
					return;
				_delayOnTcpReConnection = value;
				OnPropertyChanged("DelayOnTcpReConnection");
			}
		}
		public Int32 DelayOnTcpReConnectionMin
		{
			get { return _delayOnTcpReConnectionMin; }
			set
			{
				if (_delayOnTcpReConnectionMin == value)
					return;
				_delayOnTcpReConnectionMin = value;
				OnPropertyChanged("DelayOnTcpReConnectionMin");
			}
		}
		public Int32 DelayOnTcpReConnectionMax
		{
			get { return _delayOnTcpReConnectionMax; }
			set
			{
				if (_delayOnTcpReConnectionMax == value)
					return;
				_delayOnTcpReConnectionMax = value;
				OnPropertyChanged("DelayOnTcpReConnectionMax");
			}
		}
		public Int32 FrameRepetitionOnError
		{
			get { return _frameRepetitionOnError; }
			set
			{
				if (_frameRepetitionOnError == value)
					return;
				_frameRepetitionOnError = value;
				OnPropertyChanged("FrameRepetitionOnError");
			}
		}

		/// <summary>
		/// Bounds for Address; the loaders lift a stored Address below AddressMin up to it, but no
		/// upper clamp against AddressMax is applied here.
		/// </summary>
		public Int32 AddressMax
		{
			get { return _addressMax; }
			set
			{
				if (_addressMax == value)
					return;
				_addressMax = value;
				OnPropertyChanged("AddressMax");
			}
		}
		public Int32 AddressMin
		{
			get { return _addressMin; }
			set
			{
				if (_addressMin == value)
					return;
				_addressMin = value;
				OnPropertyChanged("AddressMin");
			}
		}

		public AsyncObservableCollection<string> BaudRates
		{
			get { return _baudRates; }
			set
			{
				if (Object.Equals(_baudRates, value))
					return;
				_baudRates = value;
				OnPropertyChanged("BaudRates");
			}
		}

		public AsyncObservableCollection<string> DataLengths
		{
			get { return _dataLengths; }
			set
			{
				if (Object.Equals(_dataLengths, value))
					return;
				_dataLengths = value;
				OnPropertyChanged("DataLengths");
			}
		}

		public AsyncObservableCollection<string> Parities
		{
			get { return _parities; }
			set
			{
				if (Object.Equals(_parities, value))
					return;
				_parities = value;
				OnPropertyChanged("Parities");
			}
		}

		public AsyncObservableCollection<string> StopBits
		{
			get { return _stopBits; }
			set
			{
				if (Object.Equals(_stopBits, value))
					return;
				_stopBits = value;
				OnPropertyChanged("StopBits");
			}
		}

		/// <summary>
		/// Loads possible values for modbus baud rate values.
		/// </summary>
		public void LoadBaudRates()
		{
			// Reads _opt without a null check, so this runs only after _opt is bound, as OnLoad
			// does after its own check.
			IList<string> list = _opt.GetAvailableBaud();

			// Refills the existing collection rather than assigning a new one, so bindings to the
			// instance made in the constructor keep working; an empty list from the option leaves
			// the choices empty.
			BaudRates.Clear();
			foreach (string item in list) 
			{
				BaudRates.Add(item);
			}

			// The collection reference has not changed, so the notification and RefreshBoundData
			// are raised by hand after the refill.
			OnPropertyChanged("BaudRates");
			BaudRates.RefreshBoundData();
		}

		/// <summary>
		/// Loads possible values for modbus data length.
		/// </summary>
		public void LoadDataLenghts()
		{
			// Same clear-and-refill pattern as LoadBaudRates, fed by the option's available data
			// lengths.
			IList<string> list = _opt.GetAvailableDataLength();

			DataLengths.Clear();
			foreach (string item in list)
			{
				DataLengths.Add(item);
			}

			OnPropertyChanged("DataLengths");
			DataLengths.RefreshBoundData();
		}

		/// <summary>
		/// Loads possible values for modbus parity.
		/// </summary>
		public void LoadParities()
		{
			// Same clear-and-refill pattern, fed by the option's available parities.
			IList<string> list = _opt.GetAvailableParity();

			Parities.Clear();
			foreach (string item in list)
			{
				Parities.Add(item);
			}

			OnPropertyChanged("Parities");
			Parities.RefreshBoundData();
		}

		/// <summary>
		/// Loads possible values for modbus stop bit.
		/// </summary>
		public void LoadStopBits()
		{
			// Same clear-and-refill pattern, fed by the option's available stop bits.
			IList<string> list = _opt.GetAvailableStopBit();

			StopBits.Clear();
			foreach (string item in list)
			{
				StopBits.Add(item);
			}

			OnPropertyChanged("StopBits");
			StopBits.RefreshBoundData();
		}
		#endregion

		#region ViewModelBase overriden Members
		/// <summary>
		/// Binds _opt and fills label texts, address limits, Address and choice lists; the other
		/// setting values are not set here but by OnUndo, which copies them from _opt.
		/// </summary>
		protected override void OnLoad()
		{
			// The cast gives null for any other option type instead of throwing.
			_opt = Option as ModbusComSettings;

			// With no ModbusComSettings the labels, limits and lists keep whatever they held
			// before.
			if (_opt == null)
				return;

			DriverNameTxt = _opt.DriverName.LocalizationKey.Localize();
			DriverIdTxt = _opt.DriverId.LocalizationKey.Localize();
			DriverVersionTxt = _opt.DriverVersion.LocalizationKey.Localize();
			DeviceNameTxt = _opt.DeviceName.LocalizationKey.Localize();
			DeviceIdTxt = _opt.DeviceId.LocalizationKey.Localize();
			// Most numeric fields use the label with its unit, while choice and text fields use
			// the plain localized key.
			AddressTxt = _opt.Address.GetLabelWithUnit();
			AddressTcpTxt = _opt.AddressTcpIpPort.LocalizationKey.Localize();
			TimeoutTxt = _opt.Timeout.GetLabelWithUnit();
			BaudRateTxt = _opt.Baud.LocalizationKey.Localize();
			DataLengthTxt = _opt.DataLenght.LocalizationKey.Localize();
			ParityTxt = _opt.Parity.LocalizationKey.Localize();
			StopBitTxt = _opt.StopBit.LocalizationKey.Localize();
			InterFrameRateTxt = _opt.DelayOnNextFrame.GetLabelWithUnit();
			FrameTimeoutResponseTxt = _opt.FrameTimeoutResponse.GetLabelWithUnit();
			DelayOnFrameReplayTxt = _opt.DelayOnFrameReplay.GetLabelWithUnit();
			DelayOnSlaveChangeTxt = _opt.DelayOnSlaveChange.GetLabelWithUnit();
			TcpConnectionTimeoutTxt = _opt.TcpConnectionTimeout.GetLabelWithUnit();
			DelayOnTcpReConnectionTxt = _opt.DelayOnTcpReConnection.GetLabelWithUnit();
			FrameRepetitionOnErrorTxt = _opt.FrameRepetitionOnError.LocalizationKey.Localize();

			// Limits are set before Address so that the clamp below uses the option's current
			// AddressMin.
			AddressMin = _opt.AddressMin.Value;
			AddressMax = _opt.AddressMax.Value;
			
			// Example: a stored address of 0 with AddressMin 1 gives Address 1, while a stored 5
			// stays 5; since _opt is now set, a changed Address is also written through
			// AddressHelper and reloaded by _pvm.
			Address = Math.Max(_opt.Address.Value, AddressMin);

			// The loaders need _opt, which is why they run after the null check.
			LoadBaudRates();
			LoadDataLenghts();
			LoadParities();
			LoadStopBits();
		}

		/// <summary>
		/// Restores every property from the values currently stored in _opt, discarding unsaved
		/// edits; setters with write-through push any value that differs back into the assets.
		/// </summary>
		protected override void OnUndo()
		{
			if (_opt == null)
				return;

			// In this class the driver and device identity are filled only here, and DriverId is
			// what the driver-version check reads.
			DriverName = _opt.DriverName.Value;
			DriverId = _opt.DriverId.Value;
			DriverVersion = _opt.DriverVersion.Value;
			DeviceName = _opt.DeviceName.Value;
			DeviceId = _opt.DeviceId.Value;
			
			// Limits are restored before Address for the same clamp reason as in OnLoad.
			AddressMin = _opt.AddressMin.Value;
			AddressMax = _opt.AddressMax.Value;

			Address = Math.Max(_opt.Address.Value, AddressMin);

			AddressTcp = _opt.AddressTcpIpPort.Value;
			Timeout = _opt.Timeout.Value;
			BaudRate = _opt.Baud.Value;
			DataLength = _opt.DataLenght.Value;
			Parity = _opt.Parity.Value;
			StopBit = _opt.StopBit.Value;
			InterFrameRate = _opt.DelayOnNextFrame.Value;
			InterFrameRateMin = _opt.DelayOnNextFrameMin.Value;
			InterFrameRateMax = _opt.DelayOnNextFrameMax.Value;
			FrameTimeoutResponse = _opt.FrameTimeoutResponse.Value;
			FrameTimeoutResponseMin = _opt.FrameTimeoutResponseMin.Value;
			FrameTimeoutResponseMax = _opt.FrameTimeoutResponseMax.Value;
			DelayOnFrameReplay = _opt.DelayOnFrameReplay.Value;
			DelayOnFrameReplayMin = _opt.DelayOnFrameReplayMin.Value;
			DelayOnFrameReplayMax = _opt.DelayOnFrameReplayMax.Value;
			DelayOnSlaveChange = _opt.DelayOnSlaveChange.Value;
			DelayOnSlaveChangeMin = _opt.DelayOnSlaveChangeMin.Value;
			DelayOnSlaveChangeMax = _opt.DelayOnSlaveChangeMax.Value;
			TcpConnectionTimeout = _opt.TcpConnectionTimeout.Value;
			TcpConnectionTimeoutMin = _opt.TcpConnectionTimeoutMin.Value;
			TcpConnectionTimeoutMax = _opt.TcpConnectionTimeoutMax.Value;
			DelayOnTcpReConnection = _opt.DelayOnTcpReConnection.Value;
			DelayOnTcpReConnectionMin = _opt.DelayOnTcpReConnectionMin.Value;
			DelayOnTcpReConnectionMax = _opt.DelayOnTcpReConnectionMax.Value;
			FrameRepetitionOnError = _opt.FrameRepetitionOnError.Value;

			// Update button visibility after undo.
			CheckForNewModuleDriverVersion();
		}

		/// <summary>
		/// Resets the settings to each option value's Default; the driver and device identity keep
		/// their current values.
		/// </summary>
		protected override void OnDefault()
		{
			if (_opt == null)
				return;

			// Limits take their defaults first so the clamp below uses the default minimum, e.g. a
			// default address of 0 with a default minimum of 1 gives 1.
			AddressMin = _opt.AddressMin.Default;
			AddressMax = _opt.AddressMax.Default;

			Address = Math.Max(_opt.Address.Default, AddressMin);

			AddressTcp = _opt.AddressTcpIpPort.Default;
			Timeout = _opt.Timeout.Default;
			BaudRate = _opt.Baud.Default;
			DataLength = _opt.DataLenght.Default;
			Parity = _opt.Parity.Default;
			StopBit = _opt.StopBit.Default;
			InterFrameRate = _opt.DelayOnNextFrame.Default;
			InterFrameRateMin = _opt.DelayOnNextFrameMin.Default;
			InterFrameRateMax = _opt.DelayOnNextFrameMax.Default;
			FrameTimeoutResponse = _opt.FrameTimeoutResponse.Default;
			FrameTimeoutResponseMin = _opt.FrameTimeoutResponseMin.Default;
			FrameTimeoutResponseMax = _opt.FrameTimeoutResponseMax.Default;
			DelayOnFrameReplay = _opt.DelayOnFrameReplay.Default;
			DelayOnFrameReplayMin = _opt.DelayOnFrameReplayMin.Default;
			DelayOnFrameReplayMax = _opt.DelayOnFrameReplayMax.Default;
			DelayOnSlaveChange = _opt.DelayOnSlaveChange.Default;
			DelayOnSlaveChangeMin = _opt.DelayOnSlaveChangeMin.Default;
			DelayOnSlaveChangeMax = _opt.DelayOnSlaveChangeMax.Default;
			TcpConnectionTimeout = _opt.TcpConnectionTimeout.Default;
			TcpConnectionTimeoutMin = _opt.TcpConnectionTimeoutMin.Default;
			TcpConnectionTimeoutMax = _opt.TcpConnectionTimeoutMax.Default;
			DelayOnTcpReConnection = _opt.DelayOnTcpReConnection.Default;
			DelayOnTcpReConnectionMin = _opt.DelayOnTcpReConnectionMin.Default;
			DelayOnTcpReConnectionMax = _opt.DelayOnTcpReConnectionMax.Default;
			FrameRepetitionOnError = _opt.FrameRepetitionOnError.Default;

            // Update button visibility after set defaults.
            CheckForNewModuleDriverVersion();
		}

		/// <summary>
		/// Copies the limits and communication settings from another panel whose view model is also
		/// a UcDctViewModel; Address and the driver and device identity are not taken over.
		/// </summary>
		protected override void OnCopyFrom(IGlobalEditorPanel gp)
		{
			// "as" gives null rather than throwing when the other panel's view model is a
			// different type, and the copy is then skipped.
			UcDctViewModel vm = gp.GetViewModel() as UcDctViewModel;

			if (vm == null)
				return;

			AddressMin = vm.AddressMin;
			AddressMax = vm.AddressMax;

			// AddressTcp and the four serial settings pass through their setters, so copied values
			// that differ are written into the assets at once when _opt is bound.
			AddressTcp = vm.AddressTcp;
			Timeout = vm.Timeout;
			BaudRate = vm.BaudRate;
			DataLength = vm.DataLength;
			Parity = vm.Parity;
			StopBit = vm.StopBit;
			InterFrameRate = vm.InterFrameRate;
			InterFrameRateMin = vm.InterFrameRateMin;
			InterFrameRateMax = vm.InterFrameRateMax;
			FrameTimeoutResponse = vm.FrameTimeoutResponse;
			FrameTimeoutResponseMin = vm.FrameTimeoutResponseMin;
			FrameTimeoutResponseMax = vm.FrameTimeoutResponseMax;
			DelayOnFrameReplay = vm.DelayOnFrameReplay;
			DelayOnFrameReplayMin = vm.DelayOnFrameReplayMin;
			DelayOnFrameReplayMax = vm.DelayOnFrameReplayMax;
			DelayOnSlaveChange = vm.DelayOnSlaveChange;
			DelayOnSlaveChangeMin = vm.DelayOnSlaveChangeMin;
			DelayOnSlaveChangeMax = vm.DelayOnSlaveChangeMax;
			TcpConnectionTimeout = vm.TcpConnectionTimeout;
			TcpConnectionTimeoutMin = vm.TcpConnectionTimeoutMin;
			TcpConnectionTimeoutMax = vm.TcpConnectionTimeoutMax;
			DelayOnTcpReConnection = vm.DelayOnTcpReConnection;
			DelayOnTcpReConnectionMin = vm.DelayOnTcpReConnectionMin;
			DelayOnTcpReConnectionMax = vm.DelayOnTcpReConnectionMax;
			FrameRepetitionOnError = vm.FrameRepetitionOnError;
		}

		/// <summary>
		/// Writes the working values back into _opt; Address is stored here even though its setter
		/// may already have pushed it into the assets, and the driver and device identity are not
		/// written.
		/// </summary>
		protected override void OnSave()
		{
			if (_opt == null)
				return;

			// Need to save in proper order!
			_opt.Address.Value = Address;
			_opt.AddressMin.Value = AddressMin;
			_opt.AddressMax.Value = AddressMax;

			// AddressTcp and the serial settings may also already be in the assets through their
			// setters; here they are stored in _opt as well.
			_opt.AddressTcpIpPort.Value = AddressTcp;
			_opt.Timeout.Value = Timeout;
			_opt.Baud.Value = BaudRate;
			_opt.DataLenght.Value = DataLength;
			_opt.Parity.Value = Parity;
			_opt.StopBit.Value = StopBit;
			_opt.DelayOnNextFrame.Value = InterFrameRate;
			_opt.DelayOnNextFrameMin.Value = InterFrameRateMin;
			_opt.DelayOnNextFrameMax.Value = InterFrameRateMax;
			_opt.FrameTimeoutResponse.Value = FrameTimeoutResponse;
			_opt.FrameTimeoutResponseMin.Value = FrameTimeoutResponseMin;
			_opt.FrameTimeoutResponseMax.Value = FrameTimeoutResponseMax;
			_opt.DelayOnFrameReplay.Value = DelayOnFrameReplay;
			_opt.DelayOnFrameReplayMin.Value = DelayOnFrameReplayMin;
			_opt.DelayOnFrameReplayMax.Value = DelayOnFrameReplayMax;
			_opt.DelayOnSlaveChange.Value = DelayOnSlaveChange;
			_opt.DelayOnSlaveChangeMin.Value = DelayOnSlaveChangeMin;
			_opt.DelayOnSlaveChangeMax.Value = DelayOnSlaveChangeMax;
			_opt.TcpConnectionTimeout.Value = TcpConnectionTimeout;
			_opt.TcpConnectionTimeoutMin.Value = TcpConnectionTimeoutMin;
			_opt.TcpConnectionTimeoutMax.Value = TcpConnectionTimeoutMax;
			_opt.DelayOnTcpReConnection.Value = DelayOnTcpReConnection;
			_opt.DelayOnTcpReConnectionMin.Value = DelayOnTcpReConnectionMin;
			_opt.DelayOnTcpReConnectionMax.Value = DelayOnTcpReConnectionMax;
			_opt.FrameRepetitionOnError.Value = FrameRepetitionOnError;
		}

        /// <summary>
        /// Derives section visibility from the communication type: ComModbusRtu shows RTU and Sa
        /// and hides TCP/IP, ComModbusTcp shows TCP/IP and Sa and hides RTU, ComModbusSaSerial
        /// shows only TCP/IP, and any other type shows only Sa. For SaSerial the following step
        /// forces Address to 0 through its setter, so a differing value is written into the assets
        /// and reloaded by _pvm.
        /// </summary>
        protected override void OnUpdateVisibility()
        {
			VisibilityModbusRtu = _opt.Type.Value == ModbusComSettings.ModbusComTypeEnum.ComModbusRtu ? Visibility.Visible : Visibility.Collapsed;
			VisibilityModbusTcpIp = (_opt.Type.Value == ModbusComSettings.ModbusComTypeEnum.ComModbusTcp || _opt.Type.Value == ModbusComSettings.ModbusComTypeEnum.ComModbusSaSerial)
					? Visibility.Visible : Visibility.Collapsed;
			VisibilityModbusSa = _opt.Type.Value != ModbusComSettings.ModbusComTypeEnum.ComModbusSaSerial ? Visibility.Visible : Visibility.Collapsed;

			// Set address to zero for ModbusSa.
			if (_opt.Type.Value == ModbusComSettings.ModbusComTypeEnum.ComModbusSaSerial)
				Address = 0;

			// Update vistibility for the new driver version button.
			CheckForNewModuleDriverVersion();
		}

	
		#endregion

		#region NEW DRIVER VERSION BUTTON OPERABILITY
		/// <summary>
		/// Visibility of the new driver version label and button.
		/// </summary>
		public Visibility NewDriverVersionVisibility
		{
			get { return _newDriverVersionVisibility; }
			private set
			{
				if (_newDriverVersionVisibility == value)
					return;
				_newDriverVersionVisibility = value;
				OnPropertyChanged("NewDriverVersionVisibility");
			}
		}
		private Visibility _newDriverVersionVisibility;

		/// <summary>
		/// Label to hold label of new driver version, value filled runtime.
		/// </summary>
		public string NewDriverVersionLabel
		{
			get { return _newDriverVersionLabel; }
			private set
			{
				if (string.Equals(_newDriverVersionLabel, value, StringComparison.Ordinal))
					return;
				_newDriverVersionLabel = value;
				OnPropertyChanged("NewDriverVersionLabel");
			}
		}
		private string _newDriverVersionLabel;

		/// <summary>
		/// In this class only CheckForNewModuleDriverVersion sets this, and it stays collapsed
		/// until that check finds more than one version.
		/// </summary>
		public Visibility ModuleUpdateVisibility
		{
			get { return _moduleUpdateVisibility; }
			set
			{
				if (_moduleUpdateVisibility == value) return;
				_moduleUpdateVisibility = value;
				OnPropertyChanged("ModuleUpdateVisibility");
			}
		}
		private Visibility _moduleUpdateVisibility = Visibility.Collapsed;
		#endregion
		#region NEW DRIVER VERSION BUTTON METHODS
		/// <summary>
		/// Checks for new driver version of the module.
		/// </summary>
		private void CheckForNewModuleDriverVersion()
		{
			// Without _mvm there is no module template to ask.
			if (_mvm == null) {
				ModuleUpdateVisibility = Visibility.Collapsed;
				return; }

			// In this class only OnUndo fills DriverId, so before that the button stays collapsed.
			if (string.IsNullOrEmpty(DriverId)) {
				ModuleUpdateVisibility = Visibility.Collapsed;
				return;}

			IEnumerable<DriverInfo> driverVersions = _mvm.ModuleTemplate.GetDriverVersions(DriverId);
			ModuleUpdateVisibility = driverVersions.Count() > 1 ? Visibility.Visible : Visibility.Collapsed;
		}

		/// <inheritdoc />
		protected override void OnPanelCmdExecute(string cmd)
		{
			// Only "DriverUpdate" is handled; any other command string does nothing.
			switch (cmd)
			{
				case "DriverUpdate": ShowUpdateModuleWindowNewDriverVersion(); break;
			}
		}

		/// <summary>
		/// Shows window to update module to new driver version.
		/// </summary>
		internal void ShowUpdateModuleWindowNewDriverVersion()
		{
			// Name and module are read first; with no bound option or _mvm they are an empty
			// string and null, and are passed to the window as they are.
			var tagName = CurrentModuleNameInModuleManager;
			var mod = SelectedModule;

			// Owned by the main window so it stays in front of it; ShowDialog blocks until the
			// user closes the window.
			ModuleUpdateWindow wnd = new ModuleUpdateWindow { Owner = Application.Current.MainWindow };
			wnd.ViewModel.Init(tagName, mod, _mvm, this);
			wnd.ShowDialog();
		}
		#endregion
	}
}
