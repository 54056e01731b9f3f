/*
 * Declares the five integer assets of a smart-light colour-temperature status: the constructor
 * registers each under a short tag with AddTagged, and the properties fetch them back by name.
 */
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using Keys = FENTATIA.Localization.Keys.Function.SmartLight.Parameters.TableTc;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight.TableTc
{
    /// <summary>
    /// Live state of the colour temperature: in use, from the table, set by hand, and the timer of the manual colour.
    /// </summary>
    public class TableTcStatus : SmartLightOptionBase
    {
        /// <summary>
        /// Each property looks its asset up by nameof on every access, so the name given in the
        /// constructor must match the property name; the as cast yields null for a missing or
        /// differently typed asset.
        /// </summary>
        public AssetInt State => GetManagedAsset(nameof(State)) as AssetInt;
        public AssetInt Tc => GetManagedAsset(nameof(Tc)) as AssetInt;
        public AssetInt TcAuto => GetManagedAsset(nameof(TcAuto)) as AssetInt;
        public AssetInt TcManual => GetManagedAsset(nameof(TcManual)) as AssetInt;
        public AssetInt TimerDisableLive => GetManagedAsset(nameof(TimerDisableLive)) as AssetInt;

        public TableTcStatus(int id, int ownerId, string systemName, ILocalizationKey locKey)
            : base(id, ownerId, systemName, locKey)
        {
            AddTagged("s", new AssetInt(nameof(State), false, false, 0, 0, 0, FormatEnum.NoFormat, "", Keys.State));
            // The three colour-temperature values share the same numbers, 0 and 100, and the %
            // unit.
            AddTagged("tc", new AssetInt(nameof(Tc), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", Keys.Tc));
            AddTagged("tca", new AssetInt(nameof(TcAuto), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", Keys.TcAuto));
            AddTagged("tcm", new AssetInt(nameof(TcManual), false, false, 0, 100, 0, FormatEnum.NoFormat, "%", Keys.TcManual));
            // 86399 seconds is 23 h 59 min 59 s, one second short of a day.
            AddTagged("td", new AssetInt(nameof(TimerDisableLive), false, false, 0, 86399, 0, FormatEnum.Engineering, "EngTimeSec", Keys.TimerDisableLive));
        }
    }
}
