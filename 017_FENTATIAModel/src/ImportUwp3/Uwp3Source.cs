using System;
using System.Collections.Generic;

namespace FENTATIA.Model.ImportUwp3
{
    /// <summary>
    /// Modello intermedio delle strutture estratte da un file .uwp3 (v2).
    /// Il mapping verso il modello logico avviene in <see cref="Uwp3Importer"/>.
    /// </summary>
    internal class Uwp3Source
    {
        /// <summary>Nome della configurazione (cartella nell'archivio).</summary>
        public string? ControllerName { get; set; }

        /// <summary>Numero di controllori contenuti nel file.</summary>
        public int ControllersInFile { get; set; }

        public List<Uwp3Location> Locations { get; } = new();

        public List<Uwp3Module> Modules { get; } = new();

        public List<Uwp3Function> Functions { get; } = new();

        public List<Uwp3Bacnet> Bacnet { get; } = new();

        public List<Uwp3ModbusReg> Modbus { get; } = new();
    }

    internal class Uwp3Location
    {
        public int UId { get; set; }

        public string? Name { get; set; }

        public string? Family { get; set; }

        /// <summary>parent_id del padre (locations.xml); -1 se assente.</summary>
        public int ParentUId { get; set; } = -1;

        public bool IsRoot { get; set; }
    }

    internal class Uwp3Module
    {
        public int UId { get; set; }

        public string? Name { get; set; }

        public string? PartNumber { get; set; }

        public string? Family { get; set; }

        /// <summary>current_location_id del modulo.</summary>
        public int LocationUId { get; set; }

        /// <summary>
        /// Formatted as "maca.macb.macc". It is null when the module has no address element.
        /// </summary>
        public string? FormattedSin { get; set; }

        public string? Subnet { get; set; }

        /// <summary>module_submaster_parameters.owned_network</summary>
        public string? OwnedNetwork { get; set; }

        /// <summary>True se il modulo possiede una rete (owned_network valorizzato).</summary>
        public bool IsNetworkOwner => !string.IsNullOrEmpty(OwnedNetwork);

        public List<Uwp3Signal> Signals { get; } = new();
    }

    internal class Uwp3Signal
    {
        public string? Name { get; set; }

        public string? Direction { get; set; }

        /// <summary>ordinal_counter.</summary>
        public int OrdinalCounter { get; set; }

        /// <summary>relative_counter.</summary>
        public int RelativeCounter { get; set; }
    }

    internal class Uwp3ModbusReg
    {
        /// <summary>uid del controllore proprietario.</summary>
        public int OwnerUId { get; set; }

        /// <summary>InputRegister o HoldingRegister.</summary>
        public string? RegisterType { get; set; }

        public int Address { get; set; }

        public bool IsPublished { get; set; }

        /// <summary>MappedInstallationUid del registro; 0 se assente.</summary>
        public int MappedInstallationUid { get; set; }

        /// <summary>Indice progressivo del registro nella mappa del controllore.</summary>
        public int Index { get; set; }
    }

    internal class Uwp3Function
    {
        public int UId { get; set; }

        public string? Name { get; set; }

        public string? PartNumber { get; set; }

        public string? Family { get; set; }

        /// <summary>
        /// 0 when the function has no signal_provider_parameters or no valid location id.
        /// </summary>
        public int LocationUId { get; set; }
    }

    internal class Uwp3Bacnet
    {
        /// <summary>
        /// Taken from MappedElementPrimaryId. Only values greater than 0 are read.
        /// </summary>
        public int OwnerUId { get; set; }

        public string? ObjectType { get; set; }

        public int InstanceNumber { get; set; }

        public bool IsPublished { get; set; }

        public int Ordinal { get; set; }
    }
}
