/*
 * Holds the tool's own user settings: language, UI options, connection profiles, recent files,
 * filter display, release checks, feature flags and saved backup passwords. FilterMode pairs the
 * filter mode numbers 0 to 4 with localization keys, which EFilterMode names in code. The DataTool
 * constructor and its property initializers give the defaults: English, an empty profile list, an
 * empty recent list, an empty backup password list, 20 recent files, the filter shown on startup
 * and release check mode 1.
 */
using FENTATIA.ObjectModel.Settings.Data.Objects.BackupPassword;
using FENTATIA.ObjectModel.Settings.Data.Objects.Profile;
using FENTATIA.ObjectModel.Settings.Data.Objects.Recent;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace FENTATIA.ObjectModel.Settings.Data
{
    public static class FilterMode
    {
        /// <summary>
        /// Built on the first call and kept for all later calls.
        /// </summary>
        private static IDictionary<int, string> _filterModeList;
        public static IDictionary<int, string> GetFilterModeList()
        {
            // Every call after the first returns this same instance, so a change made to it by one
            // caller is seen by all the others.
            if (_filterModeList == null)
            {
                // The numbers are the stored filter mode values; the texts are localization keys,
                // not display text.
                _filterModeList = new Dictionary<int, string>
                {
                    {0, Localization.Keys.MainPanel.Filter.Mode.Highlight},
                    {1, Localization.Keys.MainPanel.Filter.Mode.Nodes},
                    {2, Localization.Keys.MainPanel.Filter.Mode.ParentBranch},
                    {3, Localization.Keys.MainPanel.Filter.Mode.EntireBranch},
                    {4, Localization.Keys.MainPanel.Filter.Mode.Recursive}
                };
            }
            return _filterModeList;
        }
    }

    /// <summary>
    /// The filter modes of FilterMode's list by the names the sequence step editor gives them
    /// (0 only highlights, 1 to 4 filter the tree).
    /// </summary>
    public enum EFilterMode
    {
        None = 0,
        Both = 1,
        Show = 2,
        ShowSelected = 3,
        ShowCheckedAndParents = 4
    }

    public class DataTool : BaseData
    {
        /// <summary>
        /// Property initializers run before the constructor body, so this true and the release
        /// check mode of 1 hold even though the constructor does not set them.
        /// </summary>
        [JsonProperty("sfos")] public bool ShowFilterOnStartup { get; set; } = true;
        [JsonProperty("lan")] public string Language { get; set; }

        // UI
        [JsonProperty("dia")]
        public bool DisableAnimations { get; set; }

        // Profile
        [JsonProperty("pro")]
        public ProfileObject Profiles { get; set; }

        // Recent
        [JsonProperty("rec")]
        public RecentObject Recents { get; set; }

        [JsonProperty("mre")]
        public int RecentMaxFiles { get; set; }

        // Filter
        [JsonProperty("sfm")]
        public bool ShowFilterMode { get; set; }

        // Version
        [JsonProperty("rcd")]
        public DateTime ReleaseCheckDate { get; set; }

        /// <summary>
        /// ReleaseCheckDate, just above, has no default and stays DateTime.MinValue until it is set
        /// or read.
        /// </summary>
        [JsonProperty("rcm")] public int ReleaseCheckMode { get; set; } = 1;

        [JsonProperty("rci")]
        public bool DisableNotification { get; set; }

        [JsonProperty("maia")]
        public bool EnableMaia { get; set; }

        [JsonProperty("multi")]
        public bool EnableMulti { get; set; }

        // Backup Password
        [JsonProperty("bckpwd")]
        public BackupPasswordObject BackupPasswords { get; set; }

        /// <summary>
        /// Creates the nested objects so their lists are empty, never null, on a new instance.
        /// </summary>
        public DataTool()
        {
            Language = "English";
            Profiles = new ProfileObject();
            Recents = new RecentObject();
            BackupPasswords = new BackupPasswordObject();
            // Caps the recent list at 20 unless stored settings give another number.
            RecentMaxFiles = 20;
        }
    }
}
