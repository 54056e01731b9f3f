/*
 * Builds BACnet mapped objects for a predefined function. The constructor records the function's
 * UId and current revision in MappedElement. Each GetObject overload turns one source into a
 * MappedObject: the function itself, an additional state, a signal, or a function option paired
 * with an asset. Every overload fills a name, UId, action type, optional multi-state qualifier and
 * measure unit. Multi-state objects get STATE or COMMAND as device type, and the unit update
 * always runs last. PredefinedFunction is not cached: each read looks it up in the installation
 * singleton, so it reflects whatever element is currently stored under the mapped UId.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using FENTATIA.Common;
using FENTATIA.Model.Helpers;
using FENTATIA.Model.Installation;
using FENTATIA.Model.Interfaces;
using FENTATIA.Model.Management.Bacnet.Helper;
using FENTATIA.Model.Management.Common.Bacnet;
using FENTATIA.Model.PredefinedFunctions;
using FENTATIA.ObjectModel.OptionModels.Functions;

namespace FENTATIA.Model.Management.Bacnet.MemoryMaps
{
    /// <summary>
    /// Represent a generic function template usable for the bacnet map generation
    /// </summary>
    /// <typeparam name="T"></typeparam>
    internal class GenericsFunctionMap<T> : MapTemplate where T : FnBase
    {
        /// <summary>
        /// Each read returns the shared installation instance; this class stores no reference to
        /// it.
        /// </summary>
        private static Installation.Installation Installation
        {
            get { return FENTATIA.Model.Installation.Installation.GetInstance(); }
        }

        protected T PredefinedFunction
        {
            // The function is resolved freshly by MappedElement.PrimaryUId instead of reusing the
            // constructor argument, so MappedElement must already be set. The element is cast with
            // as, so an element that is not an IFunction reaches the helper as null.
            get { return PredefinedFunctionHelper.GetAsPredefinedTypedFunction<T>(Installation[MappedElement.PrimaryUId] as IFunction); }
        }

        protected GenericsFunctionMap(T function)
        {
            // The mapping is keyed by the raw function's UId plus its current revision. The
            // revision is formatted with the invariant culture so its text does not depend on the
            // machine's locale.
            MappedElement = new ElementQualifier(
                function.RawFunction.UId,
                function.RawFunction.Revision.Current.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Get a generic BacnetMappables Object
        /// </summary>
        protected MappedObject GetObject(
            int ordinal,
            IFunction function,
            string partialName,
            BACnetEnums.BACNET_OBJECT_TYPE objectType,
            double? defaultValue = null,
            string note = "")
        {
            // Object for the function as a whole. It is the only overload that marks the object
            // available, and unlike the state and signal overloads it uses ACTION. Name joins
            // function name and partial name with PartialObjectName.Separator, e.g. "Pump" and
            // "Status" give "Pump" + separator + "Status".
            MappedObject mappedObject = new MappedObject
            {
                Ordinal = ordinal,
                Name = function.Name + PartialObjectName.Separator + partialName,
                Description = partialName,
                DeviceType = partialName,
                ObjectType = objectType,
                ActionType = ACTION,
                UId = function.UId.ToString(),
                IsAvailable = true,
                InstanceNumber = null,
                MultiStateQualifier = objectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT ||
                                        objectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT
                                        ? new ElementQualifier(function.UId, partialName)
                                        : null,
                DefaultValue = defaultValue,
                PartialName = partialName,
                Note = note,
                CovIncrement = 1
            };

            // Only multi-state inputs and outputs received a MultiStateQualifier (owner UId plus
            // partial name). Here their partial-name DeviceType is replaced with STATE for inputs
            // or COMMAND for outputs; every other type keeps the partial name.
            switch (objectType)
            {
                case BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT:
                    mappedObject.DeviceType = STATE;
                    break;
                case BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT:
                    mappedObject.DeviceType = COMMAND;
                    break;
                default:
                    break;
            }

            // The function itself has no unit, so MeasureUnits.None is applied once all other
            // fields are filled.
            BacnetMeasureUnitHelper.UpdateMappedObjectByMeasureUnit(mappedObject, MeasureUnits.None);

            return mappedObject;
        }

        /// <summary>
        /// Get a generic BacnetMappables Object
        /// </summary>
        protected MappedObject GetObject(
            int ordinal,
            IAdditionalState additionalState,
            string partialName,
            BACnetEnums.BACNET_OBJECT_TYPE objectType,
            double? defaultValue = null,
            List<State> listStateEntry = null,
            string note = "")
        {
            // Same layout as the function overload, but named after the state's provider, using
            // SET and marked unavailable. The object UId is the additional state's own, while the
            // multi-state qualifier uses the provider's UId.
            MappedObject mappedObject = new MappedObject
            {
                Ordinal = ordinal,
                Name = additionalState.Provider.Name + PartialObjectName.Separator + partialName,
                Description = partialName,
                DeviceType = partialName,
                ObjectType = objectType,
                ActionType = SET,
                UId = additionalState.UId.ToString(),
                IsAvailable = false,
                InstanceNumber = null,
                MultiStateQualifier = objectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT ||
                                        objectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT
                                        ? new ElementQualifier(additionalState.Provider.UId, partialName)
                                        : null,
                DefaultValue = defaultValue,
                PartialName = partialName,
                Note = note,
                CovIncrement = 1
            };

            // Same STATE/COMMAND override as for functions, so multi-state objects share device
            // types whatever their source.
            switch (objectType)
            {
                case BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT:
                    mappedObject.DeviceType = STATE;
                    break;
                case BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT:
                    mappedObject.DeviceType = COMMAND;
                    break;
                default:
                    break;
            }

            // The unit comes from the additional state and is applied after the object is fully
            // built.
            BacnetMeasureUnitHelper.UpdateMappedObjectByMeasureUnit(mappedObject, additionalState.MeasureUnit);

            return mappedObject;
        }

        /// <summary>
        /// Get a generic BacnetMappables Object
        /// </summary>
        protected MappedObject GetObject(
          int ordinal,
          ISignal signal,
          string partialName,
          BACnetEnums.BACNET_OBJECT_TYPE objectType,
          double? defaultValue = null,
          List<State> listStateEntry = null,
          string note = "")
        {
            // Signal counterpart of the additional-state overload: the provider name goes into
            // Name and the qualifier, the signal's UId becomes the object UId, and the object uses
            // SET and is unavailable.
            MappedObject mappedObject = new MappedObject
            {
                Ordinal = ordinal,
                Name = signal.Provider.Name + PartialObjectName.Separator + partialName,
                Description = partialName,
                ObjectType = objectType,
                DeviceType = partialName,
                ActionType = SET,
                UId = signal.UId.ToString(),
                IsAvailable = false,
                InstanceNumber = null,
                MultiStateQualifier = objectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT ||
                                        objectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT
                                        ? new ElementQualifier(signal.Provider.UId, partialName)
                                        : null,
                DefaultValue = defaultValue,
                PartialName = partialName,
                Note = note,
                CovIncrement = 1
            };

            switch (objectType)
            {
                case BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT:
                    mappedObject.DeviceType = STATE;
                    break;
                case BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT:
                    mappedObject.DeviceType = COMMAND;
                    break;
                default:
                    break;
            }

            // Uses the signal's own measure unit.
            BacnetMeasureUnitHelper.UpdateMappedObjectByMeasureUnit(mappedObject, signal.MeasureUnit);

            return mappedObject;
        }

        /// <summary>
        /// Builds an object for one asset of a function option. It reads PredefinedFunction, so the
        /// mapped function must be found in the installation when this runs. DefaultValue is never
        /// set, and DeviceType stays the partial name even for multi-state types.
        /// </summary>
        protected MappedObject GetObject(
            int ordinal,
            FunctionOptionBase fxOpt,
            Assets.Asset asset,
            string partialName,
            BACnetEnums.BACNET_OBJECT_TYPE objectType,
            int? position = null,
            List<State> listStateEntry = null,
            string note = "")
        {
            // An asset without a localization key adds nothing; otherwise "." plus the localized
            // key follows the option's system name.
            string localizationKey = asset.LocalizationKey == null ? "" : "." + asset.LocalizationKey.Localize();
            string fxOptSn = fxOpt.Identifier.SystemName;
            // Example: raw function "F1", option "Opt", localized key "Hot" and partial "Level"
            // give "F1" + separator + "Opt.Hot" + separator + "Level". With no key, the middle
            // part is just "Opt".
            string bacNetName = PredefinedFunction.RawFunction.Name + PartialObjectName.Separator + fxOptSn + localizationKey + PartialObjectName.Separator + partialName;

            // Multi-state types get ACTION, others SET. The UId combines the option's ParameterId
            // value, system name and asset name, so two assets of one option get distinct UIds.
            // The multi-state qualifier is keyed by the parameter id instead of a function UId.
            MappedObject mappedObject = new MappedObject
            {
                Ordinal = ordinal,
                Name = bacNetName,
                Description = bacNetName,
                DeviceType = partialName,
                ActionType = objectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT || 
                                objectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT ? ACTION : SET,
                ObjectType = objectType,
                UId = fxOpt.ParameterId.Value + PartialObjectName.Separator + fxOpt.Identifier.SystemName + PartialObjectName.Separator + asset.Name,
                AssetName = asset.Name,
                Position = position,
                IsAvailable = false,
                InstanceNumber = null,
                MultiStateQualifier = objectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_INPUT ||
                                        objectType == BACnetEnums.BACNET_OBJECT_TYPE.OBJECT_MULTI_STATE_OUTPUT
                                        ? new ElementQualifier(fxOpt.ParameterId.Value, partialName)
                                        : null,
                PartialName = partialName,
                Note = note,
                CovIncrement = 1
            };

            // Unit data is taken from the asset rather than from a measure-unit value.
            BacnetMeasureUnitHelper.UpdateMappedObjectByAsset(mappedObject, asset);

            return mappedObject;
        }
    }
}
