/*
 * Extension checks over model elements and element families. The location helpers read, rename and
 * test the CurrentLocation of elements that are ISignalProvider, and treat a null or non-provider
 * element as having no location instead of throwing. The classifiers sort modules by hard-coded
 * part numbers, or families by fixed sets (energy meter, DCT driver, master generator) or by a
 * name prefix (location).
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Extensions
{
    public static class IElementExtensions
    {
        public static string GetLocationName(this IIdentificable elm)
        {
            // The empty string covers three cases alike: a null element, an element that is not an
            // ISignalProvider, and a provider whose CurrentLocation is null.
            if (elm == null || !(elm is ISignalProvider))
                return string.Empty;
           
            var module = elm as ISignalProvider;

            if(module.CurrentLocation!= null)
            {
                return module.CurrentLocation.Name;
            }

            return string.Empty;
        }


        public static void SetLocationName(this IElement elm,string locationName)
        {
            if (elm == null || !(elm is ISignalProvider))
                return;

            var module = elm as ISignalProvider;

            // Without a location nothing is created, so the new name is silently dropped.
            if (module.CurrentLocation != null)
            {
                module.CurrentLocation.Name = locationName;
            }
        }

        public static bool HasLocation(this IElement elm)
        {
            if (elm == null || !(elm is ISignalProvider))
                return false;

            var module = elm as ISignalProvider;

            // True under exactly the condition in which GetLocationName returns the location's
            // name.
            if (module.CurrentLocation != null)
            {
                return true;
            }

            return false;
        }
        public static bool IsDimmer(this IModule module)
        {
            // Exact, case-sensitive equality against five part numbers, so any other spelling or
            // form of the same number is not counted as a dimmer.
            return module.PartNumber == ("SH2D500WE230") ||
                   module.PartNumber == ("SB2DALI230") ||
                   module.PartNumber == ("SB2DALIT8230") ||
                   module.PartNumber == ("SH2D10V424") ||
                   module.PartNumber == ("SH2D500W1230");
        }

        public static bool IsEnergyMeter(this ElementFamilies elementFamilies)
        {
            // Weather station and Climatix also count as energy meters, and all three families
            // here are also accepted by IsDriverDct, which adds the two Modbus families.
            return elementFamilies == ElementFamilies.Module__WeatherStation || elementFamilies == ElementFamilies.Module__EnergyMeter || elementFamilies == ElementFamilies.Module__Climatix;
        }

        public static bool IsDriverDct(this ElementFamilies elementFamilies)
        {
            return elementFamilies == ElementFamilies.Module__WeatherStation || elementFamilies == ElementFamilies.Module__EnergyMeter || elementFamilies == ElementFamilies.Module__Modbus_Rtu || elementFamilies == ElementFamilies.Module__Modbus_TcpIp || elementFamilies == ElementFamilies.Module__Climatix;
        }

        /// <summary>
        /// A master generator (a Dupline generator or the LoRa master) heads its own network: it
        /// is its own parent and provider.
        /// </summary>
        public static bool IsMasterGenerator(this ElementFamilies elementFamilies)
        {
            return elementFamilies == ElementFamilies.Module__MasterGenerator || elementFamilies == ElementFamilies.Module__MasterLora;
        }

        public static bool IsLocation(this ElementFamilies elementFamilies)
        {
            // Relies on naming alone: any family whose enum name begins with "Location" counts,
            // while an undefined numeric value prints as digits and fails.
            return elementFamilies.ToString().StartsWith("Location");
        }
        
    }
}
