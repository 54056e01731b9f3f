using System.Collections.Generic;
using System.Linq;
using System.Net;

#pragma warning disable 1591

namespace FENTATIA.Model.Management.Import.ModBus.Devices
{
    /// <summary>
    /// Classe di configurazione per Modbus Tcp ip di webserver
    /// </summary>
    internal class ConfModbusTcp
    {
        /// <summary>
        /// Modalità di connessione di default
        /// </summary>
        public EnumModalities Modality { get; set; }

        /// <summary>
        /// Indirizzo IP si webserver
        /// </summary>
        public string IpOrHostname
        {
            // An IpAddress, when set, wins over HostName; HostName is returned only while
            // IpAddress is null.
            get
            {
                if (IpAddress != null)
                    return IpAddress.ToString();
                return HostName;
            }
        }

        public IPAddress IpAddress { get; set; }
        public string HostName { get; set; }

        /// <summary>
        /// Stato attivazione protocollo
        /// </summary>
        public bool TcpEnabled { get; set; }

        /// <summary>
        /// 502 is the standard Modbus TCP port and applies until Port is set.
        /// </summary>
        private int _port = 502;

        /// <summary>
        /// Porta di comunicazione per modbus tcp
        /// </summary>
        public int Port
        {
            get { return _port; }
            set { _port = value; }
        }

        public Device OwnerDevice { get; internal set; }

        /// <summary>
        /// Links the settings back to their device so the device can be reached from them.
        /// </summary>
        public ConfModbusTcp(Device device)
        {
            OwnerDevice = device;
        }

        public int Id { get; set; }
    }

    /// <summary>
    /// Classe di configurazione per modbus tcp
    /// </summary>
    internal class Device
    {
        public Device()
        {
            ListDevicesModbus = new List<ModbusDevice>();
        }

        /// <summary>
        /// Nome del device modbus
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Stato di pubblicazione del device modbus
        /// </summary>
        public bool IsPublished { get; set; }

        /// <summary>
        /// Ip o Hostname del device modbus
        /// </summary>
        public string IpOrHostname
        {
            get { return IpAddress != null ? IpAddress.ToString() : HostName; }
        }

        /// <summary>
        /// IP del webserver
        /// </summary>
        public IPAddress IpAddress { get; set; }

        /// <summary>
        /// Hostname del webserver
        /// </summary>
        public string HostName { get; set; }

        /// <summary>
        /// Lista dei servizi modbus del webserver
        /// </summary>
        public IList<ModbusDevice> ListDevicesModbus { get; internal set; }

        /// <summary>
        /// Configurazione del campo Modbus
        /// </summary>
        public ConfModbusTcp ConfModbusTcp { get; internal set; }

        public bool IsSxWeb { get; set; }

        /// <summary>
        /// Clears the device so it can be filled again; the child devices are reset before the list
        /// is emptied, which also drops their links back to this device.
        /// </summary>
        public void Reset()
        {
            Name = null;
            IsPublished = false;
            IpAddress = null;
            HostName = null;

            ConfModbusTcp = null;

            foreach (var device in ListDevicesModbus)
            {
                device.Reset();
            }

            ListDevicesModbus.Clear();
        }
    }

    /// <summary>
    /// Hands out InternalId values to every ModbusDevice, counting upward from 1 across the whole
    /// import.
    /// </summary>
    internal class ImportUIdHelper
    {
        /// <summary>
        /// Singleton instance
        /// </summary>
        public static ImportUIdHelper Instance { get; private set; }

        /// <summary>
        /// Creates the shared instance once; the constructor is still public, so extra counters can
        /// exist apart from Instance.
        /// </summary>
        static ImportUIdHelper()
        {
            if (Instance == null)
                Instance = new ImportUIdHelper();
        }

        public ImportUIdHelper()
        {
        }

        private int _currentPostiveId = 0;

        /// <summary>
        /// Ritorna l'intero successivo senza collisioni
        /// </summary>
        /// <returns></returns>
        public int GetNextId()
        {
            // Pre-increment, so after Reset the first id given out is 1, then 2, and so on.
            return ++_currentPostiveId;
        }

        /// <summary>
        /// Reset the id counter
        /// </summary>
        public void Reset()
        {
            // Call this only when no earlier ids remain in use, or the next ids will repeat them.
            _currentPostiveId = 0;
        }

        /// <summary>
        /// For update id counter if exist a id more than counter
        /// </summary>
        /// <param name="idToResume"></param>
        public void ResumeId(int idToResume)
        {
            // Moves the counter forward only, never back; for example, a counter at 5 that resumes
            // 12 gives 13 next, while resuming 3 leaves it at 5.
            if (idToResume > _currentPostiveId)
            {
                _currentPostiveId = idToResume;
            }
        }
    }

    /// <summary>
    /// Classe di configurazione per dispositivo comunicante in modbus
    /// </summary>
    internal class ModbusDevice
    {
        public ModbusDevice()
        {
            // Every construction uses up one id, including from the Device overload through
            // this().
            InternalId = ImportUIdHelper.Instance.GetNextId();

            ModbusRegisters = new List<ModbusDeviceRegister>();
        }

        public int InternalId { get; internal set; }

        public ModbusDevice(Device device)
            : this()
        {
            OwnerDevice = device;
        }

        /// <summary>
        /// Id del posseditore (genitore) di questo elemento
        /// </summary>
        /// <see cref="Device"/>
        public Device OwnerDevice { get; internal set; }

        public string Family { get; internal set; }

        /// <summary>
        /// Device Name
        /// </summary>
        public string Name { get; internal set; }

        /// <summary>
        /// Virtual (relative) modbus address
        /// </summary>
        public int? VirtualAddress { get; set; }

        /// <summary>
        /// List of modbus registers (from registers)
        /// </summary>
        public IList<ModbusDeviceRegister> ModbusRegisters { get; set; }

        /// <summary>
        /// Location id for device
        /// </summary>
        public int LocationId { get; set; }

        /// <summary>
        /// Published state for this device
        /// </summary>
        public bool IsPublished
        {
            // True as soon as any register is published; it is false for a device with no
            // registers.
            get { return ModbusRegisters.Any(register => register.IsPublished); }
        }

        /// <summary>
        /// InternalId and LocationId keep their values; the registers are reset before the list is
        /// cleared.
        /// </summary>
        internal void Reset()
        {
            OwnerDevice = null;
            Family = null;
            Name = null;
            VirtualAddress = null;

            foreach (var register in ModbusRegisters)
            {
                register.Reset();
            }

            ModbusRegisters.Clear();
        }
    }

#pragma warning restore 1591
}
