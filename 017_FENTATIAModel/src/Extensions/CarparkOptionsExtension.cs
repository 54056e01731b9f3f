/*
 * Looks up car-park option objects on a module. Each method first checks the module's part number
 * with the matching Is... predicate and returns null (or -1 for the display type) when the check
 * fails, and only then searches AvailableOptions. The V8 base lookup matches by option type. The
 * other lookups build an OptionIdentifier from the module's UId, a fixed option name and
 * "ModuleProperty", then match by identifier equality. GetCarParkDisplayType repeats the
 * display-option lookup and maps the option's AvailableDisplay value to a CarParkDisplayModuleType
 * member cast to int.
 */
using System.Linq;
using FENTATIA.Model.Interfaces;
using FENTATIA.ObjectModel.OptionModels;
using FENTATIA.ObjectModel.OptionModels.CarParkModels;

namespace FENTATIA.Model.Extensions
{
    public static class CarparkOptionsExtension
    {
        public static CarParkBaseOptions GetCarParkV8BaseOptions(this IModule moduleV8)
        {
            // A part number that fails the V8 check returns null before AvailableOptions is read.
            if (!moduleV8.PartNumber.IsCarParkSensorV8())
            {
                return null;
            }

            // Matches by runtime type rather than identifier. SingleOrDefault gives null when no
            // option is a CarParkBaseOptions and throws InvalidOperationException when more than
            // one is.
            return moduleV8.AvailableOptions.SingleOrDefault(o => o is CarParkBaseOptions) as CarParkBaseOptions;
        }

        public static CarParkLaneModuleOptions GetCarParkSensorModuleOptions(this IModule indoorModule)
        {
            if (!indoorModule.PartNumber.IsCarParkSensorModule())
            {
                return null;
            }
            // The identifier combines this module's UId with a fixed name and category, and Equals
            // on each option's Identifier decides the match.
            var cpOtionIndoor = new OptionIdentifier(indoorModule.UId, "Options.CarParkIndoorModule", "ModuleProperty");
            // No match gives null and more than one match throws. A match of another type becomes
            // null through the as cast.
            return indoorModule.AvailableOptions.SingleOrDefault(o => o.Identifier.Equals(cpOtionIndoor)) as CarParkLaneModuleOptions;
        }

        public static CarParkCounterModuleOptions GetCarParkCounterModuleOptions(this IModule counterModule)
        {
            if (!counterModule.PartNumber.IsCarParkCounterModule())
            {
                return null;
            }
            // Same identifier scheme as the indoor lookup, with the counter option name.
            var cpOtionCounter = new OptionIdentifier(counterModule.UId, "Options.CarParkCounterModule", "ModuleProperty");
            return counterModule.AvailableOptions.SingleOrDefault(o => o.Identifier.Equals(cpOtionCounter)) as CarParkCounterModuleOptions;
        }
        
        public static CarParkIndicatorModuleOptions GetCarParkIndicatorModuleOptions(this IModule indicatorModule)
        {
            if (!indicatorModule.PartNumber.IsCarParkIndicatorModule())
            {
                return null;
            }

            // Same identifier scheme, with the indicator option name.
            var cpOtionIndicator = new OptionIdentifier(indicatorModule.UId, "Options.CarParkIndicatorModule", "ModuleProperty");
            return indicatorModule.AvailableOptions.SingleOrDefault(o => o.Identifier.Equals(cpOtionIndicator)) as CarParkIndicatorModuleOptions;
        }
        
        public static CarParkDisplayModuleOptions GetCarParkDisplayModuleOptions(this IModule displayModule)
        {
            if (!displayModule.PartNumber.IsCarParkDisplayModule())
            {
                return null;
            }

            // GetCarParkDisplayType builds this identifier again, so a change to the name here
            // must be mirrored there.
            var cpOtiondisplay = new OptionIdentifier(displayModule.UId, "Options.CarParkDisplayModule", "ModuleProperty");
            return displayModule.AvailableOptions.SingleOrDefault(o => o.Identifier.Equals(cpOtiondisplay)) as CarParkDisplayModuleOptions;
        }

