using System.Collections.Generic;
using FENTATIA.Model.Core;
using static FENTATIA.Model.GatewayModbus.RegEnum;

namespace FENTATIA.Model.GatewayModbus
{
    public class ModbusInfoProvider
    {
        /// <summary>
        /// Both lists start empty rather than null; AddressAuto starts at -1 to mark that no
        /// automatic address has been read yet.
        /// </summary>
        public ModbusInfoProvider()
        {
            Groups = new List<ModbusInfoGroup>();
            Objects = new List<ModbusInfoObject>();
            AddressAuto = -1;
        }
        // Element
        public IElement Element { get; set; }
        // identificatore
        public int Id { get; set; }
        // padre
        public int ParId { get; set; }
        // provider
        public string Name { get; set; }
        // path
        public string Path { get; set; }
        // tipo
        public NodeType NodeType { get; set; }
        // registri
        public IList<ModbusInfoGroup> Groups { get; set; }
        // oggetti
        public IList<ModbusInfoObject> Objects { get; set; }
        // gestione dei Mode
        public int MapMode { get; set; }
        // recupero l'indirizzo dalle variabili di progetto(int32)
        public int AddressAuto { get; set; }        
        // recupero l'indirizzo dalle variabili di progetto(int32)
        public int AddressManual { get; set; }
        // slave address indica l'id del server slave a sui si fara riferimento da un client
        public int SlaveAdddress { get; set; }
        // Published
        public int Published { get; set; }
        // objectLength
        public int ObjectLength { get; set; }
        // ObjectLengthMax
        public int ObjectLengthMax { get; set; }
        // Proprietà aggiunta per Drag&Drop e Info
        public int Index { get; set; }
        // Proprietà aggiunta per gestire indirizzo composto
        public int AddressFullManual { get; set; }
    }
}
