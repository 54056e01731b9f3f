/*
 * Groups localization keys for shared screen parts into nested static classes: tree views, panels,
 * grid headers, toolbars, resolution, signal modes and copy-and-paste. Callers reach a key through
 * its full path, such as Generic.Tree.CollapseAll. Each field is a static readonly Key, set once
 * when its class is first initialized, from a string literal through Key's conversion from string.
 * Each literal repeats only the field name and never the nesting path. Fields with the same name
 * in different classes therefore carry the same text.
 */
using System.Net.NetworkInformation;
using System.Xml.Schema;
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

public static class Generic
{
    /// <summary>
    /// Tree keys cover the expand, collapse and selection commands, the search and filter panel
    /// toggles, and the used or not-used filter texts. Nothing here ties a key to a control, so the
    /// wiring lives with the code that reads these fields.
    /// </summary>
    public static class Tree
    {
        public static readonly Key CollapseAll = "CollapseAll";
        public static readonly Key ExpandAll = "ExpandAll";
        public static readonly Key SelectAll = "SelectAll";
        public static readonly Key DeselectAll = "DeselectAll";
        public static readonly Key ExpandPartial = "ExpandPartial";
        public static readonly Key ExpandGroup = "ExpandGroup";
        public static readonly Key ShowSearchPanel = "ShowSearchPanel";
        public static readonly Key ShowFilterPanel = "ShowFilterPanel";
        public static readonly Key ShowNotUsedOnly = "ShowNotUsedOnly";
        public static readonly Key ShowNotUsedAlso = "ShowNotUsedAlso";
        public static readonly Key FilterShowAll = "FilterShowAll";
        public static readonly Key FilterShowNotUsed = "FilterShowNotUsed";
        public static readonly Key FilterShowUsed = "FilterShowUsed";
        public static readonly Key FilterShowTooltip = "FilterShowTooltip";
        /// <summary>
        /// FilterFuncShowAll and FilterFuncShowNotUsed are separate keys from FilterShowAll and
        /// FilterShowNotUsed. Changing one string leaves the other pair's lookups as they were.
        /// </summary>
        public static readonly Key FilterFuncShowAll = "FilterFuncShowAll";
        public static readonly Key FilterFuncShowNotUsed = "FilterFuncShowNotUsed";
        /// <summary>
        /// IsUsed, IsUsedGw and IsUsedInThisFunction are three distinct keys. Editing one string
        /// affects only lookups made through that one field.
        /// </summary>
        public static readonly Key IsUsed = "IsUsed";
        public static readonly Key IsUsedGw = "IsUsedGw";
        public static readonly Key IsUsedInThisFunction = "IsUsedInThisFunction";
        public static readonly Key DeleteSelected = "DeleteSelected";
    }

    /// <summary>
    /// Panel keeps Close at its own level and nests Link beneath it, so the two are reached as
    /// Panel.Close and Panel.Link.Mark.
    /// </summary>
    public static class Panel
    {
        public static readonly Key Close = "Close";

        public static class Link
        {
            public static readonly Key Mark = "Mark";
            public static readonly Key Unmark = "Unmark";
            public static readonly Key SelectedDefault = "SelectedDefault";
            public static readonly Key SelectedUndo = "SelectedUndo";
            public static readonly Key SelectedDelete = "SelectedDelete";
            public static readonly Key SelectedPaste = "SelectedPaste";
            public static readonly Key RowDelete = "RowDelete";

            /// <summary>
            /// PasteMode sits one level below Link. Its All, Local and Global strings carry no
            /// prefix, so "All" here is the same text as any other key named All.
            /// </summary>
            public static class PasteMode
            {
                public static readonly Key All = "All";
                public static readonly Key Local = "Local";
                public static readonly Key Global = "Global";
            }
        }
    }

    /// <summary>
    /// Resolution holds one Title plus Dp0 to Dp3. Nothing derives these names from a count, so
    /// another level needs another hand-written field.
    /// </summary>
    public static class Resolution
    {
        public static readonly Key Title = "Title";
        public static readonly Key Dp0 = "Dp0";
        public static readonly Key Dp1 = "Dp1";
        public static readonly Key Dp2 = "Dp2";
        public static readonly Key Dp3 = "Dp3";
    }

    /// <summary>
    /// Avg, Max and Min hold only those short names as their text.
    /// </summary>
    public static class SignalMode
    {
        public static readonly Key Avg = "Avg";
        public static readonly Key Max = "Max";
        public static readonly Key Min = "Min";
    }

    /// <summary>
    /// Generic.Live and Dct.Live are separate nested types with the same name. A reference must
    /// name the outer class to pick one of them.
    /// </summary>
    public static class Live
    {
        public static readonly Key DigitalOn = "DigitalOn";
        public static readonly Key DigitalOff = "DigitalOff";
    }

    public static class GridHeaders
    {
        public static readonly Key State = "State";
        public static readonly Key Label = "Label";
        public static readonly Key Default = "Default";
        public static readonly Key Description = "Description";
        public static readonly Key LastUpdatedValue = "LastUpdatedValue";
        public static readonly Key TimeStamp = "TimeStamp";
        public static readonly Key ShellLog = "ShellLog";
        public static readonly Key SignalLinks = "SignalLinks";
    }

    public static class Toolbar
    {
        public static readonly Key CopyToClipboard = "CopyToClipboard";
        public static readonly Key DeleteLogs = "DeleteLogs";
    }

    public static class CopyAndPaste
    {
        /// <summary>
        /// This Title has the same string as Resolution.Title and Group.Properties.Title. Only the
        /// declaring class tells the three fields apart.
        /// </summary>
        public static readonly Key Title = "Title";
        /// <summary>
        /// The four Paste entries that follow Title name what is being pasted: a tree location, a
        /// module, a function and a link.
        /// </summary>
        public static readonly Key PasteTreeLocation = "PasteTreeLocation";
        public static readonly Key PasteModule = "PasteModule";
        public static readonly Key PasteFunction = "PasteFunction";
        public static readonly Key PasteLink = "PasteLink";
        public static readonly Key StartCopy = "StartCopy";
        public static readonly Key TooltipCopy = "TooltipCopy";
        public static readonly Key Summary = "Summary";
        public static readonly Key Paste = "Paste";
        public static readonly Key Cancel = "Cancel";
        /// <summary>
        /// PasteCompleted, PasteSkippedLinks, PasteErrors, PasteInsideItself and PasteNothing are
        /// five separate result keys.
        /// </summary>
        public static readonly Key PasteCompleted = "PasteCompleted";
        public static readonly Key PasteSkippedLinks = "PasteSkippedLinks";
        public static readonly Key PasteErrors = "PasteErrors";
        public static readonly Key PasteInsideItself = "PasteInsideItself";
        public static readonly Key PasteNothing = "PasteNothing";
        /// <summary>
        /// The Opt keys close the class. They pair one copy option with two paste options, the same
        /// element and a child element.
        /// </summary>
        public static readonly Key OptCopyElement = "OptCopyElement";
        public static readonly Key OptPasteElementSame = "OptPasteElementSame";
        public static readonly Key OptPasteElementChild = "OptPasteElementChild";
    }
}