        /// <summary>
        /// Method to get display type, depending on model available display option
        /// </summary>
        /// <param name="displayModule"></param>
        /// <returns></returns>
        public static int GetCarParkDisplayType(this IModule displayModule)
        {
            // -1 is the result both for non-display modules and for display values not listed
            // below.
            if (!displayModule.PartNumber.IsCarParkDisplayModule())
            {
                return -1;
            }

            var cpOtiondisplay = new OptionIdentifier(displayModule.UId, "Options.CarParkDisplayModule", "ModuleProperty");
            // Same lookup as GetCarParkDisplayModuleOptions; option.AvailableDisplay.Value is read
            // directly afterwards.
            var option = displayModule.AvailableOptions.SingleOrDefault(o => o.Identifier.Equals(cpOtiondisplay)) as CarParkDisplayModuleOptions;
            // Kept as the result when no case below matches.
            var displayType = -1;

            // Cases match exact, case-sensitive strings. For example, "SBPDISA" yields
            // (int)CarParkDisplayModuleType.FilledOutlinedDisplay, while "sbpdisa" or an unlisted
            // code falls through and leaves -1.
            switch (option.AvailableDisplay.Value)
            {
                #region filled

                // These four codes share a single result, FilledDisplay.
                case "CP2":
                case "DISARSE":
                case "DISBRSE":
                case "DISCRSE":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay;
                    break;

                    #endregion

                #region filled-outlined

                case "SBPDISA":
                    displayType = (int)CarParkDisplayModuleType.FilledOutlinedDisplay;
                    break;

                // In this region, each code with a trailing T maps to the AQuestionMark member
                // paired with the code without the T, e.g. SBPDIS3 and SBPDIS3T.
                case "SBPDISAT":
                    displayType = (int)CarParkDisplayModuleType.FilledOutlinedDisplayAQuestionMark;
                    break;

                case "SBPDISALH":
                    displayType = (int)CarParkDisplayModuleType.FilledOutlinedDisplayAARHArrow;
                    break;

                case "SBPDISALHT":
                    displayType = (int)CarParkDisplayModuleType.FilledOutlinedDisplayAARHArrowAQuestionMark;
                    break;

                case "SBPDISARH":
                    displayType = (int)CarParkDisplayModuleType.FilledOutlinedDisplayARHArrow;
                    break;

                case "SBPDISARHT":
                    displayType = (int)CarParkDisplayModuleType.FilledOutlinedDisplayARHArrowAQuestionMark;
                    break;

                case "SBPDIS2":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay2;
                    break;

                case "SBPDIS2T":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay2AQuestionMark;
                    break;

                case "SBPDIS2AL":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay2ALHArrow;
                    break;

                case "SBPDIS2ALT":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay2ALHArrowAQuestionMark;
                    break;

                case "SBPDIS2AR":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay2ARHArrow;
                    break;

                case "SBPDIS2ART":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay2ARHArrowAQuestionMark;
                    break;

                // This code has no T counterpart in the table.
                case "SBPDIS2ARH":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay2ALHRHArrow;
                    break;

                case "SBPDIS3":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay3;
                    break;

                case "SBPDIS3T":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay3AQuestionMark;
                    break;

                case "SBPDIS3AL":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay3ALHArrow;
                    break;

                case "SBPDIS3ALT":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay3ALHArrowAQuestionMark;
                    break;

                case "SBPDIS3AR":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay3ARHArrow;
                    break;

                case "SBPDIS3ART":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay3ARHArrowAQuestionMark;
                    break;

                case "SBPDIS1ARH":
                    displayType = (int)CarParkDisplayModuleType.FilledOutlinedDisplay1RHArrow;
                    break;

                case "SBPDIS1ARHT":
                    displayType = (int)CarParkDisplayModuleType.FilledOutlinedDisplay1RHArrowAQuestionMark;
                    break;

                case "SBPDIS1ALH":
                    displayType = (int)CarParkDisplayModuleType.FilledOutlinedDisplay1LHArrow;
                    break;

                case "SBPDIS1ALHT":
                    displayType = (int)CarParkDisplayModuleType.FilledOutlinedDisplay1LHArrowAQuestionMark;
                    break;

                case "SBPDIS4":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay4;
                    break;

                case "SBPDIS4T":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay4AQuestionMark;
                    break;

                case "SBPDIS9":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay9;
                    break;

                case "SBPDIS9T":
                    displayType = (int)CarParkDisplayModuleType.FilledDisplay9AQuestionMark;
                    break;

                #endregion

                #region help

                // PARKHELP is the only code that yields ParkHelpDisplay.
                case "PARKHELP":
                    displayType = (int)CarParkDisplayModuleType.ParkHelpDisplay;
                    break;

                    #endregion
            }

            // Callers receive a plain int, so they compare it with the enum member cast to int and
            // treat -1 as no known type.
            return displayType;
        }
    }
}
