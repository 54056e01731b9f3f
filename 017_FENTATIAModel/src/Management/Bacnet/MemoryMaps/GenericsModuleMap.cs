/*
 * Builds BACnet mapped objects for a hardware module. The constructor stores the module's UId and
 * invariant-culture revision in MappedElement, and the Module property looks that UId up again in
 * the installation singleton. GetObject turns one module signal into a MappedObject, with analog
 * input as the default object type.
 */
using System;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Core;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.Helper;
using FENTATIA.Model.Management.Common.Bacnet;

namespace FENTATIA.Model.Management.Bacnet.MemoryMaps
{
    /// <summary>
    /// Represent a generic module template usable for the bacnet map generation
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class GenericsModuleMap<T> : MapTemplate where T : Module
    {
        

        public GenericsModuleMap(T module)
        {
            MappedElement = new ElementQualifier(
                module.UId,
                module.Revision.Current.ToString(CultureInfo.InvariantCulture));
        }

        internal static Installation.Installation Installation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        public T Module
        {
            get
            {
                // Returns null when the UId is no longer in the installation or the stored element
                // is not a T.
                return Installation[MappedElement.PrimaryUId] as T;
            }
        }

        /// <summary>
        /// Get a generic BacnetMappables Object
        /// </summary>
        protected MappedObject GetObject(int ordinal, ModuleSignal moduleSignal, BACnetEnums.BACNET_OBJECT_TYPE type = BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_ANALOG_INPUT, double? defaultValue = null)
        {
            // Name is provider name, separator and signal name. Description is signal name, a
            // hyphen and the provider's FormattedSin; when the provider is not an IModule, that
            // part and DeviceType are null, so Description ends in "-". Unit, minimum and maximum
            // all derive from the signal's measure unit.
            return new MappedObject
            {
                Ordinal = ordinal,
                UId = moduleSignal.UId.ToString(),
                Name = moduleSignal.Provider.Name + PartialObjectName.Separator + moduleSignal.Name,
                Description = moduleSignal.Name + "-" + (moduleSignal.Provider as IModule)?.FormattedSin,
                DeviceType = (moduleSignal.Provider as IModule)?.PartNumber,
                ObjectType = type,
                ActionType = SET,
                IsAvailable = false,
                InstanceNumber = null,
                MeasureUnit = BacnetMeasureUnitHelper.GetBacnetEngineeringUnit(moduleSignal.MeasureUnit),
                MinValue = MeasureUnitConversionHelper.SetMinValueForCurrentMeasureUnit(moduleSignal.MeasureUnit, false),
                MaxValue = MeasureUnitConversionHelper.SetMaxValueForCurrentMeasureUnit(moduleSignal.MeasureUnit, false),
                DefaultValue = defaultValue,
                SystemName = moduleSignal.CurrentWorkMode.Localize(),
                CovIncrement = 1
            };
        }
    }
}
