/*
 * Turns the value of an asset belonging to a function option into display text. The constructor
 * keeps the option and the asset. ToFromattedText tests the option's runtime type against a fixed
 * list and casts it, so the matching private FormatAsset overload is chosen at compile time. Each
 * overload switches on the asset's name to pick GetValueAsText, GetValueAsTimeSpan or
 * GetValueAsDegrees. An option of an unlisted type yields an empty string. GetFormatter is a
 * static way to build an instance.
 */
using FENTATIA.Assets;
using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight;
using FENTATIA.ObjectModel.OptionModels.Functions.FnSwitch;
using FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;

namespace FENTATIA.ObjectModel.OptionModels.Functions
{
    public class FunctionsAssetFormatter : IAssetFormatter
    {
        private readonly Asset _asset;
        private readonly FunctionOptionBase _option;

        public FunctionsAssetFormatter(FunctionOptionBase option, IAsset assetToFormat)
        {
            // The as cast leaves _asset null when the given asset is not an Asset. Every overload
            // reads asset.Name, so formatting would then throw a NullReferenceException.
            _asset = assetToFormat as Asset;
            _option = option;
        }

        public string ToFromattedText()
        {
            // This stays empty when the option matches none of the type tests below.
            string result = string.Empty;

            // The first test that passes decides the overload. A class that also derives from a
            // type listed later is therefore formatted by the earlier branch, and reordering these
            // tests can change the output.
            if (_option is AstronomicalClockCompass)
                result = FormatAsset(_option as AstronomicalClockCompass, this._asset);
            else if (_option is AstronomicalClockStatus)
                result = FormatAsset(_option as AstronomicalClockStatus, this._asset);

            else if (_option is ProgramStatus)
                result = FormatAsset(_option as ProgramStatus, this._asset);
            else if (_option is ProgramAction)
                result = FormatAsset(_option as ProgramAction, this._asset);
            else if (_option is ProgramRunningSequence)
                result = FormatAsset(_option as ProgramRunningSequence, this._asset);

            else if (_option is SwitchStatus)
                result = FormatAsset(_option as SwitchStatus, this._asset);

            else if (_option is SmartLightStatus)
                result = FormatAsset(_option as SmartLightStatus, _asset);

            else if (_option is FunctionOptionInt)
                result = FormatAsset(_option as FunctionOptionInt, this._asset);
            else if (_option is FunctionOptionString)
                result = FormatAsset(_option as FunctionOptionString, _asset);
            else if (_option is FunctionOptionBool)
                result = FormatAsset(_option as FunctionOptionBool, _asset);
            else if (_option is FunctionOptionDateTime)
                result = FormatAsset(_option as FunctionOptionDateTime, _asset);
            else if (_option is FunctionOptionDouble)
                result = FormatAsset(_option as FunctionOptionDouble, _asset);

            return result;
        }

