/*
 * Holds an index and a point value, each in a backing field whose setter writes only when the new
 * value differs, and nests two enumerations: dimming curve choices ending in Custom, and an angle
 * type of Auto, Trailing or Leading.
 */
namespace FENTATIA.Model.Common
{
    public class CustomPoints
    {
        int _index;
        int _pointValue;

        public int Index
        {
            get { return _index; }
            set
            {
                if (_index != value)
                {
                    _index = value;
                }
            }
        }

        public int PointValue
        {
            get { return _pointValue; }
            set
            {
                if (_pointValue != value)
                {
                    _pointValue = value;
                }
            }
        }

        public enum DimmingCurve
        {
            Min30_max150,
            Min20_max150,
            Min25_max150,
            Min35_max150,
            Min40_max150,
            Min45_max150,
            Min50_max150,
            Min55_max150,
            Min60_max150,
            RlcTrailingWired,
            Led1WiredHalersTrailing,
            Led2RlcLeadingWiredPhilips,
            Led3WiredOsramLeading,
            LedBeWiredLeading,
            LedUkWiredTraling,
            /// <summary>
            /// No member sets an explicit value, so members count up from 0; Custom is the
            /// sixteenth and has underlying value 15.
            /// </summary>
            Custom,
        };

        public enum AngleType
        {
            Auto,
            Trailing,
            Leading,
        }
    }
}
