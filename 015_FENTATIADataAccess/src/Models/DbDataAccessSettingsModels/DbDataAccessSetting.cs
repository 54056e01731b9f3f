/*
 * Stores named data-access settings, one row per SettingName, with a nullable column for each
 * value type so a row can carry an int, double, string or DateTime.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace FENTATIA.DataAccess.Models.DbDataAccessSettingsModels
{
    public class DbDataAccessSetting
    {
        [Key]
        public string SettingName { get; set; }

        public int? SettingValueAsInt { get; set; }

        public double? SettingValueAsDouble { get; set; }

        public string SettingValueAsString { get; set; }

        public DateTime? SettingValueAsDateTime { get; set; }
    }
}
