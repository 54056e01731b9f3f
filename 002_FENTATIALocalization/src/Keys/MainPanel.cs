/*
 * Declares the localization keys used by the main panel as read-only static fields, grouped into
 * nested static classes for tooltips, the context menu, filters, icon tooltips, the live signal
 * view and the counter reset dialog. Each field is a Key built from a string literal through an
 * implicit conversion from string. Callers reach a key by its nested path, for example
 * MainPanel.Filter.Mode.Recursive, so moving a field into another nested class changes every
 * reference to it.
 */
using ResourceLoader.Keys;

namespace FENTATIA.Localization.Keys;

#pragma warning disable CS1591

/// <summary>
/// Localization keys for Main Panel.
/// </summary>
public static class MainPanel
{
    /// <summary>
    /// Tooltip strings.
    /// </summary>
    public static class Tooltip
    {
        /// <summary>
        /// Show/Hide.
        /// </summary>
        public static readonly Key ShowHideProject = "ShowHideProject";
    }

    /// <summary>
    /// Context menu strings.
    /// </summary>
    public static class Context
    {
        /// <summary>
        /// The literal of each field equals its field name. Renaming only the field keeps the text
        /// the Key is built from, while editing the literal changes that text for every caller.
        /// </summary>
        public static readonly Key Show = "Show";
        /// <summary>
        /// These are static readonly fields rather than constants, so they are set when the class
        /// is first used and cannot serve as switch case labels or attribute arguments.
        /// </summary>
        public static readonly Key Clear = "Clear";
        public static readonly Key ShowOnly = "ShowOnly";
    }

    /// <summary>
    /// Filter.
    /// </summary>
    public static class Filter
    {
        /// <summary>
        /// Filter.Title and the Title fields of Project, Modules, Functions, Highlighted and Mode
        /// all hold the same text "Title". The string alone does not tell these keys apart, so
        /// which one is meant depends on the class it is reached through.
        /// </summary>
        public static readonly Key Title = "Title";

        public static class Project
        {
            public static readonly Key Title = "Title";
            public static readonly Key ShowModules = "ShowModules";
            public static readonly Key ShowFunctions = "ShowFunctions";
            public static readonly Key ShowDelete = "ShowDelete";
            public static readonly Key ShowPath = "ShowPath";
        }

        public static class Modules
        {
            public static readonly Key Title = "Title";
            public static readonly Key OnlyUsed = "OnlyUsed";
        }

        public static class Functions
        {
            public static readonly Key Title = "Title";
        }


        /// <summary>
        /// Highlighted groups add and remove entries, with one AddAll key per kind plus
        /// AddSelected, RemoveAll and RemoveSelected.
        /// </summary>
        public static class Highlighted
        {
            public static readonly Key Title = "Title";
            public static readonly Key AddAllBacnet = "AddAllBacnet";
            public static readonly Key AddAllEvent = "AddAllEvent";
            /// <summary>
            /// AddAllHystory keeps this spelling in both the field name and the literal, and
            /// references must use it exactly.
            /// </summary>
            public static readonly Key AddAllHystory = "AddAllHystory";
            public static readonly Key AddAllLinked = "AddAllLinked";
            public static readonly Key AddAllModbus = "AddAllModbus";
            public static readonly Key AddSelected = "AddSelected";
            public static readonly Key RemoveAll = "RemoveAll";
            public static readonly Key RemoveSelected = "RemoveSelected";
        }

        public static class Signal
        {
            public static readonly Key Used = "Used";
            public static readonly Key All = "All";
            public static readonly Key BitValues = "BitValues";
            public static readonly Key Bit = "Bit";
            public static readonly Key Description = "Description";
            public static readonly Key Value = "Value";
            public static readonly Key LastChangedValues = "LastChangedValues";
        }

        /// <summary>
        /// Highlight, Nodes, ParentBranch, EntireBranch and Recursive are independent fields.
        /// Nothing here makes them exclusive or ordered, so how they combine is left to the code
        /// that reads them.
        /// </summary>
        public static class Mode
        {
            public static readonly Key Title = "Title";
            public static readonly Key Highlight = "Highlight";
            public static readonly Key Nodes = "Nodes";
            public static readonly Key ParentBranch = "ParentBranch";
            public static readonly Key EntireBranch = "EntireBranch";
            public static readonly Key Recursive = "Recursive";
        }
    }

    /// <summary>
    /// Tooltips
    /// </summary>
    public static class ToolTip
    {
        /// <summary>
        /// ToolTip is a separate class from Tooltip above because C# names are case-sensitive. A
        /// reference must use the exact casing to reach this group of icon keys.
        /// </summary>
        public static readonly Key IconPresenceOff = "IconPresenceOff";
        public static readonly Key IconPresenceOn = "IconPresenceOn";
        /// <summary>
        /// Status icons come in On/Off or Ok/Ko pairs, such as presence, config, battery low and
        /// sync. Fault icons such as short circuit or hardware error have a single key each.
        /// </summary>
        public static readonly Key IconConfigKo = "IconConfigKo";
        public static readonly Key IconConfigOk = "IconConfigOk";
        public static readonly Key IconBatteryLowOk = "IconBatteryLowOk";
        public static readonly Key IconBatteryLowKo = "IconBatteryLowKo";
        public static readonly Key IconOverloadWarning = "IconOverloadWarning";
        public static readonly Key IconOverloadProtection = "IconOverloadProtection";
        public static readonly Key IconShortCircuit = "IconShortCircuit";
        public static readonly Key IconPeakOverSupply = "IconPeakOverSupply";
        public static readonly Key IconWrongConnection = "IconWrongConnection";
        public static readonly Key IconLoadDisconnected = "IconLoadDisconnected";
        public static readonly Key IconOverload = "IconOverload";
        public static readonly Key IconHwError = "IconHwError";
        public static readonly Key IconSensorDirty = "IconSensorDirty";
        public static readonly Key IconBatteryMissing = "IconBatteryMissing";
        /// <summary>
        /// IconSynckedKo and IconSynckedOk keep this spelling in both the field name and the
        /// literal.
        /// </summary>
        public static readonly Key IconSynckedKo = "IconSynckedKo";
        public static readonly Key IconSynckedOk = "IconSynckedOk";
    }

    /// <summary>
    /// Signal Live panel strings.
    /// </summary>
    public static class SignalLive
    {
        /// <summary>
        /// SignalLive.Value holds the same text "Value" as Filter.Signal.Value, so again only the
        /// enclosing class tells the two keys apart.
        /// </summary>
        public static readonly Key Value = "Value";
        public static readonly Key State = "State";
        public static readonly Key LastChange = "LastChange";
        public static readonly Key CommandPanel = "CommandPanel";
        public static readonly Key GetDetails = "GetDetails";
        public static readonly Key CounterReset = "CounterReset";
    }

    /// <summary>
    /// Counter Reset dialog strings.
    /// </summary>
    public static class CounterResetDialog
    {
        /// <summary>
        /// Each dialog outcome has its own key, with Ok plus one key per failure case, so a new
        /// outcome needs a new field here before callers can name it.
        /// </summary>
        public static readonly Key Ok = "Ok";
        public static readonly Key InvalidId = "InvalidId";
        public static readonly Key Error = "Error";
        public static readonly Key NotACounter = "NotACounter";
        public static readonly Key FeatureFlagNotEnabled = "FeatureFlagNotEnabled";
    }
}
#pragma warning restore CS1591
