/*
 * Trend line colours, each with a #RRGGBB hex string in its Description, from Blue at 0 to Black
 * at 18. Members take their number from their position and have no aliases. Inserting a colour
 * anywhere but the end shifts every later value.
 */
using System.ComponentModel;

namespace FENTATIA.ObjectModel.ModbusDriverEditor.Common;

public enum TrendColors
{
    [Description("#0000FF")] Blue,
    [Description("#FF0000")] Red,
    [Description("#008000")] Green,
    [Description("#FFA500")] Orange,
    [Description("#008080")] Teal,
    [Description("#A52A2A")] Brown,
    [Description("#2E8B57")] SeaGreen,
    [Description("#FF8C00")] DarkOrange,
    [Description("#000080")] Navy,
    [Description("#FF00FF")] Fuchsia,
    [Description("#DC143C")] Crimson,
    [Description("#4169E1")] RoyalBlue,
    [Description("#9ACD32")] YellowGreen,
    [Description("#800080")] Purple,
    [Description("#800000")] Maroon,
    [Description("#00FFFF")] Aqua,
    [Description("#C0C0C0")] Silver,
    [Description("#808080")] Gray,
    // Names the driver editor's panels (012 Controls/ModbusDriverEditor) give them.
    [Description("#000000")] Black
}
