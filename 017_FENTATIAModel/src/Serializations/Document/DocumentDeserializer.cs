/*
 * Rebuilds an installation document from the XML text of an info file. Each public entry point
 * first searches the whole text with XPath for a use_base64_encoding flag, then streams the same
 * text with an XmlReader and hands every element to RestoreProperty. RestoreProperty maps the
 * element name to a DocumentTags value and copies the element's content into the matching field.
 * RestoreDocument and ReadDocument fill a new InstallationDocument and return it, while
 * SetDocument clears and refills the document of the installation held by the base class. A few
 * tags write outside the document: compile state goes to the installation singleton and Global,
 * order numbers to the project singleton, and custom locations to the current sub-project
 * settings, numbered by a counter kept on this instance.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using NLog;
using FENTATIA.Model.Extensions;
using FENTATIA.Model.Installation;
using Installation = FENTATIA.Model.Installation.Installation;
using FENTATIA.Model.Common;
using FENTATIA.ObjectModel.ConfigurationSettings;
using FENTATIA.Model.Configurations;

namespace FENTATIA.Model.Serializations.Document
{
    /// <summary>
    /// Document deserializer.
    /// </summary>
    public class DocumentDeserializer : Deserializer<DocumentTags>
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Key index assigned to the next restored custom location.
        /// </summary>
        private int indexCustomLocation = 1;

        /// <summary>
        /// Reference to current SubProjectSettings
        /// </summary>
        private static SubProjectSettingsModel CurrSubProjSettings
        {
            get
            {
                // Reads the configuration singleton on every access, so custom locations are added
                // to whichever sub-project is current at the moment each tag is read, not when
                // this deserializer was created.
                return ConfigurationModel.Instance.CurrentSubProjectSettings;
            }
        }
        /// <summary>
        /// Restore project installation document.
        /// </summary>
        /// <param name="text">
        /// The document text.
        /// </param>
        /// <returns>
        /// The project installation document, <see cref="InstallationDocument"/>.
        /// </returns>
        public InstallationDocument RestoreDocument(string text, bool isRestoredFromController)
        {
            /* instantiate a Configuration Document object */
            InstallationDocument loadDoc = new InstallationDocument();

            // Passed to every FromBase64String call that depends on the document-wide flag; it
            // stays false when the text has no use_base64_encoding element.
            bool isBase64 = false;

            /* apply the XPath search in order to display only necessary items */

            XPathDocument backupDoc = new XPathDocument(new StringReader(text));
            // The flag is looked up in a separate XPath pass before streaming, because it must be
            // known before the first value that depends on it is read, wherever the flag element
            // sits in the text.
            XPathNavigator nav = backupDoc.CreateNavigator().SelectSingleNode("//" + DocumentTags.global);
            // The leading '//' makes this an absolute search from the document root, so the
            // element is found anywhere in the text and not only beneath the global node just
            // selected; the first match is used.
            nav = nav.SelectSingleNode("//" + DocumentTags.use_base64_encoding);
            // nav is null when no such element exists, and decoding then stays off.
            if (nav != null)
            {
                // ValueAsBoolean follows XML Schema boolean rules, so "true" or "1" turn decoding
                // on and "false" or "0" turn it off; any other text throws.
                isBase64 = nav.ValueAsBoolean;
            }

            /* instantiate a textual XML reader */
            XmlReader reader = XmlReader.Create(new StringReader(text));
            // Every element start is passed on, known tag or not; RestoreProperty advances the
            // reader past the element start itself, so this loop resumes from wherever that call
            // leaves the reader.
            while (reader.Read())
            {
                // read until the end of file
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // if the reader node is an item (node is one of the previously defined configuration items)
                    //get the info.xml and atualize the Installation document
                    RestoreProperty(loadDoc, reader, isBase64, isRestoredFromController);
                }
            }

            // The new document is returned even if no recognised tag was found, holding whatever
            // values InstallationDocument starts with.
            return loadDoc;
        }

        /// <summary>
        /// Same two passes as RestoreDocument, but for text held in a StringBuilder and with the
        /// start and end of reading logged; the builder is turned into a string once for each pass.
        /// </summary>
        public InstallationDocument ReadDocument(StringBuilder theDoc, bool isRestoredFromController)
        {
            /* instantiate a Configuration Document object */
            InstallationDocument loadDoc = new InstallationDocument();

            bool isBase64 = false;

            /* apply the XPath search in order to display only necessary items */

            XPathDocument backupDoc = new XPathDocument(new StringReader(theDoc.ToString()));
            // Same document-wide flag lookup as in RestoreDocument; the absolute path does not
            // depend on where the global node is.
            XPathNavigator nav = backupDoc.CreateNavigator().SelectSingleNode("//" + DocumentTags.global);
            nav = nav.SelectSingleNode("//" + DocumentTags.use_base64_encoding);
            if (nav != null)
            {
                isBase64 = nav.ValueAsBoolean;
            }

            /* instantiate a textual XML reader */
            XmlReader reader = XmlReader.Create(new StringReader(theDoc.ToString()));
            // Paired with the stop entry below; an exception from a malformed value ends reading
            // without the stop entry being written.
            logger.Info("Start reading info.xml");
            while (reader.Read())
            {
                // read until the end of file
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // if the reader node is an item (node is one of the previously defined configuration items)
                    //get the info.xml and atualize the Installation document
                    RestoreProperty(loadDoc, reader, isBase64, isRestoredFromController);
                }
            }
            logger.Info("Stop reading info.xml");

            // Nothing is cleared here, unlike SetDocument, because the document was created fresh
            // at the start of this method.
            return loadDoc;
        }

        /// <summary>
        /// Reset param passed to the careful values
        /// </summary>
        /// <param name="doc">Configuration to clear</param>
        private static void ClearValues(InstallationDocument doc)
        {
            // Empties the device tag texts, SMTP and modem credentials, customer details, BBMD
            // addresses and masks, the communication control password and the BACnet name before a
            // reload, so any of these that the new text omits end up empty instead of keeping
            // values from a document loaded earlier. Other fields, such as Modbus, colour, count
            // and protocol settings, keep their previous values when their tags are absent.
            doc.TagANALOGUEINPUT = doc.TagANALOGUEOUTPUT = doc.TagDIMMER = doc.TagHUMSENSOR = doc.TagINPUTMODULE = doc.TagIOMODULE = doc.TagKEYPAD =
            doc.TagLUXSENSOR = doc.TagMASTERGENERATOR = doc.TagPIR = doc.TagRELAYMODULE = doc.TagROLLERBLINDMODULE = doc.TagSMOKESENSOR =
            doc.TagSWITCH = doc.TagTEMPDISPLAY = doc.TagTEMPSENSOR = doc.TagTRIACMODULE = doc.TagWATERSENSOR = doc.TagWINDSENSOR = doc.TagCARPARK = doc.TagWIRELESSBASE =
            doc.PasswordServerSMTP =  doc.PPPModemAPN = doc.PPPModemConnectionNumber = doc.PPPModemPassword = doc.PPPModemUsername = doc.SenderName =
            doc.ServerSMTP = doc.UsernameServerSMTP = doc.CustomerAddress = doc.CustomerCity = doc.CustomerContactPerson = doc.CustomerCountry =
            doc.CustomerEmail = doc.CustomerName = doc.CustomerOrderInformation = doc.CustomerPhone = doc.CustomerPostal = doc.CustomerWebPage = doc.IpAddBBMD = doc.IpAddBBMD2 = doc.IpAddBBMD3 =
            doc.SubnetMaskAddBBMD = doc.SubnetMaskAddBBMD2 = doc.SubnetMaskAddBBMD3 =
            doc.DeviceComunicationControlPassword = doc.BacnetDeviceName = string.Empty;
            // EnableBBMD is the only non-string field reset here.
            doc.EnableBBMD = false; 
        }

        /// <summary>
        /// method to be called in order to change/set the document
        /// </summary>
        /// <param name="theDoc">The document.</param>
        public override void SetDocument(StringBuilder theDoc)
        {

            // Refills the installation's existing document in place; the flag lookup and element
            // loop work as in RestoreDocument.
            bool isBase64 = false;

            /* apply the XPath search in order to display only necessary items */

            XPathDocument backupDoc = new XPathDocument(new StringReader(theDoc.ToString()));
            XPathNavigator nav = backupDoc.CreateNavigator().SelectSingleNode("//" + DocumentTags.global);
            nav = nav.SelectSingleNode("//" + DocumentTags.use_base64_encoding);
            if (nav != null )
            {
                isBase64 = nav.ValueAsBoolean;
            }

            // A second reader over the same text; the XPathDocument above is used only to find the
            // flag.
            XmlReader reader = XmlReader.Create(new StringReader(theDoc.ToString()));
            // Clearing comes after the flag lookup and before any element is read, so every
            // restored value lands on emptied fields and the installation keeps the same document
            // object.
            ClearValues(this.Installation.Document);
            logger.Info("Start reading info.xml");
            // The controller flag passed to RestoreProperty is always false on this path.
            while (reader.Read())
            {
                // read until the end of file
                if (reader.NodeType == XmlNodeType.Element)
                {
                    // if the reader node is an item (node is one of the previously defined configuration items)
                    //get the info.xml and atualize the Installation document
                    RestoreProperty(this.Installation.Document, reader, isBase64, false);
                }
            }
            // Written only if the loop completes; a parse failure in any tag ends the call with an
            // exception before this entry.
            logger.Info("Stop reading info.xml");
        }

        
        
        #region Private Methods
        /// <summary>
        /// Restore property to document by xml tag.
        /// </summary>
        /// <param name="doc">
        /// The doc.
        /// </param>
        /// <param name="xml">
        /// The xml.
        /// </param>
        private void RestoreProperty(InstallationDocument doc, XmlReader xml, bool base64Enabled, bool isReadedFromController)
        {
            // GetTag comes from the base Deserializer and turns the element name into the
            // DocumentTags value that picks a case below.
            DocumentTags tag = GetTag(xml.Name);

            // Moves from the element start onto its content so the ReadContentAs and ReadString
            // calls below read the element's text; this happens for every element, so for a tag
            // with no matching case the reader is still advanced by one node.
            xml.Read();

            DateTimeFormatInfo usDtfi = new DateTimeFormatInfo();
            usDtfi.FullDateTimePattern = "dd MMM yyyy, HH:mm:ss GMTz";

            // A tag with no case here leaves doc unchanged. A value that fails to parse, such as
            // non-numeric text for an integer tag, throws out of this method and stops the whole
            // read, because only the filename case catches errors.
            switch (tag)
            {
                case DocumentTags.guid:
                    // Guid.Parse throws a FormatException when the text is not a valid GUID.
                    doc.Guid = Guid.Parse(xml.ReadContentAsString());
                    break;
                case DocumentTags.description:
                    // Description and filename are always passed through FromBase64String with
                    // true, whatever the document-wide flag says.
                    doc.Description = xml.ReadContentAsString().FromBase64String(true);
                    break;
                case DocumentTags.filename:
                    // Any failure while decoding the name or building the FileInfo is swallowed,
                    // leaving the previous FileInfo in place and letting the read go on.
                    try
                    {
                        string fullFileName = xml.ReadContentAsString().FromBase64String(true);
                        doc.FileInfo = new FileInfo(fullFileName);
                    }
                    catch { }
                    break;
                case DocumentTags.tool_version:
                    // UpdateFrom is called on the version object already held by doc; the property
                    // itself is not reassigned.
                    doc.ToolVersion.UpdateFrom(xml.ReadContentAsString());
                    break;
                case DocumentTags.compile_tool_version:
                    doc.CompileToolVersion.UpdateFrom(xml.ReadContentAsString());
                    break;
                case DocumentTags.current_project_name:
                    // Project name decoding follows the document-wide flag, unlike description and
                    // filename above.
                    doc.CurrentProjectName = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.smtp_server:
                    // The SMTP and customer name fields use ReadString while most others use
                    // ReadContentAsString; either way the text is passed through FromBase64String
                    // with the document-wide flag.
                    doc.ServerSMTP = xml.ReadString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.sender_name:
                    doc.SenderName = xml.ReadString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.smtp_username:
                    doc.UsernameServerSMTP = xml.ReadString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.smtp_password:
                    doc.PasswordServerSMTP = xml.ReadString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.mail_subject:
                    doc.MailSubject = xml.ReadString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.smtp_enable_ssl:
                    // Boolean tags follow XML Schema rules: "true", "false", "1" and "0" are
                    // accepted and other text throws.
                    doc.SmtpEnableSSL=xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.internet_data_time_update_enable:
                    doc.InternetDataTimeUpdateEnable = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.customer_name:
                    doc.CustomerName = xml.ReadString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.autorefresh_analogue_out:
                    // The value "0" is stored as "Off"; any other text, such as "30", is stored
                    // unchanged.
                    string tempAnalogOutput = xml.ReadString();
                    doc.AnalogueOutputUpdate = tempAnalogOutput.Equals("0") ? "Off" : tempAnalogOutput;
                    break;
                case DocumentTags.selected_language:
                    doc.SelectedLanguage = xml.ReadString();
                    break;
                case DocumentTags.disable_live_animations:
                    doc.DisableLiveAnimations = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.enable_compile_versioning:
                    doc.EnableCompileVersioning = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.enable_compatibility_mode:
                    doc.EnableCompatibilityMode = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.patch_sh2re16a4_num_secs:
                    // Convert.ToInt32 throws on non-numeric text; the number is stored as read,
                    // with no unit conversion.
                    doc.DelayTimeForSH2RE16A4 = Convert.ToInt32(xml.ReadString());
                    break;
                // The enable flag is read as a boolean, while the three numeric calibration values
                // that follow go through Convert.ToInt32 on the raw text.
                case DocumentTags.co2_autocalibration_enable:
                    doc.Co2CalibrationEnable = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.co2_autocalibration_ppm_minlevel:
                    doc.Co2CalibrationPpmMinLevel = Convert.ToInt32(xml.ReadString());
                    break;
                case DocumentTags.co2_autocalibration_days_period:
                    doc.Co2CalibrationDaysPeriod = Convert.ToInt32(xml.ReadString());
                    break;
                case DocumentTags.co2_autocalibration_min_samples:
                    doc.Co2CalibrationMinSamples = Convert.ToInt32(xml.ReadString());
                    break;
                case DocumentTags.is_necessary_compiling:
                    // Not stored on doc: the value goes to both the installation singleton and
                    // Global.ReloadedIsNecessaryCompile, so this shared state changes even when
                    // the result is a new, separate InstallationDocument.
                    bool retTemp = xml.ReadContentAsBoolean();
                    FENTATIA.Model.Installation.Installation.GetInstance().IsNecessaryCompiling = retTemp;
                    Global.ReloadedIsNecessaryCompile = retTemp;
                    break;
                case DocumentTags.order_number_function:
                    // Written to the project singleton rather than to doc, as is_necessary_compiling
                    // goes to the installation.
                    FENTATIA.Model.Project.Project.GetInstance().OrderNumberFunction = Convert.ToInt32(xml.ReadString());
                    break;
                case DocumentTags.order_number_module:
                    // Written to the project singleton like the function order number above.
                    FENTATIA.Model.Project.Project.GetInstance().OrderNumberModule = Convert.ToInt32(xml.ReadString());
                    break;
                case DocumentTags.customer_address:
                    // Customer details are decoded according to the document-wide flag and are all
                    // among the fields ClearValues empties.
                    doc.CustomerAddress = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.customer_postal:
                    doc.CustomerPostal = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.customer_city:
                    doc.CustomerCity = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.customer_phone:
                    doc.CustomerPhone = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.customer_country:
                    doc.CustomerCountry = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.customer_mail:
                    doc.CustomerEmail = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.customer_web_page:
                    doc.CustomerWebPage = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.customer_contact_person:
                    doc.CustomerContactPerson = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.customer_order_information:
                    doc.CustomerOrderInformation = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.dimmer_dmd:
                    // The dimmer_dmd tag fills DatabaseLoggingInterval; both this and DmdTime are
                    // kept as raw text with no decoding.
                    doc.DatabaseLoggingInterval = xml.ReadContentAsString();
                    break;
                case DocumentTags.dmd_time:
                    doc.DmdTime = xml.ReadContentAsString();
                    break;
                case DocumentTags.is_modbus_tcp_enabled:
                    // These Modbus flags are not reset by ClearValues, so on a reload through
                    // SetDocument an absent tag keeps the earlier value.
                    doc.IsModbusTcpIpEnabled = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.is_modbus_rtu_enabled:
                    doc.IsModbusRTUEnabled = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.is_data_modbusrtu_inverted_enabled:
                    doc.IsDataModbusRTUInvertedEnabled = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.boud_rate:
                    // The baud rate is kept as text and not parsed as a number.
                    doc.ModbusBaudRate = xml.ReadContentAsString();
                    break;
                case DocumentTags.no_parity:
                    // Parity arrives as three boolean tags; each sets ModbusParity only when true,
                    // so the last true tag in document order wins, and if all three are false the
                    // earlier value stays.
                    if (xml.ReadContentAsBoolean())
                    {
                        doc.ModbusParity = "None";
                    }
                    break;
                case DocumentTags.parity_even:
                    if (xml.ReadContentAsBoolean())
                        doc.ModbusParity = "Even";
                    break;
                case DocumentTags.parity_odd:
                    if (xml.ReadContentAsBoolean())
                        doc.ModbusParity = "Odd";
                    break;
                case DocumentTags.stop_bit1:
                    // Stop bits follow the same rule as parity: the last true tag wins and all
                    // false leaves ModbusStopBit unchanged.
                    if (xml.ReadContentAsBoolean())
                        doc.ModbusStopBit = "1";
                    break;
                case DocumentTags.stop_bit2:
                    if (xml.ReadContentAsBoolean())
                        doc.ModbusStopBit = "2";
                    break;
                case DocumentTags.is_data_modbus_inverted_enabled:
                    doc.IsDataModbusInvertedEnabled = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.modbus_tcp_id:
                    // ReadContentAsInt throws when the text is not a valid integer.
                    doc.ModbusId = xml.ReadContentAsInt();
                    break;
                case DocumentTags.modbus_tcp_port:
                    doc.PortTCP = xml.ReadContentAsInt();
                    break;
                case DocumentTags.ppp_modem_activation_type:
                    string activationType = xml.ReadContentAsString();
                    // Maps the file's snake_case values onto the names the document uses, e.g.
                    // "eth0_backup" becomes "Eth0Backup"; any other value leaves
                    // ModemActivationType unchanged.
                    if (activationType.Equals("always_active"))
                        doc.ModemActivationType = "AlwaysActive";
                    else if (activationType.Equals("eth0_backup"))
                        doc.ModemActivationType = "Eth0Backup";
                    else if (activationType.Equals("eth0_check"))
                        doc.ModemActivationType = "Eth0Check";
                    break;
                case DocumentTags.modem_type:
                    string modemType = xml.ReadContentAsString();
                    // Known names are copied as they are, except that "USB_MODEM" is folded into
                    // "USB"; an unrecognised name leaves ModemType unchanged.
                    if (modemType.Equals("NO_MODEM"))
                        doc.ModemType = "NO_MODEM";
                    else if (modemType.Equals("SH2UMMF124"))
                        doc.ModemType = "SH2UMMF124";
                    else if (modemType.Equals("USB"))
                        doc.ModemType = "USB";
                    else if (modemType.Equals("USB_MODEM"))
                        doc.ModemType = "USB";
                    else if (modemType.Equals("USB_ROUTER"))
                        doc.ModemType = "USB_ROUTER";
                    break;
                case DocumentTags.modem_periodic_reset:
                    // The periodic reset setting and the ping host are kept as text, and the ping
                    // reset switch is read as a boolean.
                    doc.ModemPeriodicReset = xml.ReadContentAsString();
                    break;
                case DocumentTags.modem_ping_reset:
                    doc.ModemPingReset = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.modem_ping_reset_host:
                    doc.ModemPingResetHost = xml.ReadContentAsString();
                    break;
                case DocumentTags.ppp_modem_apn:
                    // APN and modem credentials are read as plain text and never passed through
                    // FromBase64String, unlike the SMTP password.
                    doc.PPPModemAPN = xml.ReadContentAsString();
                    break;
                case DocumentTags.ppp_modem_username:
                    doc.PPPModemUsername = xml.ReadContentAsString();
                    break;
                case DocumentTags.ppp_modem_password:
                    doc.PPPModemPassword = xml.ReadContentAsString();
                    break;
                case DocumentTags.is_module_default_enabled_in_modbus:
                    doc.IsModuleDefaultEnabledInModbus = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.is_function_default_enabled_in_modbus:
                    doc.IsFunctionDefaultEnabledInModbus = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.shutdown_restore_timeout:
                    Int32 shutdownRestoreInSeconds = xml.ReadContentAsInt();
                    // The file holds seconds and the document minutes; integer division truncates,
                    // so 150 becomes 2 and 59 becomes 0.
                    doc.ShutdownRestoreInterval = shutdownRestoreInSeconds / 60;
                    break;
                case DocumentTags.temperature_scale:
                    // Stored as the integer read, with no range check here.
                    doc.TemperatureScale = xml.ReadContentAsInt();
                    break;

                case DocumentTags.tag_dimmer:
                    // Device tag texts are passed through FromBase64String with the document-wide
                    // flag; all of them are emptied by ClearValues on the SetDocument path.
                    doc.TagDIMMER = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_humsensor:
                    doc.TagHUMSENSOR = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_input_module:
                    doc.TagINPUTMODULE = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_io_module:
                    doc.TagIOMODULE = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_analogue_input:
                    doc.TagANALOGUEINPUT = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_keypad:
                    doc.TagKEYPAD = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_lux_sensor:
                    doc.TagLUXSENSOR = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_magnet_sensor:
                     doc.TagANALOGUEOUTPUT = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_pir:
                    doc.TagPIR = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_relay_module:
                    doc.TagRELAYMODULE = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_rollerblind_module:
                    doc.TagROLLERBLINDMODULE = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_smoke_sensor:
                    doc.TagSMOKESENSOR = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_switch:
                    doc.TagSWITCH = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_master_generator:
                    doc.TagMASTERGENERATOR = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_temp_display:
                    doc.TagTEMPDISPLAY = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_temp_sensor:
                    doc.TagTEMPSENSOR = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_triac_module:
                    doc.TagTRIACMODULE = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_water_sensor:
                    doc.TagWATERSENSOR = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_wind_sensor:
                    doc.TagWINDSENSOR = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_carpark:
                    doc.TagCARPARK = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.tag_wireless_base:
                    doc.TagWIRELESSBASE = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;

                case DocumentTags.bacnet_device_id:
                    // The device id is stored on SBWebIdentifier; this and the instance start
                    // numbers below are read with ReadContentAsInt and stored without range
                    // checks.
                    doc.SBWebIdentifier = xml.ReadContentAsInt();
                    break;
                case DocumentTags.binary_input_instance_start:
                    doc.BinaryInputInstanceStart = xml.ReadContentAsInt();
                    break;
                case DocumentTags.binary_output_instance_start:
                    doc.BinaryOutputInstanceStart = xml.ReadContentAsInt();
                    break;
                case DocumentTags.analog_input_instance_start:
                    doc.AnalogInputInstanceStart = xml.ReadContentAsInt();
                    break;
                case DocumentTags.multistate_output_start:
                    doc.MultistateOutputInstanceStart = xml.ReadContentAsInt();
                    break;
                case DocumentTags.bit_string_value_start:
                    doc.BitStringInputStart = xml.ReadContentAsInt();
                    break;
                case DocumentTags.use_analogue_value_instead_analogue_input:
                    // A boolean switch read in the middle of the instance start numbers; it is not
                    // cleared by ClearValues.
                    doc.UseAnalogueValueInsteadAnalogueInput = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.bit_analogue_value_start:
                    doc.AnalogueValueStart = xml.ReadContentAsInt();
                    break;
                case DocumentTags.multistate_input_start:
                    doc.MultistateInputInstanceStart = xml.ReadContentAsInt();
                    break;
                case DocumentTags.analog_output_instance_start:
                    doc.AnalogOutputInstanceStart = xml.ReadContentAsInt();
                    break;
                case DocumentTags.enable_bbmd:
                    // The BBMD switch and its three address and mask pairs are read as plain text;
                    // ClearValues resets all seven fields before SetDocument reloads them.
                    doc.EnableBBMD = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.ip_add_bbmd:
                    doc.IpAddBBMD = xml.ReadContentAsString();
                    break;
                case DocumentTags.ip_add_bbmd_2:
                    doc.IpAddBBMD2 = xml.ReadContentAsString();
                    break;
                case DocumentTags.ip_add_bbmd_3:
                    doc.IpAddBBMD3 = xml.ReadContentAsString();
                    break;
                case DocumentTags.ip_mask_bbmd:
                    doc.SubnetMaskAddBBMD = xml.ReadContentAsString();
                    break;
                case DocumentTags.ip_mask_bbmd_2:
                    doc.SubnetMaskAddBBMD2 = xml.ReadContentAsString();
                    break;
                case DocumentTags.ip_mask_bbmd_3:
                    doc.SubnetMaskAddBBMD3 = xml.ReadContentAsString();
                    break;
                case DocumentTags.bacnet_dcc_password:
                    // Of the BACnet fields, only this password is passed through FromBase64String.
                    doc.DeviceComunicationControlPassword = xml.ReadContentAsString().FromBase64String(base64Enabled);
                    break;
                case DocumentTags.bacnet_device_name:
                    doc.BacnetDeviceName = xml.ReadContentAsString();
                    // A name that is empty or only whitespace is replaced by a fixed default, so
                    // once this tag is read BacnetDeviceName is never blank; if the tag is absent,
                    // the value from ClearValues or the new document stays.
                    if (doc.BacnetDeviceName.Trim() == String.Empty)
                    {
                        doc.BacnetDeviceName = "UWP30RSEXXX Universal Web Platform";
                    }
                    break;
                case DocumentTags.custom_location:
                    // The expected form is two parts around '%', a Base64-encoded name and a
                    // family, e.g. "aaa%bbb"; text without '%' is ignored.
                    string customLoc = xml.ReadContentAsString();

                    if (customLoc.Contains("%"))    //Value is container the delimiter %
                    {
                        // RemoveEmptyEntries drops empty pieces, so "aaa%" gives one part and is
                        // skipped, "aaa%%bbb" gives two, and three or more parts are also skipped.
                        String[] subString = customLoc.Split(new String[] { "%" }, StringSplitOptions.RemoveEmptyEntries);
                        if (subString.ToList().Count == 2)    //There are two value: name and family 
                        {
                            // GetSubFamily comes from the base class; its result is stored as the
                            // enum member's name.
                            ElementFamilies eleFamily = GetSubFamily(subString[1]);

                            // The entry is added to the sub-project that is current at this
                            // moment; its name is always Base64-decoded whatever the document-wide
                            // flag says, and it takes the current counter value as its key.
                            CurrSubProjSettings.CustomizedLocations.DefinedLocationInfos.Add(
                                    new SubProjectSettingsModel.CustomizedLocationInfo() 
                                    {
                                        CustomName = subString[0].FromBase64String(true),
                                        ElementFam = eleFamily.ToString(),
                                        KeyIndex = indexCustomLocation,
                                    });

                            // The counter starts at 1, belongs to this instance and is not reset
                            // by any method here, so a second load on the same deserializer goes
                            // on numbering, e.g. from 4 after three locations.
                            indexCustomLocation++;
                        }
                    }
                    break;
                case DocumentTags.modules_number:
                    // Module, function and location counts are stored as read; nothing here checks
                    // them against the items actually loaded.
                    doc.ModulesInInstallationOnReloadFile = xml.ReadContentAsInt();
                    break;
                case DocumentTags.functions_number:
                    doc.FunctionsInInstallationOnReloadFile = xml.ReadContentAsInt();
                    break;
                case DocumentTags.locations_number:
                    doc.LocationsInInstallationOnReloadFile = xml.ReadContentAsInt();
                    break;
                case DocumentTags.enable_master_input_filter:
                    // Read as a boolean and not cleared by ClearValues.
                    doc.IsMasterInputFilterEnabled = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.colorcategoryred1:
                    // Tags numbered 1 to 10 map to ColorCategory indices 0 to 9, each setting one
                    // channel of one entry, so ColorCategory must already hold at least ten
                    // entries or these cases throw.
                    doc.ColorCategory[0].Red = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryred2:
                    doc.ColorCategory[1].Red = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryred3:
                    doc.ColorCategory[2].Red = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryred4:
                    doc.ColorCategory[3].Red = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryred5:
                    doc.ColorCategory[4].Red = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryred6:
                    doc.ColorCategory[5].Red = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryred7:
                    doc.ColorCategory[6].Red = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryred8:
                    doc.ColorCategory[7].Red = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryred9:
                    doc.ColorCategory[8].Red = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryred10:
                    doc.ColorCategory[9].Red = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategorygreen1:
                    doc.ColorCategory[0].Green = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategorygreen2:
                    doc.ColorCategory[1].Green = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategorygreen3:
                    doc.ColorCategory[2].Green = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategorygreen4:
                    doc.ColorCategory[3].Green = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategorygreen5:
                    doc.ColorCategory[4].Green = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategorygreen6:
                    doc.ColorCategory[5].Green = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategorygreen7:
                    doc.ColorCategory[6].Green = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategorygreen8:
                    doc.ColorCategory[7].Green = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategorygreen9:
                    doc.ColorCategory[8].Green = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategorygreen10:
                    doc.ColorCategory[9].Green = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryblue1:
                    doc.ColorCategory[0].Blue = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryblue2:
                    doc.ColorCategory[1].Blue = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryblue3:
                    doc.ColorCategory[2].Blue = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryblue4:
                    doc.ColorCategory[3].Blue = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryblue5:
                    doc.ColorCategory[4].Blue = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryblue6:
                    doc.ColorCategory[5].Blue = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryblue7:
                    doc.ColorCategory[6].Blue = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryblue8:
                    doc.ColorCategory[7].Blue = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryblue9:
                    doc.ColorCategory[8].Blue = xml.ReadContentAsInt();
                    break;
                case DocumentTags.colorcategoryblue10:
                    doc.ColorCategory[9].Blue = xml.ReadContentAsInt();
                    break;

                //Sofia2
                case DocumentTags.enable_sofia_protocol:
                    // Protocol settings from here on are copied as read, and none of their text
                    // values are passed through FromBase64String.
                    doc.SofiaEnabledProtocol = xml.ReadContentAsBoolean();
                    break;
                case DocumentTags.sofia_cups_number:
                    doc.SofiaCupsNumber = xml.ReadContentAsString();
                    break;
                case DocumentTags.sofia_server_url:
                    doc.SofiaServerUrl = xml.ReadContentAsString();
                    break;
                case DocumentTags.sofia_sx2web_mac_address:
                    doc.SofiaSx2WebMacAddress = xml.ReadContentAsString();
                    break;
                case DocumentTags.sofia_sx2web_serial_number:
                    doc.SofiaSx2WebSerialNumber = xml.ReadContentAsString();
                    break;
                case DocumentTags.sofia_ssl_certificate:
                    string sofiaCertificate = xml.ReadContentAsString();
                    // Only the exact values "Test" and "Production" select a certificate file
                    // name; any other value leaves SofiaSslCertificate unchanged.
                    if (sofiaCertificate.Equals("Test")) 
                        doc.SofiaSslCertificate = "Entrust1L.cer";

                    if (sofiaCertificate.Equals("Production")) 
                        doc.SofiaSslCertificate = "CA_evvanix.it.cer";
                    break;

                case DocumentTags.sofia_send_timeout:
                    // Timeouts and intervals are stored as the integers read, with no unit
                    // conversion, unlike shutdown_restore_timeout.
                    doc.SofiaSendTimeout = xml.ReadContentAsInt();
                    break;

                case DocumentTags.sofia_bulk_timeout:
                    doc.SofiaBulkTimeout = xml.ReadContentAsInt();
                    break;
                case DocumentTags.sofia_bulk_interval:
                    doc.SofiaBulkInterval = xml.ReadContentAsInt();
                    break;
                case DocumentTags.sofia_library_lock_interval:
                    doc.SofiaLibraryLockInterval = xml.ReadContentAsInt();
                    break;
                case DocumentTags.enable_sofia_cest_time_format:
                    doc.SofiaCestTimeFormat = xml.ReadContentAsBoolean();
                    break;

                //Sentilo
                case DocumentTags.sentilo_protocol_enabled:
                    // Only the enable flag is restored for this protocol.
                    doc.SentiloEnabledProtocol = xml.ReadContentAsBoolean();
                    break;

                case DocumentTags.port_soap_dct:
                    // This is the last case; any tag not listed above matches nothing in the
                    // switch and is skipped.
                    doc.PortSoapDct = xml.ReadContentAsInt();
                    break;
            }
        }
        #endregion
    }
}
