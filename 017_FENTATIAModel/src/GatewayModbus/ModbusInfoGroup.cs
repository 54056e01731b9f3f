/*
 * Describes one node of the Modbus info tree: a group with an id, a parent id, a name, a path and
 * a node type. It holds child groups and register objects, so groups can nest to any depth.
 */
using System.Collections.Generic;
using FENTATIA.Model.Core;
using static FENTATIA.Model.GatewayModbus.RegEnum;

namespace FENTATIA.Model.GatewayModbus
{
    public class ModbusInfoGroup    
    {
        /// <summary>
        /// Both lists start empty, not null, so callers can add children at once, but the public
        /// setters can still swap them for another list or for null.
        /// </summary>
        public ModbusInfoGroup()
        {
           Groups = new List<ModbusInfoGroup>();
           Objects = new List<ModbusInfoObject>(); 
        }
        // Element
        public IElement Element { get; set; }
        // identificatore
        public int Id { get; set; }
        // padre
        public int ParId { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }
        // GESTIONE GRUPPI MULTIPLI
        public bool IsNotVisible { get; set; }
        // tipo
        public NodeType NodeType { get; set; }
        // gruppi
        public IList<ModbusInfoGroup> Groups { get; set; }
        // oggetti
        public IList<ModbusInfoObject> Objects { get; set; }
        public bool IsOptMulti { get; set; }     
        // Proprietà aggiunta per Drag&Drop 3/4
        public int Index { get; set; }
    }
}
