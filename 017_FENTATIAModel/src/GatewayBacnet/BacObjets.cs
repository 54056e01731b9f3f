/*
 * Defines plain data holders for a BACnet gateway tree, and only one member has logic.
 * BacnetInfoProvider and BacnetInfoGroup each hold lists of child groups and of BacnetInfoObject
 * leaves, so groups can nest to any depth under a provider. BacnetInfoObject carries per-object
 * settings such as object type, instance numbers, priority, unit and note.
 * BuilInstanceNumberRequest pairs an on/off flag with a start value for nine BACnet object types.
 * Its IsRequest method reports whether a given type is switched on.
 */
using static FENTATIA.Common.Used;
namespace FENTATIA.Model.GatewayBacnet
{
    using System;
    using System.Collections.Generic;
    using FENTATIA.Model.GatewayBacnet;
    using FENTATIA.Model.Core;
    using FENTATIA.Model.GatewayBacnet.Map;
    using FENTATIA.Model.GatewayBacnet.Note;
    using FENTATIA.Common;
    using static FENTATIA.Common.Used;
    using FENTATIA.EngUnit;

    /// <summary>
    /// Tree node. The constructor creates empty child lists so callers can add to Groups and
    /// Objects without a null check, though the setters still allow replacing them.
    /// </summary>
    public class BacnetInfoGroup
    {
        //=================================================
        public BacnetInfoGroup()
        {
            Groups = new List<BacnetInfoGroup>();
            Objects = new List<BacnetInfoObject>();
        }
        public IElement Element { get; set; }
        public int Id { get; set; }
        public int ParId { get; set; }
        public String Name { get; set; }
        public string Path { get; set; }
        public bool IsNotVisible { get; set; }
        //=================================================
        public BacEnum.NodeType NodeType { get; set; }
        /// <summary>
        /// Child groups give the nesting, and Objects holds the leaves at this level.
        /// </summary>
        public IList<BacnetInfoGroup> Groups { get; set; }
        public IList<BacnetInfoObject> Objects  { get; set; }
        //=================================================
        public bool IsOptMulti { get; set; }
        public int Index { get; set; }

        public string FullName { get; set; }
    }


    /// <summary>
    /// Leaf entry; its settings are held as plain properties with no validation.
    /// </summary>
    public class BacnetInfoObject
    {
        public BacnetInfoObject()
        {
        }
        public String KeyName { get; set; }
        public String AssetName { get; set; }
        public String AssetTag { get; set; }
        public String Label { get; set; }
        public int Index { get; set; }
        public IElement Element { get; set; }
        public bool IsSignal { get; set; }
        public bool IsNotVisible { get; set; }
        public UsedEnum SignalUsed { get; set; }
        public BacEnum.Obj BacnetObject { get; set; }

        public bool OverwriteBacnetObject { get; set; }

        /// <summary>
        /// Starts at -1, not 0, when the caller never assigns it.
        /// </summary>
        public int Id { get; set; } = -1;
        
        /// <summary>
        /// InstanceUser defaults to 0 while InstanceAuto defaults to -1, and OverwriteInstance is a
        /// separate flag kept beside them.
        /// </summary>
        public int InstanceUser { get; set; }
        public int InstanceAuto { get; set; } = -1;
        public bool OverwriteInstance { get; set; }

        /// <summary>
        /// Defaults to 16, the lowest of the 16 BACnet command priority levels.
        /// </summary>
        public int Priority { get; set; } = 16;
        public String Category { get; set; }
        public double ValueDefault { get; set; }
        public SizeBac SizeInfo { get; set; }
        public int UnitCode { get; set; }
        public Boolean Published { get; set; }
        public Note.Note.NoteBac NoteReference { get; set; }
        public MapStatus Status { get; set; }

        public string FullName { get; set; }
    }

    /// <summary>
    /// Root node with the same child lists as a group, built empty by the constructor, but with
    /// Published in place of IsNotVisible and IsOptMulti.
    /// </summary>
    public class BacnetInfoProvider
    {
        public BacnetInfoProvider()
        {
            Groups = new List<BacnetInfoGroup>();
            Objects = new List<BacnetInfoObject>();
        }
        public IElement Element { get; set; }
        public int Id { get; set; }
        public int ParId { get; set; }
        public String Name { get; set; }
        public string Path { get; set; }
        //=================================================
        public BacEnum.NodeType NodeType { get; set; }
        public IList<BacnetInfoGroup> Groups { get; set; }
        public IList<BacnetInfoObject> Objects { get; set; }
        //=================================================
        public bool Published { get; set; }
        public int Index { get; set; }

        public string FullName { get; set; }
    }

    /// <summary>
    /// Nine flag/start pairs, one per object type that IsRequest understands; a Start value is only
    /// meaningful to a caller when its flag is set.
    /// </summary>
    public class BuilInstanceNumberRequest
    {
        public bool Ai { get; set; }
        public int AiStart { get; set; }

        public bool Ao { get; set; }
        public int AoStart { get; set; }

        public bool Av { get; set; }
        public int AvStart { get; set; }

        public bool Bi { get; set; } 
        public int BiStart { get; set; }

        public bool Bo { get; set; }
        public int BoStart { get; set; }

        public bool Bv { get; set; }
        public int BvStart { get; set; }

        public bool Mi { get; set; }
        public int MiStart { get; set; }

        public bool Mo { get; set; }
        public int MoStart { get; set; }

        public bool Bs { get; set; }
        public int BsStart { get; set; }

        /// <summary>
        /// Maps each object type to its own flag, for example BINARY_VALUE returns Bv and
        /// MULTI_STATE_OUTPUT returns Mo.
        /// </summary>
        public bool IsRequest(BacEnum.Obj obj)
        {
            switch (obj)
            {
                case BacEnum.Obj.ANALOG_INPUT: return Ai;
                case BacEnum.Obj.ANALOG_OUTPUT: return Ao;
                case BacEnum.Obj.ANALOG_VALUE: return Av;
                case BacEnum.Obj.BINARY_INPUT: return Bi;
                case BacEnum.Obj.BINARY_OUTPUT: return Bo;
                case BacEnum.Obj.BINARY_VALUE: return Bv;
                case BacEnum.Obj.MULTI_STATE_INPUT: return Mi;
                case BacEnum.Obj.MULTI_STATE_OUTPUT: return Mo;
                case BacEnum.Obj.BITSTRING_VALUE: return Bs;
            }
            // Types not listed, such as MULTI_STATE_VALUE, are never requested.
            return false;
        }
    }
}