        /// <summary>
        /// Every name, listed or not, reaches the default label, so each smart-light asset is shown
        /// with GetValueAsText.
        /// </summary>
        private static string FormatAsset(SmartLightStatus smartLightStatus, Asset asset)
        {
            string result;

            switch (asset.Name)
            {
                case "LuxCurrent":
                case "LuxEstimated":
                case "LuxAutomation":
                case "VirtualLevel":
                case "MasterLevel":
                case "Slave1Level":
                case "Slave2Level":
                case "Tc":
                case "DimmerSet":
                case "ConstantSet":
                case "TcSet":

                case "WorkingStatus":
                case "AutomationsStatus":
                case "EnergySaveTimer":
                case "DisableTimer":
                case "ReturnToConstantTimer":
                case "ReturnToAutoColourTimer":
                case "RefreshTimer":
                default:
                    result = asset.GetValueAsText();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Both the listed names and the default produce the same plain text.
        /// </summary>
        private static string FormatAsset(SwitchStatus switchStatus, Asset asset)
        {
            string result;

            switch (asset.Name)
            {

                case "StatusFlag":
                case "DisableAutomation":
                case "OverrideOff":
                case "OverrideOn":
                case "DisableTimer":
                case "TimerOff":
                    result = asset.GetValueAsText();
                    break;
                default:
                    result = asset.GetValueAsText();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Only two names get special formats. AstronomicalClockDisableTimeout is shown as a time
        /// span and AstronomicalClockCompass in degrees. All other names, including the four
        /// listed, fall back to plain text.
        /// </summary>
        private static string FormatAsset(FunctionOptionInt functionOptionInt, Asset asset)
        {
            string result;

            switch (asset.Name)
            {
                case "AstronomicalClockDisableTimeout": result = asset.GetValueAsTimeSpan(); break;
                case "AstronomicalClockCompass": result = asset.GetValueAsDegrees(); break;
                case "ProgramDelayOff":
                case "ProgramTimeOn":
                case "SwitchTimerOff":
                case "SwitchDisableTimer":
                    result = asset.GetValueAsText();
                    break;

                default: result = asset.GetValueAsText(); break;
            }

            return result;
        }

        /// <summary>
        /// The output never depends on the asset name; each double option asset is shown as plain
        /// text.
        /// </summary>
        private static string FormatAsset(FunctionOptionDouble functionOptionDouble, Asset asset)
        {
            string result;

            var loki = asset.Name;

            result = asset.GetValueAsText();
            return result;
        }

        /// <summary>
        /// As with doubles, each date-time asset is shown through GetValueAsText whatever its name.
        /// </summary>
        private static string FormatAsset(FunctionOptionDateTime functionOptionDateTime, Asset asset)
        {
            string result;

            var loki = asset.Name;

            result = asset.GetValueAsText();
            return result;
        }

        /// <summary>
        /// SwitchAction and every other name give the same plain text.
        /// </summary>
        private static string FormatAsset(FunctionOptionString functionOptionString, Asset asset)
        {
            string result;

            switch (asset.Name)
            {
                case "SwitchAction": result = asset.GetValueAsText(); break;
                default: result = asset.GetValueAsText(); break;
            }

            return result;
        }

        /// <summary>
        /// StatusFlag is plain text. The sunrise and sunset times, their events and
        /// AssetDisableTimer are shown as time spans. Unknown names fall back to text.
        /// </summary>
        private static string FormatAsset(AstronomicalClockStatus astronomicalClockStatus, Asset asset)
        {
            string result;

            switch (asset.Name)
            {
                case "StatusFlag": result = asset.GetValueAsText(); break;
                case "SunRiseTime":
                case "SunSetTime":
                case "SunRiseEvent":
                case "SunSetEvent":
                case "AssetDisableTimer": result = asset.GetValueAsTimeSpan(); break;
                default: result = asset.GetValueAsText(); break;
            }

            return result;
        }

        /// <summary>
        /// All eight status names and the default produce GetValueAsText.
        /// </summary>
        private static string FormatAsset(ProgramStatus programStatus, Asset asset)
        {
            string result;

            switch (asset.Name)
            {
                case "StatusFlag":
                case "RunningActionFlag":
                case "RunningStep":
                case "StepName":
                case "StepTime":
                case "StepRemainingTime":
                case "TotalExecutionTime":
                case "RemainingTime":
                    result = asset.GetValueAsText();
                    break;
                default:
                    result = asset.GetValueAsText();
                    break;
            }

            return result;
        }


        /// <summary>
        /// Value, Request and any other name are all shown as plain text.
        /// </summary>
        private static string FormatAsset(ProgramAction programAction, Asset asset)
        {
            string result;

            switch (asset.Name)
            {
                case "Value": result = asset.GetValueAsText(); break;
                case "Request": result = asset.GetValueAsText(); break;
                default: result = asset.GetValueAsText(); break;
            }

            return result;
        }

        /// <summary>
        /// Unlike most overloads, this switch has no default. An asset name outside the listed
        /// cases returns the initial empty string. Zone, whole-degree and angle assets use degrees,
        /// minutes and seconds are plain text, and sunrise or sunset offsets are time spans.
        /// </summary>
        private static string FormatAsset(AstronomicalClockCompass astronomicalClockCompass, Asset asset)
        {
            var result = string.Empty;

            switch (asset.Name)
            {
                case "AssetLongitudeZone":
                case "AssetLatitudeZone":
                    result = asset.GetValueAsDegrees();
                    break;

                case "AssetLongitudeDegrees":
                case "AssetLatitudeDegrees":
                    result = asset.GetValueAsDegrees();
                    break;

                case "AssetLongitudeMinutes":
                case "AssetLongitudeSeconds":
                case "AssetLatitudeMinutes":
                case "AssetLatitudeSeconds":
                    result = asset.GetValueAsText();
                    break;

                case "AssetOffsetSunrise":
                case "AssetOffsetSunset":
                    result = asset.GetValueAsTimeSpan();
                    break;

                case "AssetAngleSunrise":
                case "AssetAngleSunset":
                    result = asset.GetValueAsDegrees();
                    break;
            }

            return result;
        }

        /// <summary>
        /// Also without a default: only NumberOfStep, RunningStep and RemainingTimeOn produce text,
        /// and any other name yields an empty string.
        /// </summary>
        private static string FormatAsset(ProgramRunningSequence programRunningSequence, Asset asset)
        {
            var result = string.Empty;

            switch (asset.Name)
            {
                case "NumberOfStep":
                case "RunningStep":
                case "RemainingTimeOn":
                    result = asset.GetValueAsText();
                    break;
            }

            return result;
        }

        /// <summary>
        /// The switch holds only a default label, so every boolean asset is shown as plain text.
        /// </summary>
        private static string FormatAsset(FunctionOptionBool functionOptionBool, Asset asset)
        {
            string result;

            switch (asset.Name)
            {
                default: result = asset.GetValueAsText(); break;
            }

            return result;
        }

        #region AssetFormatterFactory


        /// <summary>
        /// Each call builds a new formatter, which holds the option and asset as given.
        /// </summary>
        public static FunctionsAssetFormatter GetFormatter(FunctionOptionBase option, IAsset assetToFormat)
        {
            var result = new FunctionsAssetFormatter(option, assetToFormat);

            return result;
        }
        #endregion
    }
}
