/*
 * Enum-typed view over an integer asset. The enum is stored as its number in the inherited int
 * value, live value and default, and every read converts it back by parsing that number into T.
 * Saving, mementos and the unsaved and default tracking all come from the int asset, and the
 * command carries the number.
 */
using System;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets.Commands;
using FENTATIA.Measurement;

namespace FENTATIA.Assets
{
    public class AssetEnum<T> : AssetInt where T : struct, IConvertible
    {
        #region Constructors
        public AssetEnum(string name, bool isPersistent, bool isCopyable = true, bool readOnly = false)
            : base(name, isPersistent, isCopyable, readOnly: readOnly) { }

        /// <summary>
        /// current is an int, so the inherited int overload of SetDefault is chosen and the number
        /// is stored as given.
        /// </summary>
        public AssetEnum(string name, bool isPersistent, bool isCopyable, int min, int max, int current, ILocalizationKey key = null)
            : base(name, isPersistent, isCopyable)
        {
            SetDefault(min, max, current, MeasureUnitSystemNames.None, key);
        }
        #endregion

        #region Asset implementation
        public new T Value
        {
            get { return  ToEnum<T>(base.Value); }
            // For an int-backed enum, GetHashCode is the member's number, so a member declared as
            // 3 is stored as 3.
            set { base.Value = value.GetHashCode(); }
        }

        public new T Default { get { return ToEnum<T>(base.Default); } }

        private static Te ToEnum<Te>(int param)
        {
            if (typeof(Te).IsEnum)
            {
                // Parses the decimal text of the number, so a number with no named member still
                // comes back as that value cast to T. A T that is not an enum yields default(T).
                return (Te)Enum.Parse(typeof(Te), param.ToString(), true);
            }
            return default(Te);
        }
        #endregion

        #region Public methods
        public void SetDefault(int min, int max, T val, string units = MeasureUnitSystemNames.None, int ordinal = 0, bool isEnable = true)
        {
            base.SetDefault(min, max, val.GetHashCode(), units, ordinal, isEnable);
        }

        public void SetDefault(int min, int max, T val, string mUnitSysName, ILocalizationKey localizationKey, int ordinal = 0, bool isEnable = true)
        {
            base.SetDefault(min, max, val.GetHashCode(), mUnitSysName, localizationKey, ordinal, isEnable);
        }
        #endregion

        #region Live update

        public new T LiveValue
        {
            // With no live reading this reads as number 0, which becomes the member whose value is
            // 0, or plain 0 cast to T.
            get { return ToEnum<T>(base.LiveValue.HasValue ? base.LiveValue.Value : 0); }
            set { base.LiveValue = value.GetHashCode(); }
        }

        public new T CurrentValue
        {
            // Chooses by the timestamp rather than the live value. UpdateData sets both and
            // LiveDataClean clears both, so the two agree.
            get { return LiveTimeStamp != null ? LiveValue : Value; }
        }

        #endregion

        #region AssetCommand handling
        public override AssetCommand GetCommand()
        {
            // Sends the stored number, not the enum, as an int command.
            return new AssetCommandInt(Name) { Value = base.Value };
        }
        #endregion
    }
}
