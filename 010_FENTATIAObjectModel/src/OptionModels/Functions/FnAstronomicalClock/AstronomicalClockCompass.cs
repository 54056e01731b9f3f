/*
 * Holds the astronomical clock's location and sun-correction settings as named managed assets and
 * moves them to and from a JSON parameter. The constructor registers twelve assets under the
 * string constants, and every accessor fetches its asset by that same name, so the accessors only
 * work once the constructor has registered the assets. OnGetSerializedParameter copies each asset
 * value into an AstronomicalClockCompassJson, and OnUpdateFromSerializedObject reads one back
 * field by field, so the two methods must cover the same fields. OnGetTagInfo exposes only the two
 * offsets and the two angles.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using FENTATIA.ObjectModel.Interfaces;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions;
using CompassKeys = FENTATIA.Localization.Keys.Function.AstronomicalClock.Parameters.Compass;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnAstronomicalClock
{
    public class AstronomicalClockCompass : FunctionOptionBase
    {
        #region - [Constants] -

        /// <summary>
        /// Asset names are the lookup keys: the constructor registers under these constants and the
        /// accessors read by them, so a value can change freely as long as both sides keep using
        /// the constant.
        /// </summary>
        public const string AssetOffsetSunrise = "AssetOffsetSunrise";

        public const string AssetOffsetSunset = "AssetOffsetSunset";

        public const string AssetAngleSunrise = "AssetAngleSunrise";

        public const string AssetAngleSunset = "AssetAngleSunset";

        /// <summary>
        /// Eight position assets, one zone flag plus degrees, minutes and seconds for each axis;
        /// all of them go to JSON unchanged as integers.
        /// </summary>
        public const string AssetLongitudeZone = "AssetLongitudeZone";
        public const string AssetLongitudeDegrees = "AssetLongitudeDegrees";
        public const string AssetLongitudeMinutes = "AssetLongitudeMinutes";
        public const string AssetLongitudeSeconds = "AssetLongitudeSeconds";
        public const string AssetLatitudeZone = "AssetLatitudeZone";
        public const string AssetLatitudeDegrees = "AssetLatitudeDegrees";
        public const string AssetLatitudeMinutes = "AssetLatitudeMinutes";
        public const string AssetLatitudeSeconds = "AssetLatitudeSeconds";

        #endregion - [Constants] -

        #region - [Asset accessors] -

        /// <summary>
        /// Compass
        /// Offset in minutes of time of sunrise from standard
        /// </summary>
        public AssetInt OffsetSunrise
        {
            // GetManagedAsset looks the asset up by name, and the as cast yields null if nothing
            // of type AssetInt is registered under it; the serialization methods below read .Value
            // without checking for that.
            get
            {
                return GetManagedAsset(AssetOffsetSunrise) as AssetInt;
            }
        }

        /// <summary>
        /// Offset in minutes of time of sunset from standard
        /// </summary>
        public AssetInt OffsetSunset
        {
            get
            {
                return GetManagedAsset(AssetOffsetSunset) as AssetInt;
            }
        }

        /// <summary>
        /// Correction angle of sun elevation at sunrise
        /// </summary>
        public AssetDouble AngleSunrise
        {
            // An AssetDouble, unlike the integer assets, because the angle carries a fraction and
            // is serialized as text.
            get
            {
                return GetManagedAsset(AssetAngleSunrise) as AssetDouble;
            }
        }

        /// <summary>
        /// Correction angle of sun elevation at set of sun
        /// </summary>
        public AssetDouble AngleSunset
        {
            get
            {
                return GetManagedAsset(AssetAngleSunset) as AssetDouble;
            }
        }

        /// <summary>
        /// Longitude zone: 0 East, 1 West
        /// </summary>
        public AssetInt LongitudeZone => GetManagedAsset(AssetLongitudeZone) as AssetInt;

        /// <summary>
        /// Position of the installation, in whole degrees, minutes or seconds
        /// </summary>
        public AssetInt LongitudeDegrees => GetManagedAsset(AssetLongitudeDegrees) as AssetInt;

        /// <summary>
        /// Minutes and seconds, here and for latitude, are limited to 0 to 59 by the constructor.
        /// </summary>
        public AssetInt LongitudeMinutes => GetManagedAsset(AssetLongitudeMinutes) as AssetInt;

        public AssetInt LongitudeSeconds => GetManagedAsset(AssetLongitudeSeconds) as AssetInt;

        /// <summary>
        /// Latitude zone: 0 North, 1 South
        /// </summary>
        public AssetInt LatitudeZone => GetManagedAsset(AssetLatitudeZone) as AssetInt;

        /// <summary>
        /// Position of the installation, in whole degrees, minutes or seconds
        /// </summary>
        public AssetInt LatitudeDegrees => GetManagedAsset(AssetLatitudeDegrees) as AssetInt;

        public AssetInt LatitudeMinutes => GetManagedAsset(AssetLatitudeMinutes) as AssetInt;

        public AssetInt LatitudeSeconds => GetManagedAsset(AssetLatitudeSeconds) as AssetInt;

        #endregion - [Asset accessors] -

        #region - [ Construction & Inits ] -

        /// <summary>
        /// The offset and angle assets are built into locals first but registered only after the
        /// eight position assets.
        /// </summary>
        public AstronomicalClockCompass(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            // Both offsets range from -120 to 120 with default 0 and the minute unit, so at most
            // two hours either way.
            AssetInt offsetSunrise = new AssetInt(AssetOffsetSunrise, true, true,
                -120, 120, 0, FormatEnum.Timeshort, "EngTimeMin", CompassKeys.OffsetSunrise);

            AssetInt offsetSunset = new AssetInt(AssetOffsetSunset, true, true,
                -120, 120, 0, FormatEnum.Timeshort, "EngTimeMin", CompassKeys.OffsetSunset);

            // Both angles range from 0.833 to 30 and default to their lower bound, 0.833.
            AssetDouble angleSunrise = new AssetDouble(AssetAngleSunrise, true, true,
                0.833, 30, 0.833, FormatEnum.One, "EngAng", CompassKeys.AngleSunrise);

            AssetDouble angleSunset = new AssetDouble(AssetAngleSunset, true, true,
                0.833, 30, 0.833, FormatEnum.One, "EngAng", CompassKeys.AngleSunset);

            // The position as the compass sets it: zones 0 or 1, longitude up to 180 and latitude
            // up to 89 degrees, minutes and seconds 0 to 59.
            AddManagedAsset(new AssetInt(AssetLongitudeZone, true, true, 0, 1, 0, FormatEnum.Int, "", CompassKeys.LongitudeZone));
            AddManagedAsset(new AssetInt(AssetLongitudeDegrees, true, true, 0, 180, 0, FormatEnum.Int, "EngAng", CompassKeys.LongitudeDegrees));
            AddManagedAsset(new AssetInt(AssetLongitudeMinutes, true, true, 0, 59, 0, FormatEnum.Int, "", CompassKeys.LongitudeMinutes));
            AddManagedAsset(new AssetInt(AssetLongitudeSeconds, true, true, 0, 59, 0, FormatEnum.Int, "", CompassKeys.LongitudeSeconds));
            AddManagedAsset(new AssetInt(AssetLatitudeZone, true, true, 0, 1, 0, FormatEnum.Int, "", CompassKeys.LatitudeZone));
            AddManagedAsset(new AssetInt(AssetLatitudeDegrees, true, true, 0, 89, 0, FormatEnum.Int, "EngAng", CompassKeys.LatitudeDegrees));
            AddManagedAsset(new AssetInt(AssetLatitudeMinutes, true, true, 0, 59, 0, FormatEnum.Int, "", CompassKeys.LatitudeMinutes));
            AddManagedAsset(new AssetInt(AssetLatitudeSeconds, true, true, 0, 59, 0, FormatEnum.Int, "", CompassKeys.LatitudeSeconds));
            AddManagedAsset(offsetSunrise);
            AddManagedAsset(offsetSunset);
            AddManagedAsset(angleSunrise);
            AddManagedAsset(angleSunset);
        }
        #endregion - [ Construction & Inits ] -

        #region - [ Protected Methods ] -

        /// <summary>
        /// Init
        /// </summary>
        protected override void OnInit()
        {
        }

        /// <summary>
        /// Gets a parameter representing the function option for serialization
        /// </summary>
        /// <returns>Serializable parameter.</returns>
        /// <remarks>
        /// Json implementation.
        /// </remarks>
        protected override JSonParameter OnGetSerializedParameter()
        {
            // The JSON object takes its identity from the option's system name, owner id and
            // parameter id; the setting values are filled in below.
            AstronomicalClockCompassJson op = new AstronomicalClockCompassJson
                (
                    this.Identifier.SystemName,
                    this.Identifier.OwnerId,
                    this.ParameterId.Value
                );

            op.LongitudeZone = LongitudeZone.Value;
            op.LongitudeDegrees = LongitudeDegrees.Value;
            op.LongitudeMinutes = LongitudeMinutes.Value;
            op.LongitudeSeconds = LongitudeSeconds.Value;
            op.LatitudeZone = LatitudeZone.Value;
            op.LatitudeDegrees = LatitudeDegrees.Value;
            op.LatitudeMinutes = LatitudeMinutes.Value;
            op.LatitudeSeconds = LatitudeSeconds.Value;
            op.OffsetSunrise = OffsetSunrise.Value;
            // The JSON property is named OffseSunset and carries the sunset offset.
            op.OffseSunset = OffsetSunset.Value;
            // Angles travel as invariant-culture text, so 0.833 is always written as "0.833" with
            // a dot, whatever the current culture; a comma-decimal culture would otherwise produce
            // "0,833".
            op.AngleSunrise = AngleSunrise.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            op.AngleSunset = AngleSunset.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);

            return op;
        }

        /// <summary>
        /// Updates the assets from the serialized content
        /// </summary>
        /// <param name="info">Deserialization info.</param>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // Parses the whole serialized content into the JSON type, then assigns every field
            // back to its asset in the same order that OnGetSerializedParameter writes them.
            AstronomicalClockCompassJson op = JsonConvert.DeserializeObject<AstronomicalClockCompassJson>(info.SerializedContent);

            LongitudeZone.Value = op.LongitudeZone;
            LongitudeDegrees.Value = op.LongitudeDegrees;
            LongitudeMinutes.Value = op.LongitudeMinutes;
            LongitudeSeconds.Value = op.LongitudeSeconds;
            LatitudeZone.Value = op.LatitudeZone;
            LatitudeDegrees.Value = op.LatitudeDegrees;
            LatitudeMinutes.Value = op.LatitudeMinutes;
            LatitudeSeconds.Value = op.LatitudeSeconds;
            OffsetSunrise.Value = op.OffsetSunrise;
            OffsetSunset.Value = op.OffseSunset;

            // The angles come back through OptionHelper.DoubleFromString because they were written
            // as invariant-culture strings rather than numbers.
            AngleSunrise.Value = OptionHelper.DoubleFromString(op.AngleSunrise);
            AngleSunset.Value = OptionHelper.DoubleFromString(op.AngleSunset);
        }

        /// <summary>
        /// Gets the tags information
        /// </summary>
        /// <param name="customDesc">additional description.</param>
        /// <returns>Tag informations list.</returns>
        protected override IList<TagJsonInfo> OnGetTagInfo(string customDesc)
        {
            // Only the offsets and angles are tagged, under names of their own, such as
            // SunriseOffset rather than the asset name AssetOffsetSunrise; the eight position
            // assets get no tag.
            List<TagJsonInfo> tag = new List<TagJsonInfo>();

            tag.Add(new TagJsonInfo("SunriseOffset", OffsetSunrise));
            tag.Add(new TagJsonInfo("SunsetOffset", OffsetSunset));
            tag.Add(new TagJsonInfo("SunriseAngle", AngleSunrise));
            tag.Add(new TagJsonInfo("SunsetAngle", AngleSunset));

            return tag;
        }

        #endregion - [  Protected Methods ] -
    }
}
