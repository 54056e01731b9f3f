/*
 * Reads a settings XML file and checks that its root carries the global tag. For each entry of
 * UserSettingsSerializer.Settings whose group the caller picked, it copies the matching element's
 * text into the installation document's property by reflection, converting with the invariant
 * culture. If the car park group is picked, it also restores each colour category's red, green,
 * blue and label. Faults of the listed kinds are logged and turned into ErrorOnUploadFile instead
 * of reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using FENTATIA.Model.Installation;
using NLog;

namespace FENTATIA.Model.Serializations.UserSettings
{
    /// <summary>
    /// Restores, from a settings file written by <see cref="UserSettingsSerializer"/>, the groups
    /// of user settings the user picked into the current installation's document. A setting the
    /// file does not hold keeps its value.
    /// </summary>
    public class UserSettingsDeserializer
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Set when the file could not be read or a value did not fit its setting; the settings
        /// read before the fault stay restored.
        /// </summary>
        public bool ErrorOnUploadFile { get; private set; }

        public void RestoreUserSettings(string filePath, bool mailSms, bool userInformation, bool communication, bool advancedSettings,
            bool moduleTags, bool definedLocations, bool ftpPushPull, bool bacnet, bool carPark, bool sentilo, bool sofia)
        {
            // Every group has an entry here, so the lookup in the filter below never misses for
            // the groups that exist now.
            var chosen = new Dictionary<UserSettingsGroups, bool>
            {
                [UserSettingsGroups.MailSms] = mailSms,
                [UserSettingsGroups.UserInformation] = userInformation,
                [UserSettingsGroups.Communication] = communication,
                [UserSettingsGroups.AdvancedSettings] = advancedSettings,
                [UserSettingsGroups.ModuleTags] = moduleTags,
                [UserSettingsGroups.DefinedLocations] = definedLocations,
                [UserSettingsGroups.FtpPushPull] = ftpPushPull,
                [UserSettingsGroups.Bacnet] = bacnet,
                [UserSettingsGroups.CarPark] = carPark,
                [UserSettingsGroups.Sentilo] = sentilo,
                [UserSettingsGroups.Sofia] = sofia
            };
            // The flag is cleared first, so a failure from an earlier call does not carry over.
            ErrorOnUploadFile = false;
            // Values are written straight into the shared installation's document. A fault halfway
            // through leaves the earlier settings already changed.
            var document = FENTATIA.Model.Installation.Installation.GetInstance().Document;
            try
            {
                var root = XDocument.Load(filePath).Root;
                // A file whose root is not the global tag is rejected before any setting is
                // touched.
                if (root == null || root.Name != UserSettingsTags.global.ToString())
                {
                    ErrorOnUploadFile = true;
                    return;
                }

                foreach (var setting in UserSettingsSerializer.Settings.Where(s => chosen[s.Group]))
                {
                    var element = root.Element(setting.Tag.ToString());
                    // A setting absent from the file keeps its current value.
                    if (element == null)
                    {
                        continue;
                    }
                    var property = typeof(InstallationDocument).GetProperty(setting.Property);
                    // ChangeType turns the element text into the property's type, for example
                    // "True" into true for a bool and "502" into 502 for an int. Text that cannot
                    // be converted throws FormatException, which sets the error flag.
                    property.SetValue(document, Convert.ChangeType(element.Value, property.PropertyType, CultureInfo.InvariantCulture));
                }

                if (carPark)
                {
                    foreach (var color in document.ColorCategory)
                    {
                        // Element names count from 1, one above the dictionary key, so key 0 reads
                        // colorcategoryred1.
                        var n = (color.Key + 1).ToString(CultureInfo.InvariantCulture);
                        // The int? cast yields null for a missing element, so ?? keeps the current
                        // value. Non-numeric text throws FormatException.
                        color.Value.Red = (int?)root.Element("colorcategoryred" + n) ?? color.Value.Red;
                        color.Value.Green = (int?)root.Element("colorcategorygreen" + n) ?? color.Value.Green;
                        color.Value.Blue = (int?)root.Element("colorcategoryblue" + n) ?? color.Value.Blue;
                        color.Value.CategoryNameLabel = (string)root.Element("colorlabel" + n) ?? color.Value.CategoryNameLabel;
                    }
                }
            }
            catch (Exception exc) when (exc is System.IO.IOException || exc is System.Xml.XmlException || exc is FormatException
                                        || exc is InvalidCastException || exc is UnauthorizedAccessException)
            {
                // Only the exception types filtered above are caught; any other exception
                // propagates to the caller.
                _logger.Error(exc);
                ErrorOnUploadFile = true;
            }
        }
    }
}
