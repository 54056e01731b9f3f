/*
 * Holds one mappable BACnet object inside a MapTemplate: its type and instance, the UId linking it
 * to a source object, naming fields, units, limits, multistate data and change-of-value increment.
 * Identifier and ObjectTypeString are computed from ObjectType and InstanceNumber on each read.
 * Reset blanks most fields for reuse. Resume copies saved values back in when the owning map
 * restores its state.
 */
using System;
using FENTATIA.Model.Interfaces;
using EnumS = FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
using FENTATIA.Model.Helpers;
using System.Globalization;
using FENTATIA.IO;
using FENTATIA.Model.Management.Bacnet.SerializationElements;
using System.Diagnostics;

namespace FENTATIA.Model.Management.Bacnet.MemoryMaps
{
    [DebuggerDisplay("Name #{" + nameof(Name) + "} IsAvailable {" + nameof(IsAvailable) + "} UId {" + nameof(UId) + "}")]
    public class MappedObject : IResettable
    {
        public int Ordinal { get; set; }

        /// <summary>
        /// Cf ''instances''.
        /// </summary>
        public double? DefaultValue { get; set; }

        /// <summary>
        /// Or Index. ID in the list.
        /// </summary>
        public int? InstanceNumber { get; set; }

        /// <summary>
        /// Null when InstanceNumber is null; otherwise the type is shifted above bit 22 and ORed
        /// with the instance.
        /// </summary>
        public uint? Identifier { get { return GetBacnetObjectIdentifier(); } }

        private uint? GetBacnetObjectIdentifier()
        {
            if (!InstanceNumber.HasValue) return null;
            uint kT = Convert.ToUInt32(ObjectType);
            uint kI = Convert.ToUInt32(InstanceNumber);
            // Example: type 8, instance 100 gives 8 << 22 = 33554432, OR 100 = 33554532. An
            // instance above 4194303 reaches into the type bits, and a negative one makes
            // Convert.ToUInt32 throw OverflowException.
            uint bacnetObjectAsUint = (kT << 22) | kI;
            return bacnetObjectAsUint;
        }

        /// <summary>
        /// ChilledWaterSupplyPressure
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// BacnetObject Type. Cf ''class''.
        /// </summary>
        public EnumS.BACNET_OBJECT_TYPE ObjectType { get; set; }

        public string AssetName { get; set; }

        public int? Position { get; set; }

        /// <summary>
        /// Result of ObjectType.ToString converted to text, remove the work "Object" and use the title case pattern.
        /// </summary>
        public string ObjectTypeString
        {
            // Underscores become spaces before OBJECT is removed, so a leading OBJECT_ leaves a
            // space that Trim drops. Title casing follows the current culture.
            get { return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(ObjectType.ToString().Replace("_", " ").Replace("OBJECT", string.Empty).Trim().ToLowerInvariant()); }
        }

        /// <summary>
        /// DbId of the associated Dupline Object.
        /// </summary>
        public string UId { get; set; }

        public bool IsAvailable { get; set; }

        public bool IsPublished { get; set; }

        /// <summary>
        /// Set by MapTemplate.AddObject; Reset leaves it in place.
        /// </summary>
        public MapTemplate OwnerMapTemplate { get; internal set; }

        public ElementQualifier MultiStateQualifier { get; internal set; }

        public MultiState MultiState { get; set; }
        public EnumS.BACNET_ENGINEERING_UNITS MeasureUnit { get; set; }
        public string MeasureUnitText { get; set; }
        public string MeasureUnitMultiplier { get; set; }
        public double? MinValue { get; set; }
        public double? MaxValue { get; set; }
        public string PartialName { get; set; }
        public string Note { get; set; }
        public string SystemName { get; set; }
        public string Description { get; set; }
        public string DeviceType { get; set; }
        public string ActionType { get; set; }
        public double CovIncrement { get; set; }

        public void Reset()
        {
            // Reset values are Ordinal -1 and CovIncrement 1.0. ObjectType, IsAvailable,
            // IsPublished, OwnerMapTemplate, AssetName, Position, PartialName, Note, SystemName
            // and the measure unit texts keep their values.
            Ordinal = -1;
            InstanceNumber = null;
            Name = null;
            UId = null;
            MeasureUnit = EnumS.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;
            MultiState = null;
            MinValue = null;
            MaxValue = null;
            DefaultValue = null;
            MultiStateQualifier = null;
            Description = null;
            DeviceType = null;
            ActionType = null;
            CovIncrement = 1.0;
        }

        internal void Resume(SerializableMappedObject resumedObject)
        {
            // Only these fields are restored; names, units, limits and multistate data stay as the
            // map set them up.
            Ordinal = resumedObject.Ordinal;
            DefaultValue = resumedObject.DefaultValue;
            InstanceNumber = resumedObject.InstanceNumber;
            ObjectType = resumedObject.ObjectType;
            UId = resumedObject.UId;
            IsAvailable = resumedObject.IsAvailable;
            IsPublished = resumedObject.IsPublished;
            // A saved CovIncrement of zero or below is ignored and the current value is kept, for
            // example 1.0 after Reset.
            if (resumedObject.CovIncrement > 0) CovIncrement = resumedObject.CovIncrement;
        }
    }
}
