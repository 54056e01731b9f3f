/*
 * Models a bounded numeric quantity with a system name and a localized label. It reports the
 * current value as a percentage of the maximum or as "current / max" text, and Reset and
 * GetFullClone both act on the current value.
 */
using System;
using System.Globalization;

using FENTATIA.Model.Extensions;
using FENTATIA.Model.Interfaces;

namespace FENTATIA.Model.Common
{
    public class BaseInfo : IResettable
    {
        /// <summary>
        /// Kept so that Label is localized again on every read and so that clones reuse the same
        /// key.
        /// </summary>
        ModelLabels _labelKey;

        public BaseInfo(string sysName, double valueMin, double valueMax, ModelLabels localizationResourceKey)
        {
            SystemName = sysName;
            ValueMin = valueMin;
            ValueMax = valueMax;
            _labelKey = localizationResourceKey;
        }

        /// <summary>
        /// Системное наименование значения. То, которое возвращает IxritorObject.GetObjectName()
        /// </summary>
        public string SystemName { get; private set; }

        /// <summary>
        /// Локализованное имя для отображения на экране
        /// </summary>
        public string Label => _labelKey.Localize();

        /// <summary>
        /// Минимальное возможное значение величины
        /// </summary>
        public double ValueMin { get; set; }

        /// <summary>
        /// Максимальное возможное значение величины
        /// </summary>
        public double ValueMax { get; set; }

        /// <summary>
        /// Текущее значение величины
        /// </summary>
        public double ValueCurrent { get; set; }


        public double GetPercentage(bool useCurrentAsCount = true)
        {
            var count1 = useCurrentAsCount ? ValueCurrent : ValueCurrent;
            var count2 = ValueMax;
            // Divides by ValueMax and ignores ValueMin, so 25 of 200 gives 12.5. A zero maximum
            // yields Infinity, or NaN when the current value is also zero.
            return (count1 / count2) * 100d;
        }

        /// <summary>
        /// Only the current value is rounded. Invariant culture keeps a dot separator, so 3.14159
        /// of 10 reads "3.14 / 10".
        /// </summary>
        public string GetAsString => Math.Round(ValueCurrent, 2).ToString(CultureInfo.InvariantCulture) + " / " + ValueMax.ToString(CultureInfo.InvariantCulture);

        public BaseInfo GetFullClone() => new BaseInfo(SystemName, ValueMin, ValueMax, _labelKey) { ValueCurrent = ValueCurrent };

        public void Reset()
        {
            ValueCurrent = 0d;
        }
    }
}
