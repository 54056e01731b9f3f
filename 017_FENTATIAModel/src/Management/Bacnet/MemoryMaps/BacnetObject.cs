/*
 * A plain data record for one BACnet object: type, instance number, naming, units, limits, default
 * value and change-of-value increment. Identifier and ObjectTypeString are computed from other
 * properties on each read and hold no state of their own. Reset blanks the record so the instance
 * can be reused.
 */
using System;
using FENTATIA.Model.Interfaces;
using EnumS = FENTATIA.Model.Management.Common.Bacnet.BACnetEnums;
using System.Globalization;
using System.Diagnostics;

namespace FENTATIA.Model.Management.Bacnet.MemoryMaps
{
    [DebuggerDisplay("Name #{" + nameof(Name) + "} IsAvailable {" + nameof(IsAvailable) + "} UId {" + nameof(UId) + "}")]
    public class BacnetObject : IResettable
    {
        public int Ordinal { get; set; }

        public double? DefaultValue { get; set; }

        public int? InstanceNumber { get; set; }

        /// <summary>
        /// Recomputed on every read; null whenever InstanceNumber is null.
        /// </summary>
        public uint? Identifier { get { return GetBacnetObjectIdentifier(); } }

        private uint? GetBacnetObjectIdentifier()
        {
            if (!InstanceNumber.HasValue) return null;
            uint kT = Convert.ToUInt32(ObjectType);
            // A negative instance number makes Convert.ToUInt32 throw OverflowException.
            uint kI = Convert.ToUInt32(InstanceNumber);
            // BACnet object identifier layout: type in the upper 10 bits, instance in the lower
            // 22. Example: type 2, instance 5 gives 2 << 22 = 8388608, OR 5 = 8388613. Instances
            // above 4194303 reach into the type bits.
            uint bacnetObjectAsUint = (kT << 22) | kI;
            return bacnetObjectAsUint;
        }

        public string Name { get; set; }

        public EnumS.BACNET_OBJECT_TYPE ObjectType { get; set; }

        public string ObjectTypeString
        {
            // Example: OBJECT_ANALOG_INPUT becomes "OBJECT ANALOG INPUT", then "ANALOG INPUT"
            // after removing OBJECT and trimming, then "analog input", and current-culture title
            // casing gives "Analog Input".
            get { return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(ObjectType.ToString().Replace("_", " ").Replace("OBJECT", string.Empty).Trim().ToLowerInvariant()); }
        }

        public string UId { get; set; }

        public bool IsAvailable { get; set; }

        public bool IsPublished { get; set; }

        public int? OwnerId { get; internal set; }

        public MultiState MultiState { get; set; }
        public EnumS.BACNET_ENGINEERING_UNITS MeasureUnit { get; set; }
        public string MeasureUnitMultiplier { get; set; }
        public string MeasureUnitText { get; set; }
        public double? MinValue { get; set; }
        public double? MaxValue { get; set; }
        public string Description { get; internal set; }
        public string DeviceType { get; set; }
        public string ActionType { get; set; }
        public double CovIncrement { get; set; }

        public void Reset()
        {
            // Ordinal -1 and CovIncrement 1.0 differ from the type defaults of 0. ObjectType,
            // IsAvailable, IsPublished and the measure unit texts are left as they are.
            Ordinal = -1;
            InstanceNumber = null;
            Name = null;
            UId = null;
            MeasureUnit = EnumS.BACNET_ENGINEERING_UNITS.UNITS_NO_UNITS;
            MultiState = null;
            MinValue = null;
            MaxValue = null;
            DefaultValue = null;
            OwnerId = null;
            Description = null;
            DeviceType = null;
            ActionType = null;
            CovIncrement = 1.0;
        }
    }
}
