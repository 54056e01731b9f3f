/*
 * Maps an int key to a colour made of three int channels. Channels are stored as given, with no
 * range check. RgbElement has no parameterless constructor, so each colour must be built with all
 * three values.
 */
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Settings.Data.Objects.Rgb
{
    public class RgbElement
    {
        public RgbElement(int r, int g, int b)
        {
            Red = r;
            Green = g;
            Blue = b;
        }

        public int Red { get; set; }
        public int Green { get; set; }
        public int Blue { get; set; }
    }

    public class RgbObjects
    {
        public RgbObjects()
        {
            // Starts empty, never null; adding a key that already exists throws.
            Map = new Dictionary<int, RgbElement>();
        }

        public Dictionary<int, RgbElement> Map { get; set; }
    }
}
