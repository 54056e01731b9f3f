/*
 * Persists per-user values through ApplicationSettingsBase. Each property reads and writes the
 * base indexer under its own name through nameof, so the stored key always matches the property
 * name. The DefaultSettingValue strings are converted to the property type when no stored value
 * exists. Assigned values stay in memory until the base class's Save runs. Every caller shares the
 * one synchronized Default instance.
 */
using System.Configuration;

namespace SxTOOL.Properties
{
    /// <summary>
    /// The SxTOOL user settings: the recent files, the controller address, the download flags and the main
    /// window's placement, read when the main view model starts and written back when the main window closes.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized wraps the instance so that indexer reads and writes from several threads
        /// are serialized, and everyone who uses Default shares this one object.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// RecentFile1 to RecentFile10 are ten fixed slots, not a list. Each slot reads as the
        /// empty string until it is assigned.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentFile1 { get => (string)this[nameof(RecentFile1)]; set => this[nameof(RecentFile1)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentFile2 { get => (string)this[nameof(RecentFile2)]; set => this[nameof(RecentFile2)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentFile3 { get => (string)this[nameof(RecentFile3)]; set => this[nameof(RecentFile3)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentFile4 { get => (string)this[nameof(RecentFile4)]; set => this[nameof(RecentFile4)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentFile5 { get => (string)this[nameof(RecentFile5)]; set => this[nameof(RecentFile5)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentFile6 { get => (string)this[nameof(RecentFile6)]; set => this[nameof(RecentFile6)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentFile7 { get => (string)this[nameof(RecentFile7)]; set => this[nameof(RecentFile7)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentFile8 { get => (string)this[nameof(RecentFile8)]; set => this[nameof(RecentFile8)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentFile9 { get => (string)this[nameof(RecentFile9)]; set => this[nameof(RecentFile9)] = value; }

        [UserScopedSetting, DefaultSettingValue("")]
        public string RecentFile10 { get => (string)this[nameof(RecentFile10)]; set => this[nameof(RecentFile10)] = value; }

        /// <summary>
        /// The address is kept as a plain string, and nothing here checks its format; an unset
        /// value reads as the empty string.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("")]
        public string UwpIp { get => (string)this[nameof(UwpIp)]; set => this[nameof(UwpIp)] = value; }

        /// <summary>
        /// The string "True" is converted to a bool. The getter casts to bool, so the stored value
        /// must be of that type.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("True")]
        public bool WiredDownload { get => (bool)this[nameof(WiredDownload)]; set => this[nameof(WiredDownload)] = value; }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool WirelessDownload { get => (bool)this[nameof(WirelessDownload)]; set => this[nameof(WirelessDownload)] = value; }

        /// <summary>
        /// Unlike the two download flags above it, this one starts false.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("False")]
        public bool ForceProgrammingDownload { get => (bool)this[nameof(ForceProgrammingDownload)]; set => this[nameof(ForceProgrammingDownload)] = value; }

        /// <summary>
        /// The window state is stored as text, default "Maximized", so whoever reads it must parse
        /// it into a state.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("Maximized")]
        public string wWindowState { get => (string)this[nameof(wWindowState)]; set => this[nameof(wWindowState)] = value; }

        /// <summary>
        /// The doubles are parsed from their default strings, so an unset window is 1024 wide by
        /// 768 high at position 0,0.
        /// </summary>
        [UserScopedSetting, DefaultSettingValue("768")]
        public double wHeight { get => (double)this[nameof(wHeight)]; set => this[nameof(wHeight)] = value; }

        [UserScopedSetting, DefaultSettingValue("1024")]
        public double wWidth { get => (double)this[nameof(wWidth)]; set => this[nameof(wWidth)] = value; }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double wLocationX { get => (double)this[nameof(wLocationX)]; set => this[nameof(wLocationX)] = value; }

        [UserScopedSetting, DefaultSettingValue("0")]
        public double wLocationY { get => (double)this[nameof(wLocationY)]; set => this[nameof(wLocationY)] = value; }
    }
}
