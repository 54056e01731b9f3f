/*
 * Holds localization keys for a link panel's filter options and link page labels. Each is a static
 * readonly Key whose string equals its field name.
 */
using ResourceLoader.Keys;
using System.Xml.Schema;

namespace FENTATIA.Localization.Keys;

public static class LinkPanel
{
    /// <summary>
    /// The two Show keys and the two Hide keys are independent fields, one per module or function
    /// signal kind.
    /// </summary>
    public static class Filter
    {
        public static readonly Key ShowProviders = "ShowProviders";
        public static readonly Key ShowLocations = "ShowLocations";
        public static readonly Key HideModuleSignals = "HideModuleSignals";
        public static readonly Key HideFunctionSignals = "HideFunctionSignals";
    }

    /// <summary>
    /// LinkPage keeps separate keys for the list of selectable signals and for the one selected
    /// signal.
    /// </summary>
    public static class LinkPage
    {
        public static readonly Key SelectableSignals = "SelectableSignals";
        public static readonly Key SelectedSignal = "SelectedSignal";
    }
}
