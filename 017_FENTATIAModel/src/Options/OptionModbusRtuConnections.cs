/*
 * Serial settings for a Modbus RTU module: it stores the chosen baud rate, data length, parity,
 * stop bits, Modbus ID with its bounds, converter ID and instrument type, and offers dictionaries
 * of allowed values. At construction it asks the DriverDctManager singleton for the owner module's
 * instrument and, when that instrument has a serial connection, fills the lookup dictionaries from
 * it. The chosen values are kept apart from those dictionaries: no setter checks that a value
 * appears in its list, or that ModbusId lies between MinModbusId and MaxModbusId.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Import.ModBus.Instruments;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Connection;
using static FENTATIA.Model.ModbusDrivers.ConnectionEnum;
using FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response;

namespace FENTATIA.Model.Options
{
    /// <inheritdoc/>
    [Serializable]
    public class OptionModbusRtuConnections : Option
    {
        private int _baudRate;
        private int _dataLength;
        private int _idConverter;
        private string _instrumentType;
        private int _modbusId;
        private int _maxModbusId;
        private int _minModbusId;
        private double _stopBit;
        private ParityEnum _parity;

        /// Becomes optional after wm mount it, this are the options to edit on simulator
        public OptionModbusRtuConnections() : base(OptionFamilies.Module_ModbusRtuConnectionOptions)
        {
            //Dictionaries
            AvailableConverters = new Dictionary<int, string>();
            AvailableDataLengths = new Dictionary<int, int>();
            AvailableBaudRates = new Dictionary<int, int>();
            AvailableParities = new Dictionary<ParityEnum, string>();
            AvailableStopBits = new Dictionary<double, double>();

            // UpdateOption clears these dictionaries, so they must exist before it runs. It is
            // private and is called only from the constructors, so changing Owner later does not
            // refresh the lists.
            UpdateOption();
        }

        /// Becomes optional after wm mount it, this are the options to edit on simulator
        /// <param name="owner"></param>
        public OptionModbusRtuConnections(IElement owner) : base(OptionFamilies.Module_ModbusRtuConnectionOptions,
            owner)
        {
            //Dictionaries
            AvailableConverters = new Dictionary<int, string>();
            AvailableDataLengths = new Dictionary<int, int>();
            AvailableBaudRates = new Dictionary<int, int>();
            AvailableParities = new Dictionary<ParityEnum, string>();
            AvailableStopBits = new Dictionary<double, double>();

            // The owner goes to the base constructor first; UpdateOption then reads it back
            // through Owner.
            UpdateOption();
        }



        /// <summary>
        /// Aggiorna i dati in base all'owner: strumento
        /// </summary>
        private void UpdateOption()
        {
            //Gli IO generalmente vengono importati da file, quindi non hanno necessità di importare nuovi strumenti => Prendo gli strumenti disponibili in DriverDctManager
            var ddm = DriverDctManager.Instance;

            // An 'as' cast: a null Owner, or one that is not an IModule, gives null, so no
            // instrument is requested and the dictionaries end up empty.
            FENTATIA.Model.Interfaces.IModule module = this.Owner as FENTATIA.Model.Interfaces.IModule;

            GetInstrumentResponse response = null;
            if (module != null)
            {
                // The request is keyed on the module's driver ID, configuration ID and driver
                // version. DctDriverInfo is read without a null check, so it must be set, and a
                // response of any other type becomes null through the cast.
                response = ddm.ProcessToken(TokenFactory.GetInstrumentRequest(module.DctDriverInfo.IdDriver, module.DctDriverInfo.IdConfiguration, module.DctDriverInfo.DriverVersion)) as FENTATIA.Model.Management.Import.ModBus.Instruments.Tokens.Response.GetInstrumentResponse;
            }

            // Clearing comes before the early returns, so a missing instrument or a non-serial
            // connection leaves every list empty rather than holding old entries.
            // AvailableConverters is cleared here and never refilled in this class.
            AvailableConverters.Clear();
            AvailableDataLengths.Clear();
            AvailableBaudRates.Clear();
            AvailableParities.Clear();
            AvailableStopBits.Clear();

            if (response == null)
                return;

            // response.Instrument is dereferenced directly; only a connection that is not serial
            // is handled, by returning.
            SerialConnection serialConnection = response.Instrument.Connection as SerialConnection;
            if (serialConnection == null)
                return;

            // Each list maps a value to itself; for example, BaudRates 9600 and 19200 give {9600:
            // 9600, 19200: 19200}. Dictionary.Add throws on a repeated key, so every source list
            // must hold distinct values.
            foreach (int dataLength in serialConnection.DataLengths)
                AvailableDataLengths.Add(dataLength, dataLength);

            foreach (int baudRate in serialConnection.BaudRates)
                AvailableBaudRates.Add(baudRate, baudRate);

            // Parities map instead to the enum member's description text.
            foreach (ParityEnum parity in serialConnection.Parities)
                AvailableParities.Add(parity, parity.GetEnumDescription());

            foreach (double stopBit in serialConnection.StopBits)
                AvailableStopBits.Add(stopBit, stopBit);
        }

        /// <inheritdoc/>
        public override Option GetFullClone(IElement ownerToAssign = null)
        {
            // The base clone is cast with 'as', so if the base returns some other type the result
            // is null.
            return base.GetFullClone(ownerToAssign) as OptionModbusRtuConnections;
        }

        /// <inheritdoc/>
        public override string GetAsTag()
        {
            return string.Empty;
        }

        /// <inheritdoc/>
        public override void Reset()
        {
        }

        #region Propiertes

        /// <summary>
        /// ID converter
        /// </summary>
        public Dictionary<int, string> AvailableConverters { get; set; }
        public Dictionary<int, int> AvailableDataLengths { get; set; }
        public Dictionary<int, int> AvailableBaudRates { get; set; }
        public Dictionary<ParityEnum, string> AvailableParities { get; set; }
        public Dictionary<double, double> AvailableStopBits { get; set; }

        /// <summary>
        /// Like every setter below, this notifies only on a real change, and it passes the property
        /// name as a literal that must follow any rename.
        /// </summary>
        public int IdConverter
        {
            get => this._idConverter;

            set
            {
                if (this._idConverter != value)
                {
                    this._idConverter = value;
                    OnPropertyChanged("IdConverter");
                }
            }
        }
        public int DataLength
        {
            get => this._dataLength;

            set
            {
                if (this._dataLength != value)
                {
                    this._dataLength = value;
                    OnPropertyChanged("DataLength");
                }
            }
        }
        public int BaudRate
        {
            get => this._baudRate;

            set
            {
                if (this._baudRate != value)
                {
                    this._baudRate = value;
                    OnPropertyChanged("BaudRate");
                }
            }
        }
        public string InstrumentType
        {
            get => this._instrumentType;

            set
            {
                if (this._instrumentType != value)
                {
                    this._instrumentType = value;
                    OnPropertyChanged("InstrumentType");
                }
            }
        }
        public double StopBit
        {
            get => this._stopBit;

            set
            {
                if (this._stopBit != value)
                {
                    this._stopBit = value;
                    OnPropertyChanged("StopBit");
                }
            }
        }
        public ParityEnum Parity
        {
            get => this._parity;

            set
            {
                if (this._parity != value)
                {
                    this._parity = value;
                    OnPropertyChanged("Parity");
                }
            }
        }
        public int ModbusId
        {
            get => this._modbusId;

            set
            {
                if (this._modbusId != value)
                {
                    this._modbusId = value;
                    OnPropertyChanged("ModbusId");
                }
            }
        }
        public int MaxModbusId
        {
            get => this._maxModbusId;

            set
            {
                if (this._maxModbusId != value)
                {
                    this._maxModbusId = value;
                    OnPropertyChanged("MaxModbusId");
                }
            }
        }
        public int MinModbusId
        {
            get => this._minModbusId;

            set
            {
                if (this._minModbusId != value)
                {
                    this._minModbusId = value;
                    OnPropertyChanged("MinModbusId");
                }
            }
        }
        #endregion
    }
}
