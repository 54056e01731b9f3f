/*
 * Settings is the one table both directions share. The serializer reads each listed property of
 * the installation document by reflection and writes its text under the entry's tag.
 * UserSettingsDeserializer walks the same table, filtered by the groups the user picked, to write
 * the values back. Adding a setting means adding one entry with a tag, a group and a document
 * property name, and its group decides which restore choice covers it. Groups only filter
 * restoring; writing always covers every entry, in table order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using FENTATIA.Model.Installation;

namespace FENTATIA.Model.Serializations.UserSettings
{
    /// <summary>
    /// The groups of user settings a settings file holds; the settings window restores the ones
    /// the user picks. The FTP push/pull and defined locations groups have no setting in the
    /// installation document, so they write and restore nothing.
    /// </summary>
    public enum UserSettingsGroups
    {
        /// <summary>
        /// Fifteen settings: the SMTP server, sender name, account, subject and SSL switch, then
        /// the modem type, PPP activation type, APN, connection number and account, and the
        /// periodic and ping reset settings with the ping host.
        /// </summary>
        MailSms,
        /// <summary>
        /// Eleven settings: the current project name, and the customer's name, address, postal
        /// code, city, phone, country, mail, web page, contact person and order information.
        /// </summary>
        UserInformation,
        /// <summary>
        /// Twelve settings. They cover Modbus TCP (enabled, id, port, inverted data), Modbus RTU
        /// (enabled, inverted data, boud_rate, parity, stop bit), the module and function defaults
        /// for Modbus, and the internet date-time update switch.
        /// </summary>
        Communication,
        /// <summary>
        /// Fourteen settings: language and temperature scale, the dimmer_dmd tag held by
        /// DatabaseLoggingInterval, dmd_time, the shutdown restore interval, several switches, the
        /// SH2RE16A4 delay, and four CO2 autocalibration values. The switches cover animations,
        /// versioning, compatibility mode and the master input filter.
        /// </summary>
        AdvancedSettings,
        /// <summary>
        /// Twenty settings, one text tag per module type from tag_dimmer to tag_wireless_base. Each
        /// is held by the document property named Tag followed by the type in capitals.
        /// </summary>
        ModuleTags,
        /// <summary>
        /// Restoring with only this flag set still loads and checks the file, but changes nothing.
        /// </summary>
        DefinedLocations,
        /// <summary>
        /// Like DefinedLocations, this flag is passed through to the deserializer but matches no
        /// table entry.
        /// </summary>
        FtpPushPull,
        /// <summary>
        /// Nineteen settings: bacnet_device_id, held by SBWebIdentifier, the device name and DCC
        /// password, and the start instances for binary, analog, multistate, bit string and
        /// analogue value objects. They also include the analogue value switch and BBMD enable with
        /// three addresses and three masks.
        /// </summary>
        Bacnet,
        /// <summary>
        /// One table entry, tag_carpark. This flag also makes the deserializer restore the colour
        /// categories, which are written outside the table.
        /// </summary>
        CarPark,
        /// <summary>
        /// One setting, the protocol switch held by SentiloEnabledProtocol.
        /// </summary>
        Sentilo,
        /// <summary>
        /// Eleven settings: protocol switch, CUPS number, server URL, SSL certificate, the sx2web
        /// MAC address and serial number, send and bulk timeouts, bulk and library lock intervals,
        /// and the CEST time format switch. A new group also needs its own entry in the
        /// deserializer's dictionary, or chosen[s.Group] throws KeyNotFoundException for its
        /// settings.
        /// </summary>
        Sofia
    }

    /// <summary>
    /// Writes the current project's user settings (the installation document's values, under
    /// the tags the project file uses for them) to an XML file another project can restore.
    /// </summary>
    public class UserSettingsSerializer
    {
        /// <summary>
        /// Each setting: its tag, its group and the installation document's property that holds it.
        /// </summary>
        internal static readonly IList<(UserSettingsTags Tag, UserSettingsGroups Group, string Property)> Settings = new List<(UserSettingsTags, UserSettingsGroups, string)>
        {
            (UserSettingsTags.smtp_server, UserSettingsGroups.MailSms, nameof(InstallationDocument.ServerSMTP)),
            (UserSettingsTags.sender_name, UserSettingsGroups.MailSms, nameof(InstallationDocument.SenderName)),
            (UserSettingsTags.smtp_username, UserSettingsGroups.MailSms, nameof(InstallationDocument.UsernameServerSMTP)),
            (UserSettingsTags.smtp_password, UserSettingsGroups.MailSms, nameof(InstallationDocument.PasswordServerSMTP)),
            (UserSettingsTags.mail_subject, UserSettingsGroups.MailSms, nameof(InstallationDocument.MailSubject)),
            (UserSettingsTags.smtp_enable_ssl, UserSettingsGroups.MailSms, nameof(InstallationDocument.SmtpEnableSSL)),
            (UserSettingsTags.modem_type, UserSettingsGroups.MailSms, nameof(InstallationDocument.ModemType)),
            (UserSettingsTags.ppp_modem_activation_type, UserSettingsGroups.MailSms, nameof(InstallationDocument.ModemActivationType)),
            (UserSettingsTags.ppp_modem_apn, UserSettingsGroups.MailSms, nameof(InstallationDocument.PPPModemAPN)),
            (UserSettingsTags.ppp_modem_connection_number, UserSettingsGroups.MailSms, nameof(InstallationDocument.PPPModemConnectionNumber)),
            (UserSettingsTags.ppp_modem_username, UserSettingsGroups.MailSms, nameof(InstallationDocument.PPPModemUsername)),
            (UserSettingsTags.ppp_modem_password, UserSettingsGroups.MailSms, nameof(InstallationDocument.PPPModemPassword)),
            (UserSettingsTags.modem_periodic_reset, UserSettingsGroups.MailSms, nameof(InstallationDocument.ModemPeriodicReset)),
            (UserSettingsTags.modem_ping_reset, UserSettingsGroups.MailSms, nameof(InstallationDocument.ModemPingReset)),
            (UserSettingsTags.modem_ping_reset_host, UserSettingsGroups.MailSms, nameof(InstallationDocument.ModemPingResetHost)),

            (UserSettingsTags.current_project_name, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CurrentProjectName)),
            (UserSettingsTags.customer_name, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CustomerName)),
            (UserSettingsTags.customer_address, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CustomerAddress)),
            (UserSettingsTags.customer_postal, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CustomerPostal)),
            (UserSettingsTags.customer_city, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CustomerCity)),
            (UserSettingsTags.customer_phone, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CustomerPhone)),
            (UserSettingsTags.customer_country, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CustomerCountry)),
            (UserSettingsTags.customer_mail, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CustomerEmail)),
            (UserSettingsTags.customer_web_page, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CustomerWebPage)),
            (UserSettingsTags.customer_contact_person, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CustomerContactPerson)),
            (UserSettingsTags.customer_order_information, UserSettingsGroups.UserInformation, nameof(InstallationDocument.CustomerOrderInformation)),

            (UserSettingsTags.internet_data_time_update_enable, UserSettingsGroups.Communication, nameof(InstallationDocument.InternetDataTimeUpdateEnable)),
            (UserSettingsTags.is_modbus_tcp_enabled, UserSettingsGroups.Communication, nameof(InstallationDocument.IsModbusTcpIpEnabled)),
            (UserSettingsTags.modbus_tcp_id, UserSettingsGroups.Communication, nameof(InstallationDocument.ModbusId)),
            (UserSettingsTags.modbus_tcp_port, UserSettingsGroups.Communication, nameof(InstallationDocument.PortTCP)),
            (UserSettingsTags.is_data_modbus_inverted_enabled, UserSettingsGroups.Communication, nameof(InstallationDocument.IsDataModbusInvertedEnabled)),
            (UserSettingsTags.is_modbus_rtu_enabled, UserSettingsGroups.Communication, nameof(InstallationDocument.IsModbusRTUEnabled)),
            (UserSettingsTags.is_data_modbusrtu_inverted_enabled, UserSettingsGroups.Communication, nameof(InstallationDocument.IsDataModbusRTUInvertedEnabled)),
            (UserSettingsTags.boud_rate, UserSettingsGroups.Communication, nameof(InstallationDocument.ModbusBaudRate)),
            (UserSettingsTags.modbus_parity, UserSettingsGroups.Communication, nameof(InstallationDocument.ModbusParity)),
            (UserSettingsTags.modbus_stop_bit, UserSettingsGroups.Communication, nameof(InstallationDocument.ModbusStopBit)),
            (UserSettingsTags.is_module_default_enabled_in_modbus, UserSettingsGroups.Communication, nameof(InstallationDocument.IsModuleDefaultEnabledInModbus)),
            (UserSettingsTags.is_function_default_enabled_in_modbus, UserSettingsGroups.Communication, nameof(InstallationDocument.IsFunctionDefaultEnabledInModbus)),

            (UserSettingsTags.selected_language, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.SelectedLanguage)),
            (UserSettingsTags.temperature_scale, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.TemperatureScale)),
            (UserSettingsTags.dimmer_dmd, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.DatabaseLoggingInterval)),
            (UserSettingsTags.dmd_time, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.DmdTime)),
            (UserSettingsTags.shut_down_restore, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.ShutdownRestoreInterval)),
            (UserSettingsTags.disable_live_animations, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.DisableLiveAnimations)),
            (UserSettingsTags.enable_compile_versioning, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.EnableCompileVersioning)),
            (UserSettingsTags.enable_compatibility_mode, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.EnableCompatibilityMode)),
            (UserSettingsTags.enable_master_input_filter, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.IsMasterInputFilterEnabled)),
            (UserSettingsTags.patch_sh2re16a4_num_secs, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.DelayTimeForSH2RE16A4)),
            (UserSettingsTags.co2_autocalibration_enable, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.Co2CalibrationEnable)),
            (UserSettingsTags.co2_autocalibration_ppm_minlevel, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.Co2CalibrationPpmMinLevel)),
            (UserSettingsTags.co2_autocalibration_days_period, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.Co2CalibrationDaysPeriod)),
            (UserSettingsTags.co2_autocalibration_min_samples, UserSettingsGroups.AdvancedSettings, nameof(InstallationDocument.Co2CalibrationMinSamples)),

            (UserSettingsTags.tag_dimmer, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagDIMMER)),
            (UserSettingsTags.tag_humsensor, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagHUMSENSOR)),
            (UserSettingsTags.tag_input_module, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagINPUTMODULE)),
            (UserSettingsTags.tag_io_module, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagIOMODULE)),
            (UserSettingsTags.tag_analogue_input, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagANALOGUEINPUT)),
            (UserSettingsTags.tag_analogue_output, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagANALOGUEOUTPUT)),
            (UserSettingsTags.tag_keypad, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagKEYPAD)),
            (UserSettingsTags.tag_lux_sensor, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagLUXSENSOR)),
            (UserSettingsTags.tag_pir, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagPIR)),
            (UserSettingsTags.tag_relay_module, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagRELAYMODULE)),
            (UserSettingsTags.tag_rollerblind_module, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagROLLERBLINDMODULE)),
            (UserSettingsTags.tag_smoke_sensor, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagSMOKESENSOR)),
            (UserSettingsTags.tag_switch, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagSWITCH)),
            (UserSettingsTags.tag_master_generator, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagMASTERGENERATOR)),
            (UserSettingsTags.tag_temp_display, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagTEMPDISPLAY)),
            (UserSettingsTags.tag_temp_sensor, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagTEMPSENSOR)),
            (UserSettingsTags.tag_triac_module, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagTRIACMODULE)),
            (UserSettingsTags.tag_water_sensor, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagWATERSENSOR)),
            (UserSettingsTags.tag_wind_sensor, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagWINDSENSOR)),
            (UserSettingsTags.tag_wireless_base, UserSettingsGroups.ModuleTags, nameof(InstallationDocument.TagWIRELESSBASE)),

            (UserSettingsTags.bacnet_device_id, UserSettingsGroups.Bacnet, nameof(InstallationDocument.SBWebIdentifier)),
            (UserSettingsTags.bacnet_device_name, UserSettingsGroups.Bacnet, nameof(InstallationDocument.BacnetDeviceName)),
            (UserSettingsTags.bacnet_dcc_password, UserSettingsGroups.Bacnet, nameof(InstallationDocument.DeviceComunicationControlPassword)),
            (UserSettingsTags.binary_input_instance_start, UserSettingsGroups.Bacnet, nameof(InstallationDocument.BinaryInputInstanceStart)),
            (UserSettingsTags.binary_output_instance_start, UserSettingsGroups.Bacnet, nameof(InstallationDocument.BinaryOutputInstanceStart)),
            (UserSettingsTags.analog_input_instance_start, UserSettingsGroups.Bacnet, nameof(InstallationDocument.AnalogInputInstanceStart)),
            (UserSettingsTags.analog_output_instance_start, UserSettingsGroups.Bacnet, nameof(InstallationDocument.AnalogOutputInstanceStart)),
            (UserSettingsTags.multistate_input_start, UserSettingsGroups.Bacnet, nameof(InstallationDocument.MultistateInputInstanceStart)),
            (UserSettingsTags.multistate_output_start, UserSettingsGroups.Bacnet, nameof(InstallationDocument.MultistateOutputInstanceStart)),
            (UserSettingsTags.bit_string_value_start, UserSettingsGroups.Bacnet, nameof(InstallationDocument.BitStringInputStart)),
            (UserSettingsTags.bit_analogue_value_start, UserSettingsGroups.Bacnet, nameof(InstallationDocument.AnalogueValueStart)),
            (UserSettingsTags.use_analogue_value_instead_analogue_input, UserSettingsGroups.Bacnet, nameof(InstallationDocument.UseAnalogueValueInsteadAnalogueInput)),
            (UserSettingsTags.enable_bbmd, UserSettingsGroups.Bacnet, nameof(InstallationDocument.EnableBBMD)),
            (UserSettingsTags.ip_add_bbmd, UserSettingsGroups.Bacnet, nameof(InstallationDocument.IpAddBBMD)),
            (UserSettingsTags.ip_add_bbmd_2, UserSettingsGroups.Bacnet, nameof(InstallationDocument.IpAddBBMD2)),
            (UserSettingsTags.ip_add_bbmd_3, UserSettingsGroups.Bacnet, nameof(InstallationDocument.IpAddBBMD3)),
            (UserSettingsTags.ip_mask_bbmd, UserSettingsGroups.Bacnet, nameof(InstallationDocument.SubnetMaskAddBBMD)),
            (UserSettingsTags.ip_mask_bbmd_2, UserSettingsGroups.Bacnet, nameof(InstallationDocument.SubnetMaskAddBBMD2)),
            (UserSettingsTags.ip_mask_bbmd_3, UserSettingsGroups.Bacnet, nameof(InstallationDocument.SubnetMaskAddBBMD3)),

            (UserSettingsTags.tag_carpark, UserSettingsGroups.CarPark, nameof(InstallationDocument.TagCARPARK)),

            (UserSettingsTags.sentilo_protocol_enabled, UserSettingsGroups.Sentilo, nameof(InstallationDocument.SentiloEnabledProtocol)),

            (UserSettingsTags.enable_sofia_protocol, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaEnabledProtocol)),
            (UserSettingsTags.sofia_cups_number, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaCupsNumber)),
            (UserSettingsTags.sofia_server_url, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaServerUrl)),
            (UserSettingsTags.sofia_ssl_certificate, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaSslCertificate)),
            (UserSettingsTags.sofia_sx2web_mac_address, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaSx2WebMacAddress)),
            (UserSettingsTags.sofia_sx2web_serial_number, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaSx2WebSerialNumber)),
            (UserSettingsTags.sofia_send_timeout, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaSendTimeout)),
            (UserSettingsTags.sofia_bulk_timeout, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaBulkTimeout)),
            (UserSettingsTags.sofia_bulk_interval, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaBulkInterval)),
            (UserSettingsTags.sofia_library_lock_interval, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaLibraryLockInterval)),
            (UserSettingsTags.enable_sofia_cest_time_format, UserSettingsGroups.Sofia, nameof(InstallationDocument.SofiaCestTimeFormat)),
        };

        /// <summary>
        /// Writes every setting of every group, then the car park's ten colour categories
        /// (colorcategoryred1..10, green, blue and their labels), to the file, replacing it.
        /// </summary>
        public void Serialize(InstallationDocument document, string filePath)
        {
            // The root carries the global tag that the deserializer checks. Inside it go the tool
            // version, empty text when ToolVersion is null, and the local write time in the
            // round-trip "o" format, which includes the offset.
            var root = new XElement(UserSettingsTags.global.ToString(),
                new XElement(UserSettingsTags.tool_version.ToString(), document.ToolVersion?.ToString()),
                new XElement(UserSettingsTags.timestamp.ToString(), DateTime.Now.ToString("o", CultureInfo.InvariantCulture)));

            // Every entry is written whatever its group, so the file holds all groups and the
            // restore side picks among them.
            foreach (var setting in Settings)
            {
                // GetProperty finds the property by the name in the table; nameof keeps these
                // names in step with the document class when compiling.
                var value = typeof(InstallationDocument).GetProperty(setting.Property).GetValue(document);
                // The invariant culture gives text that the deserializer's ChangeType reads back
                // the same way: true becomes "True", 1.5 becomes "1.5" rather than "1,5", and a
                // null value becomes an empty string.
                root.Add(new XElement(setting.Tag.ToString(), Convert.ToString(value, CultureInfo.InvariantCulture)));
            }

            // Sorting by key lists category 1 before 2 in the file, whatever order the dictionary
            // enumerates in.
            foreach (var color in document.ColorCategory.OrderBy(c => c.Key))
            {
                // Names count from 1, so key 0 becomes colorcategoryred1, colorcategorygreen1,
                // colorcategoryblue1 and colorlabel1, the same numbering the deserializer
                // rebuilds.
                var n = (color.Key + 1).ToString(CultureInfo.InvariantCulture);
                // The values go in as element content, so numbers become their text and the int?
                // cast parses them back. A null label gives an empty element, which restores as an
                // empty string rather than null.
                root.Add(new XElement("colorcategoryred" + n, color.Value.Red),
                    new XElement("colorcategorygreen" + n, color.Value.Green),
                    new XElement("colorcategoryblue" + n, color.Value.Blue),
                    new XElement("colorlabel" + n, color.Value.CategoryNameLabel));
            }

            // Nothing here catches failures: a bad path or denied access throws to the caller,
            // unlike the restore side, which logs and flags them.
            new XDocument(root).Save(filePath);
        }
    }
}
