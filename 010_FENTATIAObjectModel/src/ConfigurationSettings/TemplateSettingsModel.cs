/*
 * Defines a settings template whose values all live in named assets held by the base model,
 * grouped as system information, Modbus and modem communication, BACnet, advanced options, module
 * tags, customized locations, e-mail, car park colors, two protocol groups and HTTP ports.
 * InitAssets walks the groups in turn: each Init method creates that group's assets and registers
 * them with AddManagedAsset, and the matching Reset method then applies defaults. The typed
 * properties fetch the same assets again by name on every access, so one AssetNames constant links
 * creation, lookup and default. Reset reapplies all defaults later without creating anything.
 * Three nested AssetObject types hold list or dictionary values and exchange them as JSON text
 * through Json.NET.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Memento;
using FENTATIA.ObjectModel;
using FENTATIA.Assets.Commands;
using FENTATIA.Common;
using FENTATIA.Localization;
using FENTATIA.Localization.OldKeys;
using MeasureUnits = FENTATIA.Common.MeasureUnits;

namespace FENTATIA.ObjectModel.ConfigurationSettings
{
    /// <summary>
    /// The model keeps no setting in a field of its own: every value is an asset registered with
    /// the base class, and this class only creates, defaults and looks those assets up. The nested
    /// types below supply the list- and dictionary-valued assets that the simple string, integer,
    /// flag and date-time assets cannot hold.
    /// </summary>
    public class TemplateSettingsModel : BaseSettingsModel
    {
        /// <summary>
        /// One entry of the list held by AssetNtpServers. Its single property is all Json.NET
        /// writes per array element, so a two-server list serializes as
        /// [{"ServerName":"a"},{"ServerName":"b"}].
        /// </summary>
        public class NtpServer
        {
            public string ServerName { get; set; }
        }

        /// <summary>
        /// List-valued asset of server entries. The list is exposed through a public setter, so
        /// OnCopyValueFrom replaces the instance outright, while SetFromFormattedText and
        /// SetDefault change the existing instance in place.
        /// </summary>
        public class AssetNtpServers : AssetObject
        {
            /// <summary>
            /// Starts as an empty list in the constructor; nothing in this class filters duplicate
            /// or null server names.
            /// </summary>
            public List<NtpServer> Servers { get; set; }

            /// <summary>
            /// Passes nameof(AssetNtpServers) as the type label and lets the caller choose both
            /// persistence and copyability, unlike AssetCustomizedLocation, which fixes copyability
            /// at true.
            /// </summary>
            public AssetNtpServers(string name, bool isPersistent, bool isCopyable) : base(name, nameof(AssetNtpServers), isPersistent, isCopyable)
            {
                Servers = new List<NtpServer>();
            }

            /// <summary>
            /// Serializes the whole list as a JSON array, "[]" when empty. The output is the shape
            /// SetFromFormattedText parses, so text written here can be read back.
            /// </summary>
            public override string GetAsFormattedText()
            {
                return JsonConvert.SerializeObject(Servers);
            }

            /// <summary>
            /// Full replacement: the old entries are removed and the parsed ones take their place,
            /// so a server missing from the text is dropped. The text must hold a JSON array of
            /// objects with a ServerName property; the literal null gives no list to iterate.
            /// </summary>
            public override void SetFromFormattedText(string encodedSource)
            {
                // Bitwise OR adds the AtDriver flag and keeps any flags already in State. In these
                // nested assets only loading from text sets this flag; the other mutators leave
                // State alone.
                State |= AssetState.AtDriver;
                // Parsing runs before Clear, so malformed JSON throws out of this method while the
                // current entries are still in place.
                var ntpList = JsonConvert.DeserializeObject<List<NtpServer>>(encodedSource);
                // Clearing and refilling keeps the same list instance, so code already holding a
                // reference to Servers sees the new entries.
                Servers.Clear();
                foreach (var ntp in ntpList)
                {
                    Servers.Add(ntp);
                }
            }
            /// <summary>
            /// No save-time work is defined for this asset.
            /// </summary>
            protected override void OnSave() { }

            /// <summary>
            /// Copies the value of another asset of the same type. A source of any other type, or
            /// null, fails the as cast and returns quietly, leaving this list unchanged.
            /// </summary>
            protected override void OnCopyValueFrom(Asset source)
            {
                var l_source = source as AssetNtpServers;
                if (l_source is null) return;

                // ToList builds a new list, so later additions or removals on either asset do not
                // reach the other; the NtpServer objects are shared, so editing a ServerName
                // through one asset shows in both.
                Servers = l_source.Servers.ToList<NtpServer>();
            }

            /// <summary>
            /// Returns null, so this asset contributes no undo snapshot; code that gathers mementos
            /// has to accept a null result.
            /// </summary>
            public override Memento.Memento CreateMemento()
            {
                return null;
            }

            /// <summary>
            /// Accepts any memento and drops it, matching CreateMemento, which produces none.
            /// </summary>
            public override void SetMemento(Memento.Memento mem)
            {
                return;
            }

            /// <summary>
            /// The default value is an empty list. This SetDefault is public, while the other two
            /// nested assets keep theirs internal.
            /// </summary>
            public void SetDefault()
            {
                Servers.Clear();
            }

            /// <summary>
            /// Appends without looking for an existing entry, so calling twice with one name leaves
            /// two entries, and both appear in the JSON text.
            /// </summary>
            public void AddServer(string serverName)
            {
                Servers.Add(new NtpServer()
                {
                    ServerName = serverName
                });
            }

            /// <summary>
            /// This asset keeps no live data, so both live-data hooks are empty.
            /// </summary>
            public override void LiveDataClean()
            {
            }

            public override void LiveDataStore()
            {
            }

            /// <summary>
            /// Returns null: no AssetCommand is built for this asset, so code sending commands must
            /// check for null.
            /// </summary>
            public override AssetCommand GetCommand()
            {
                return null;
            }
        }

        /// <summary>
        /// One user-defined location entry, serialized as a JSON object with these three
        /// properties. Unlike CarParkColorInfo, none is marked required, so Json.NET leaves a
        /// missing property at its default: null for the two strings and 0 for KeyIndex.
        /// </summary>
        public class CustomizedLocationInfo
        {
            public string CustomName { get; set; }

            public string ElementFam { get; set; }

            public int KeyIndex { get; set; }
        }

        /// <summary>
        /// List-valued asset registered by InitAssetsCustomizedLocations. It follows the same text
        /// round trip as AssetNtpServers but has no copy override and no add helper of its own.
        /// </summary>
        public class AssetCustomizedLocation : AssetObject
        {
            public List<CustomizedLocationInfo> DefinedLocationInfos { get; set; }

            /// <summary>
            /// Copyability is fixed at true; only persistence comes from the caller.
            /// </summary>
            public AssetCustomizedLocation(string name, bool isPersistent) : base(name, nameof(AssetCustomizedLocation), isPersistent, true)
            {
                DefinedLocationInfos = new List<CustomizedLocationInfo>();
            }

            /// <summary>
            /// Writes the entries as a JSON array of objects, e.g.
            /// [{"CustomName":"a","ElementFam":"b","KeyIndex":2}]; an empty list gives "[]".
            /// </summary>
            public override string GetAsFormattedText()
            {
                return JsonConvert.SerializeObject(DefinedLocationInfos);
            }

            /// <summary>
            /// Full replacement like the server list: entries missing from the text are removed. A
            /// list makes no key check, so two entries in the text with the same KeyIndex are both
            /// kept.
            /// </summary>
            public override void SetFromFormattedText(string encodedSource)
            {
                State |= AssetState.AtDriver;
                // Parsed first, so invalid JSON throws before Clear and the previous entries
                // remain.
                var definedLocationInfos = JsonConvert.DeserializeObject<List<CustomizedLocationInfo>>(encodedSource);
                // Refilled in place, keeping the DefinedLocationInfos instance that other code may
                // already hold.
                DefinedLocationInfos.Clear();
                foreach (var d in definedLocationInfos)
                {
                    DefinedLocationInfos.Add(d);
                }
            }
            protected override void OnSave() { }

            /// <summary>
            /// As with the server list, no memento is produced, and SetMemento below accepts one
            /// and drops it.
            /// </summary>
            public override Memento.Memento CreateMemento()
            {
                return null;
            }

            public override void SetMemento(Memento.Memento mem)
            {
                return;
            }

            /// <summary>
            /// Internal, so only this assembly can clear the list; ResetAssetsCustomizedLocations
            /// is the caller here.
            /// </summary>
            internal void SetDefault()
            {
                DefinedLocationInfos.Clear();
            }

            /// <summary>
            /// No live data is kept; both hooks are empty and GetCommand returns null, as in the
            /// server-list asset.
            /// </summary>
            public override void LiveDataClean()
            {
            }

            public override void LiveDataStore()
            {
            }

            public override AssetCommand GetCommand()
            {
                return null;
            }
        }

        /// <summary>
        /// One color slot. Required.Always makes Json.NET throw a JsonSerializationException when
        /// any of the four properties is missing from an entry or, for the label, set to null, so a
        /// partial entry never loads.
        /// </summary>
        public class CarParkColorInfo
        {
            /// <summary>
            /// Every default in SetDefault uses channel values from 0 to 15; nothing in this class
            /// enforces that range on values loaded from text.
            /// </summary>
            [JsonProperty(Required = Required.Always)]
            public int Red { get; set; }

            [JsonProperty(Required = Required.Always)]
            public int Green { get; set; }

            [JsonProperty(Required = Required.Always)]
            public int Blue { get; set; }

            /// <summary>
            /// SetDefault stores the string returned by Localize(), not a key, so a label already
            /// stored stays as it is if the language changes later.
            /// </summary>
            [JsonProperty(Required = Required.Always)]
            public string CategoryNameLabel { get; set; }
        }

        /// <summary>
        /// Dictionary-valued asset mapping an integer slot to a color. Unlike the two list assets,
        /// loading text merges into the current map instead of replacing it.
        /// </summary>
        public class AssetCarParkColor : AssetObject
        {
            /// <summary>
            /// SetDefault fills keys 0 through 9. Json.NET writes integer keys as JSON property
            /// names, so one entry looks like
            /// {"0":{"Red":15,"Green":0,"Blue":0,"CategoryNameLabel":"x"}}.
            /// </summary>
            public Dictionary<int, CarParkColorInfo> CarParkColorInfos { get; set; }

            /// <summary>
            /// Copyability defaults to true when omitted; InitAssetsCarParkColors relies on that
            /// default.
            /// </summary>
            public AssetCarParkColor(string name, bool isPersistent, bool canBeCopied = true)
                : base(name, nameof(AssetCarParkColor), isPersistent, canBeCopied)
            {
                CarParkColorInfos = new Dictionary<int, CarParkColorInfo>();
            }

            public override string GetAsFormattedText()
            {
                // The output contains every slot currently in the map, so text taken from a
                // freshly reset asset holds ten entries.
                return JsonConvert.SerializeObject(CarParkColorInfos);
            }

            /// <summary>
            /// Merge: each key in the text overwrites or adds its slot, and slots the text does not
            /// mention keep their values. With slots 0 to 9 loaded, the text
            /// {"3":{"Red":15,"Green":5,"Blue":0,"CategoryNameLabel":"x"}} replaces slot 3 only and
            /// leaves the other nine as they were.
            /// </summary>
            public override void SetFromFormattedText(string encodedSource)
            {
                State |= AssetState.AtDriver;
                // Keys must parse as integers and every entry must carry all four required
                // properties; otherwise Json.NET throws here, before any slot has been changed.
                var carParkColorInfos = JsonConvert.DeserializeObject<Dictionary<int,CarParkColorInfo>>(encodedSource);
                foreach (var c in carParkColorInfos)
                {
                    // The check matters because Dictionary.Add throws ArgumentException for a key
                    // already present, while the indexer overwrites it.
                    if (CarParkColorInfos.ContainsKey(c.Key))
                    {
                        CarParkColorInfos[c.Key] = c.Value;
                    }
                    else
                    {
                        CarParkColorInfos.Add(c.Key, c.Value);
                    }
                }
            }
            protected override void OnSave() { }

            /// <summary>
            /// No memento support, as with the other two nested assets; SetMemento ignores its
            /// argument.
            /// </summary>
            public override Memento.Memento CreateMemento()
            {
                return null;
            }

            public override void SetMemento(Memento.Memento mem)
            {
                return;
            }

            /// <summary>
            /// Rebuilds the ten default slots with a localized label each. Labels are fetched at
            /// call time, so every reset localizes them again.
            /// </summary>
            internal void SetDefault()
            {
                // Clearing first is required: Add throws on keys that already exist, so without
                // this a second reset would fail at slot 0. It also removes any extra slots merged
                // in from text, leaving exactly keys 0 to 9.
                CarParkColorInfos.Clear();

                //0 = red, 1 = green, 2 = blue, 3 = orange, 4 = pink, 5 = yellow, 6 = cyano, 7 = white, 8 = purple, 9 = off
                CarParkColorInfos.Add(0, new CarParkColorInfo()
                {
                    Red = 15,
                    Green = 0,
                    Blue = 0,
                    CategoryNameLabel = Localization.OldKeys.ObjectModel.AssetCarParkColor.Red.Localize()
                });
                // Slots 0, 1 and 2 each set one channel to 15 and the others to 0.
                CarParkColorInfos.Add(1, new CarParkColorInfo()
                {
                    Red = 0,
                    Green = 15,
                    Blue = 0,
                    CategoryNameLabel = Localization.OldKeys.ObjectModel.AssetCarParkColor.Green.Localize()
                });
                CarParkColorInfos.Add(2, new CarParkColorInfo()
                {
                    Red = 0,
                    Green = 0,
                    Blue = 15,
                    CategoryNameLabel = Localization.OldKeys.ObjectModel.AssetCarParkColor.Blue.Localize()
                });
                // Slot 3 keeps red at 15 and adds a small green value of 2.
                CarParkColorInfos.Add(3, new CarParkColorInfo()
                {
                    Red = 15,
                    Green = 2,
                    Blue = 0,
                    CategoryNameLabel = Localization.OldKeys.ObjectModel.AssetCarParkColor.Orange.Localize()
                });
                // Slot 4 keeps red at 15 and adds blue 3; slot 8 below uses the same pattern with
                // blue 9.
                CarParkColorInfos.Add(4, new CarParkColorInfo()
                {
                    Red = 15,
                    Green = 0,
                    Blue = 3,
                    CategoryNameLabel = Localization.OldKeys.ObjectModel.AssetCarParkColor.Pink.Localize()
                });
                CarParkColorInfos.Add(5, new CarParkColorInfo()
                {
                    Red = 15,
                    Green = 15,
                    Blue = 0,
                    CategoryNameLabel = Localization.OldKeys.ObjectModel.AssetCarParkColor.Yellow.Localize()
                });
                // Slot 6 leaves red at 0, with green at 15 and blue at 6.
                CarParkColorInfos.Add(6, new CarParkColorInfo()
                {
                    Red = 0,
                    Green = 15,
                    Blue = 6,
                    CategoryNameLabel = Localization.OldKeys.ObjectModel.AssetCarParkColor.Cyano.Localize()
                });
                // Slot 7 sets all three channels to 15, the highest value any default uses.
                CarParkColorInfos.Add(7, new CarParkColorInfo()
                {
                    Red = 15,
                    Green = 15,
                    Blue = 15,
                    CategoryNameLabel = Localization.OldKeys.ObjectModel.AssetCarParkColor.White.Localize()
                });
                CarParkColorInfos.Add(8, new CarParkColorInfo()
                {
                    Red = 15,
                    Green = 0,
                    Blue = 9,
                    CategoryNameLabel = Localization.OldKeys.ObjectModel.AssetCarParkColor.Purple.Localize()
                });
                // Slot 9 is the only entry with every channel at 0; it still carries a label and
                // serializes like any other slot.
                CarParkColorInfos.Add(9, new CarParkColorInfo()
                {
                    Red = 0,
                    Green = 0,
                    Blue = 0,
                    CategoryNameLabel = Localization.OldKeys.ObjectModel.AssetCarParkColor.Off.Localize()
                });
            }

            /// <summary>
            /// No live data is kept for the color map, so both hooks are empty.
            /// </summary>
            public override void LiveDataClean()
            {
            }

            public override void LiveDataStore()
            {
            }

            /// <summary>
            /// Returns null, as the other nested assets do; no command is built from the color map.
            /// </summary>
            public override AssetCommand GetCommand()
            {
                return null;
            }
        }

        /// <summary>
        /// String keys under which each asset is created and later found. An Init method passes a
        /// constant to the asset constructor and the matching property passes the same constant to
        /// GetManagedAsset, so one constant drives both sides. The values must stay distinct,
        /// because a lookup by a shared name could return only one asset.
        /// </summary>
        public static class AssetNames
        {
            // SYSTEM INFORMATION
            public const string AssetCurrentProjectName = "CurrentProjectName";
            /// <summary>
            /// The system-information keys match their constant names minus the Asset prefix;
            /// ResetAssetsSystemInformation gives every one of them an empty default.
            /// </summary>
            public const string AssetCustomerAddress = "CustomerAddress";
            public const string AssetCustomerCity = "CustomerCity";
            public const string AssetCustomerContactPerson = "CustomerContactPerson";
            public const string AssetCustomerCountry = "CustomerCountry";
            public const string AssetCustomerEmail = "CustomerEmail";
            public const string AssetCustomerName = "CustomerName";
            public const string AssetCustomerOrderInformation = "CustomerOrderInformation";
            public const string AssetCustomerPhone = "CustomerPhone";
            public const string AssetCustomerPostal = "CustomerPostal";
            public const string AssetCustomerWebPage = "CustomerWebPage";

            // COMMUNICATION SETTINGS
            public const string AssetIsModbusTcpIpEnabled = "IsModbusTcpIpEnabled";
            /// <summary>
            /// Modbus, modem and PPP keys are all registered by InitAssetsCommunicationSettings.
            /// </summary>
            public const string AssetIsDataModbusInvertedEnabled = "IsDataModbusInvertedEnabled";
            public const string AssetModbusPortTCP = "ModbusPortTCP";
            public const string AssetModbusId = "ModbusId";
            public const string AssetIsModbusRTUEnabled = "IsModbusRTUEnabled";
            public const string AssetIsDataModbusRTUInvertedEnabled = "IsDataModbusRTUInvertedEnabled";
            public const string AssetModbusBaudRate = "ModbusBaudRate";
            public const string AssetModbusParity = "ModbusParity";
            public const string AssetModbusStopBit = "ModbusStopBit";
            public const string AssetIsModuleDefaultEnabledInModbus = "IsModuleDefaultEnabledInModbus";
            public const string AssetIsFunctionDefaultEnabledInModbus = "IsFunctionDefaultEnabledInModbus";
            public const string AssetModemActivationType = "ModemActivationType";
            public const string AssetModemType = "ModemType";
            public const string AssetModemPeriodicReset = "ModemPeriodicReset";
            public const string AssetModemPingReset = "ModemPingReset";
            public const string AssetModemPingResetHost = "ModemPingResetHost";
            public const string AssetModem4G = "Modem4G";
            public const string AssetPPPModemAPN = "PPPModemAPN";
            public const string AssetPPPModemConnectionNumber = "PPPModemConnectionNumber";
            public const string AssetPPPModemUsername = "PPPModemUsername";
            public const string AssetPPPModemPassword = "PPPModemPassword";

            // BACNET SETTINGS
            public const string AssetSBWebIdentifier = "SBWebIdentifier";
            /// <summary>
            /// The instance-start keys belong to integer assets; the BBMD address and mask keys
            /// belong to string assets.
            /// </summary>
            public const string AssetBinaryInputInstanceStart = "BinaryInputInstanceStart";
            public const string AssetBinaryOutputInstanceStart = "BinaryOutputInstanceStart";
            public const string AssetAnalogInputInstanceStart = "AnalogInputInstanceStart";
            public const string AssetAnalogOutputInstanceStart = "AnalogOutputInstanceStart";
            public const string AssetMultistateOutputInstanceStart = "MultistateOutputInstanceStart";
            public const string AssetMultistateInputInstanceStart = "MultistateInputInstanceStart";
            public const string AssetBitStringInputStart = "BitStringInputStart";
            public const string AssetAnalogueValueStart = "AnalogueValueStart";
            public const string AssetUseAnalogueValueInsteadAnalogueInput = "UseAnalogueValueInsteadAnalogueInput";
            public const string AssetEnableBBMD = "EnableBBMD";
            public const string AssetIpAddBBMD = "IpAddBBMD";
            public const string AssetIpAddBBMD2 = "IpAddBBMD2";
            public const string AssetIpAddBBMD3 = "IpAddBBMD3";
            public const string AssetSubnetMaskAddBBMD = "SubnetMaskAddBBMD";
            public const string AssetSubnetMaskAddBBMD2 = "SubnetMaskAddBBMD2";
            public const string AssetSubnetMaskAddBBMD3 = "SubnetMaskAddBBMD3";
            public const string AssetDeviceComunicationControlPassword = "DeviceComunicationControlPassword";
            public const string AssetBacnetDeviceName = "BacnetDeviceName";

            // ADVANCED SETTINGS 
            public const string AssetDatabaseLoggingInterval = "DatabaseLoggingInterval";
            /// <summary>
            /// Advanced-settings keys cover string, integer, flag and date-time assets;
            /// UpgradeDelayDateTime is the only date-time asset in the model.
            /// </summary>
            public const string AssetDmdTime = "DmdTime";
            public const string AssetShutdownRestoreInterval = "ShutdownRestoreInterval";
            public const string AssetAnalogueOutputUpdate = "AnalogueOutputUpdate";
            public const string AssetTemperatureScale = "TemperatureScale";
            public const string AssetSystemLanguage = "SystemLanguage";
            public const string AssetUpgradeDelay = "UpgradeDelay";
            public const string AssetUpgradeDelayDateTime = "UpgradeDelayDateTime";
            public const string AssetDelayTimeForSH2RE16A4 = "DelayTimeForSH2RE16A4";
            public const string AssetDisableLiveAnimations = "DisableLiveAnimations";
            public const string AssetEnableSimpleLive = "EnableSimpleLive";
            public const string AssetEnableCompatibilityMode = "EnableCompatibilityMode";
            public const string AssetEnableCompileVersioning = "EnableCompileVersioning";
            public const string AssetCo2CalibrationEnable = "Co2CalibrationEnable";
            public const string AssetCo2CalibrationDaysPeriod = "Co2CalibrationDaysPeriod";
            public const string AssetCo2CalibrationPpmMinLevel = "Co2CalibrationPpmMinLevel";
            public const string AssetCo2CalibrationMinSamples = "Co2CalibrationMinSamples";
            public const string AssetIsMasterInputFilterEnabled = "IsMasterInputFilterEnabled";

            // MODULE TAGS
            public const string AssetTagANALOGUEOUTPUT = "TagANALOGUEOUTPUT";
            /// <summary>
            /// One tag key per module kind, 21 in all; each becomes a string asset.
            /// </summary>
            public const string AssetTagANALOGUEINPUT = "TagANALOGUEINPUT";
            public const string AssetTagDIMMER = "TagDIMMER";
            public const string AssetTagHUMSENSOR = "TagHUMSENSOR";
            public const string AssetTagINPUTMODULE = "TagINPUTMODULE";
            public const string AssetTagIOMODULE = "TagIOMODULE";
            public const string AssetTagKEYPAD = "TagKEYPAD";
            public const string AssetTagLUXSENSOR = "TagLUXSENSOR";
            public const string AssetTagMASTERGENERATOR = "TagMASTERGENERATOR";
            public const string AssetTagPIR = "TagPIR";
            public const string AssetTagRELAYMODULE = "TagRELAYMODULE";
            public const string AssetTagROLLERBLINDMODULE = "TagROLLERBLINDMODULE";
            public const string AssetTagSMOKESENSOR = "TagSMOKESENSOR";
            public const string AssetTagSWITCH = "TagSWITCH";
            public const string AssetTagTEMPDISPLAY = "TagTEMPDISPLAY";
            public const string AssetTagTEMPSENSOR = "TagTEMPSENSOR";
            public const string AssetTagTRIACMODULE = "TagTRIACMODULE";
            public const string AssetTagWATERSENSOR = "TagWATERSENSOR";
            public const string AssetTagWINDSENSOR = "TagWINDSENSOR";
            public const string AssetTagWIRELESSBASE = "TagWIRELESSBASE";
            public const string AssetTagCARPARK = "TagCARPARK";

            // CUSTOMIZED LOCATION
            public const string AssetCustomizedLocations = "CustomizedLocations";

            // EMAIL SMS SETUP
            public const string AssetSenderName = "SenderName";
            /// <summary>
            /// Mail keys: five string assets and one flag.
            /// </summary>
            public const string AssetServerSMTP = "ServerSMTP";
            public const string AssetUsernameServerSMTP = "UsernameServerSMTP";
            public const string AssetPasswordServerSMTP = "PasswordServerSMTP";
            public const string AssetMailSubject = "MailSubject";
            public const string AssetSmtpEnableSSL = "SmtpEnableSSL";

            // CAR PARK COLORS
            public const string AssetCarParkColors = "CarParkColors";
            /// <summary>
            /// These two controller flags are declared under car park colors and are created in
            /// InitAssetsCarParkColors, not in a group of their own.
            /// </summary>
            public const string AssetIsSbp2Web24Controller = "IsSbp2Web24Controller";
            public const string AssetIsSbp2Cpy24Controller = "IsSbp2Cpy24Controller";

            // SOFIA 
            public const string AssetSofiaEnabledProtocol = "SofiaEnabledProtocol";
            /// <summary>
            /// The keys of this block belong to two flags, five strings and five integers.
            /// </summary>
            public const string AssetSofiaCupsNumber = "SofiaCupsNumber";
            public const string AssetSofiaSx2WebSerialNumber = "SofiaSx2WebSerialNumber";
            public const string AssetSofiaSx2WebMacAddress = "SofiaSx2WebMacAddress";
            public const string AssetSofiaServerPort = "SofiaServerPort";
            public const string AssetSofiaSslCertificate = "SofiaSslCertificate";
            public const string AssetSofiaServerUrl = "SofiaServerUrl";
            public const string AssetSofiaCestTimeFormat = "SofiaCestTimeFormat";
            public const string AssetSofiaSendTimeout = "SofiaSendTimeout";
            public const string AssetSofiaBulkTimeout = "SofiaBulkTimeout";
            public const string AssetSofiaBulkInterval = "SofiaBulkInterval";
            public const string AssetSofiaLibraryLockInterval = "SofiaLibraryLockInterval";

            // SENTILO
            public const string AssetSentiloEnabledProtocol = "SentiloEnabledProtocol";

            // HTTP PORT
            public const string AssetIsHttpEnabled = "IsHttpEnabled";
            /// <summary>
            /// HTTP keys name three flags and four port integers.
            /// </summary>
            public const string AssetIsHttpsEnabled = "IsHttpsEnabled";
            public const string AssetIsHttpsForwardEnabled = "IsHttpsForwardEnabled";
            public const string AssetHttpPort = "HttpPort";
            public const string AssetHttpsPort = "HttpsPort";
            /// <summary>
            /// Unlike the other constants, this value keeps the Asset prefix of the constant name,
            /// so the key stored and looked up is the full string AssetPortSoapDct; the next
            /// constant follows the same form.
            /// </summary>
            public const string AssetPortSoapDct = "AssetPortSoapDct";
            public const string AssetSecurePortSoapDct = "AssetSecurePortSoapDct";
        }

        /// <summary>
        /// Passes id and sysName straight to BaseSettingsModel; the assets are set up by the
        /// InitAssets override, not by this constructor.
        /// </summary>
        public TemplateSettingsModel(int id, string sysName) : base(id, sysName) { }

        /// <summary>
        /// For each group the Init call registers the assets and the Reset call right after gives
        /// them defaults. The pairs must stay in this order, because the Reset methods reach assets
        /// only through properties that look them up by name with GetManagedAsset.
        /// </summary>
        protected override void InitAssets(bool isPersistent)
        {
            // Every group receives the same isPersistent value, so all assets of one model are
            // either persistent or not.
            InitAssetsSystemInformation(isPersistent);
            ResetAssetsSystemInformation();

            InitAssetsCommunicationSettings(isPersistent);
            ResetAssetsCommunicationSettings();

            InitAssetsBacnetSettings(isPersistent);
            ResetAssetsBacnetSettings();

            InitAssetsAdvancedSettings(isPersistent);
            ResetAssetsAdvancedSettings();

            InitAssetsModuleTags(isPersistent);
            ResetAssetsModuleTags();

            InitAssetsCustomizedLocations(isPersistent);
            ResetAssetsCustomizedLocations();

            InitEmailSmsSetup(isPersistent);
            ResetAssetsEmailSmsSetup();

            InitAssetsCarParkColors(isPersistent);
            ResetAssetsCarParkColors();

            InitAssetsSofia(isPersistent);
            ResetAssetsSofia();

            InitAssetsSentilo(isPersistent);
            ResetAssetsSentilo();

            InitAssetsHttpPort(isPersistent); 
            ResetAssetsHttpPort();
        }

        #region SystemInformation
        /// <summary>
        /// Creates eleven string assets and then registers them; each must be added for its
        /// property below to find it.
        /// </summary>
        void InitAssetsSystemInformation(bool isPersistent)
        {
            var currentProjectName = new AssetString(AssetNames.AssetCurrentProjectName, isPersistent);
            var customerAddress = new AssetString(AssetNames.AssetCustomerAddress, isPersistent);
            var customerCity = new AssetString(AssetNames.AssetCustomerCity, isPersistent);
            var customerContactPerson = new AssetString(AssetNames.AssetCustomerContactPerson, isPersistent);
            var customerCountry = new AssetString(AssetNames.AssetCustomerCountry, isPersistent);
            var customerEmail = new AssetString(AssetNames.AssetCustomerEmail, isPersistent);
            var customerName = new AssetString(AssetNames.AssetCustomerName, isPersistent);
            var customerOrderInformation = new AssetString(AssetNames.AssetCustomerOrderInformation, isPersistent);
            var customerPhone = new AssetString(AssetNames.AssetCustomerPhone, isPersistent);
            var customerPostal = new AssetString(AssetNames.AssetCustomerPostal, isPersistent);
            var customerWebPage = new AssetString(AssetNames.AssetCustomerWebPage, isPersistent);

            AddManagedAsset(currentProjectName);
            AddManagedAsset(customerAddress);
            AddManagedAsset(customerCity);
            AddManagedAsset(customerContactPerson);
            AddManagedAsset(customerCountry);
            AddManagedAsset(customerEmail);
            AddManagedAsset(customerName);
            AddManagedAsset(customerOrderInformation);
            AddManagedAsset(customerPhone);
            AddManagedAsset(customerPostal);
            AddManagedAsset(customerWebPage);
        }

        /// <summary>
        /// Every field defaults to the empty string; no length or format limit is set here.
        /// </summary>
        void ResetAssetsSystemInformation()
        {
            CurrentProjectName.SetDefault("");
            CustomerAddress.SetDefault("");
            CustomerCity.SetDefault("");
            CustomerContactPerson.SetDefault("");
            CustomerCountry.SetDefault("");
            CustomerEmail.SetDefault("");
            CustomerName.SetDefault("");
            CustomerOrderInformation.SetDefault("");
            CustomerPhone.SetDefault("");
            CustomerPostal.SetDefault("");
            CustomerWebPage.SetDefault("");
        }

        /// <summary>
        /// Each getter repeats the name lookup on every access and casts with as, so it yields null
        /// rather than throwing when the asset is missing or registered as another type.
        /// </summary>
        public AssetString CurrentProjectName { get { return (GetManagedAsset(AssetNames.AssetCurrentProjectName) as AssetString); } }
        public AssetString CustomerAddress { get { return (GetManagedAsset(AssetNames.AssetCustomerAddress) as AssetString); } }
        public AssetString CustomerCity { get { return (GetManagedAsset(AssetNames.AssetCustomerCity) as AssetString); } }
        public AssetString CustomerContactPerson { get { return (GetManagedAsset(AssetNames.AssetCustomerContactPerson) as AssetString); } }
        public AssetString CustomerCountry { get { return (GetManagedAsset(AssetNames.AssetCustomerCountry) as AssetString); } }
        public AssetString CustomerEmail { get { return (GetManagedAsset(AssetNames.AssetCustomerEmail) as AssetString); } }
        public AssetString CustomerName { get { return (GetManagedAsset(AssetNames.AssetCustomerName) as AssetString); } }
        public AssetString CustomerOrderInformation { get { return (GetManagedAsset(AssetNames.AssetCustomerOrderInformation) as AssetString); } }
        public AssetString CustomerPhone { get { return (GetManagedAsset(AssetNames.AssetCustomerPhone) as AssetString); } }
        public AssetString CustomerPostal { get { return (GetManagedAsset(AssetNames.AssetCustomerPostal) as AssetString); } }
        public AssetString CustomerWebPage { get { return (GetManagedAsset(AssetNames.AssetCustomerWebPage) as AssetString); } }
        #endregion

        #region CommunicationSettings
        /// <summary>
        /// Registers 21 assets in three blocks: four for Modbus TCP, seven for the serial line and
        /// per-module and per-function defaults, ten for modem and PPP settings. Baud rate, parity
        /// and stop bits are string assets, so this model puts no numeric bounds on them.
        /// </summary>
        void InitAssetsCommunicationSettings(bool isPersistent)
        {
            var isModbusTcpIpEnabled = new AssetBool(AssetNames.AssetIsModbusTcpIpEnabled, isPersistent);
            var isDataModbusInvertedEnabled = new AssetBool(AssetNames.AssetIsDataModbusInvertedEnabled, isPersistent);
            var modbusPortTCP = new AssetInt(AssetNames.AssetModbusPortTCP, isPersistent);
            var modbusId = new AssetInt(AssetNames.AssetModbusId, isPersistent);

            var isModbusRTUEnabled = new AssetBool(AssetNames.AssetIsModbusRTUEnabled, isPersistent);
            var isDataModbusRTUInvertedEnabled = new AssetBool(AssetNames.AssetIsDataModbusRTUInvertedEnabled, isPersistent);
            var modbusBaudRate = new AssetString(AssetNames.AssetModbusBaudRate, isPersistent);
            var modbusParity = new AssetString(AssetNames.AssetModbusParity, isPersistent);
            var modbusStopBit = new AssetString(AssetNames.AssetModbusStopBit, isPersistent);
            var isModuleDefaultEnabledInModbus = new AssetBool(AssetNames.AssetIsModuleDefaultEnabledInModbus, isPersistent);
            var isFunctionDefaultEnabledInModbus = new AssetBool(AssetNames.AssetIsFunctionDefaultEnabledInModbus, isPersistent);

            var modemActivationType = new AssetString(AssetNames.AssetModemActivationType, isPersistent);
            var modemType = new AssetString(AssetNames.AssetModemType, isPersistent);
            var modemPeriodicReset = new AssetString(AssetNames.AssetModemPeriodicReset, isPersistent);
            var modemPingReset = new AssetBool(AssetNames.AssetModemPingReset, isPersistent);
            var modemPingResetHost = new AssetString(AssetNames.AssetModemPingResetHost, isPersistent);
            var modem4G = new AssetBool(AssetNames.AssetModem4G, isPersistent);
            var pppModemAPN = new AssetString(AssetNames.AssetPPPModemAPN, isPersistent);
            var pppModemConnectionNumber = new AssetString(AssetNames.AssetPPPModemConnectionNumber, isPersistent);
            var pppModemUsername = new AssetString(AssetNames.AssetPPPModemUsername, isPersistent);
            var pppModemPassword = new AssetString(AssetNames.AssetPPPModemPassword, isPersistent);

            AddManagedAsset(isModbusTcpIpEnabled);
            AddManagedAsset(isDataModbusInvertedEnabled);
            AddManagedAsset(modbusPortTCP);
            AddManagedAsset(modbusId);

            AddManagedAsset(isModbusRTUEnabled);
            AddManagedAsset(isDataModbusRTUInvertedEnabled);
            AddManagedAsset(modbusBaudRate);
            AddManagedAsset(modbusParity);
            AddManagedAsset(modbusStopBit);
            AddManagedAsset(isModuleDefaultEnabledInModbus);
            AddManagedAsset(isFunctionDefaultEnabledInModbus);

            AddManagedAsset(modemActivationType);
            AddManagedAsset(modemType);
            AddManagedAsset(modemPeriodicReset);
            AddManagedAsset(modemPingReset);
            AddManagedAsset(modemPingResetHost);
            AddManagedAsset(modem4G);
            AddManagedAsset(pppModemAPN);
            AddManagedAsset(pppModemConnectionNumber);
            AddManagedAsset(pppModemUsername);
            AddManagedAsset(pppModemPassword);
        }
        /// <summary>
        /// Both Modbus transports start disabled. Integer assets take three arguments that, in
        /// every call in this file, read as lower bound, upper bound and default, since the third
        /// always lies between the other two.
        /// </summary>
        void ResetAssetsCommunicationSettings()
        {
            IsModbusTcpIpEnabled.SetDefault(false);
            IsDataModbusInvertedEnabled.SetDefault(false);
            // The TCP port accepts 0 to 65535 and starts at 502; the unit address accepts 0 to 250
            // and starts at 1.
            ModbusPortTCP.SetDefault(0, 65535, 502);
            ModbusId.SetDefault(0, 250, 1);

            IsModbusRTUEnabled.SetDefault(false);
            IsDataModbusRTUInvertedEnabled.SetDefault(false);
            // These strings default to "9600", "None" and "1"; as plain text, any other value can
            // also be stored.
            ModbusBaudRate.SetDefault("9600");
            ModbusParity.SetDefault("None");
            ModbusStopBit.SetDefault("1");
            IsModuleDefaultEnabledInModbus.SetDefault(false);
            IsFunctionDefaultEnabledInModbus.SetDefault(false);

            // Modem defaults come from CommonReference constants rather than literals, so changing
            // those constants changes the default of every model created or reset afterwards.
            ModemActivationType.SetDefault(CommonReference.ModemActivationType.Eth0Check);
            ModemType.SetDefault(CommonReference.ModemType.NO_MODEM);
            // Two-argument string defaults pair a value with a unit name: here "0" with the text
            // of MeasureUnits.Hours.
            ModemPeriodicReset.SetDefault("0", MeasureUnits.Hours.ToString());
            ModemPingReset.SetDefault(false);
            ModemPingResetHost.SetDefault("");
            Modem4G.SetDefault(false);
            PPPModemAPN.SetDefault("");
            PPPModemConnectionNumber.SetDefault("");
            PPPModemUsername.SetDefault("");
            PPPModemPassword.SetDefault("");
        }

        /// <summary>
        /// The Modbus id getter is listed before the port getter, the reverse of registration; the
        /// order of getters has no effect, since each does its own lookup.
        /// </summary>
        public AssetBool IsModbusTcpIpEnabled { get { return (GetManagedAsset(AssetNames.AssetIsModbusTcpIpEnabled) as AssetBool); } }
        public AssetBool IsDataModbusInvertedEnabled { get { return (GetManagedAsset(AssetNames.AssetIsDataModbusInvertedEnabled) as AssetBool); } }
        public AssetInt ModbusId { get { return (GetManagedAsset(AssetNames.AssetModbusId) as AssetInt); } }
        public AssetInt ModbusPortTCP { get { return (GetManagedAsset(AssetNames.AssetModbusPortTCP) as AssetInt); } }

        public AssetBool IsModbusRTUEnabled { get { return (GetManagedAsset(AssetNames.AssetIsModbusRTUEnabled) as AssetBool); } }
        public AssetBool IsDataModbusRTUInvertedEnabled { get { return (GetManagedAsset(AssetNames.AssetIsDataModbusRTUInvertedEnabled) as AssetBool); } }
        public AssetString ModbusBaudRate { get { return (GetManagedAsset(AssetNames.AssetModbusBaudRate) as AssetString); } }
        public AssetString ModbusParity { get { return (GetManagedAsset(AssetNames.AssetModbusParity) as AssetString); } }
        public AssetString ModbusStopBit { get { return (GetManagedAsset(AssetNames.AssetModbusStopBit) as AssetString); } }
        public AssetBool IsModuleDefaultEnabledInModbus { get { return (GetManagedAsset(AssetNames.AssetIsModuleDefaultEnabledInModbus) as AssetBool); } }
        public AssetBool IsFunctionDefaultEnabledInModbus { get { return (GetManagedAsset(AssetNames.AssetIsFunctionDefaultEnabledInModbus) as AssetBool); } }

        public AssetString ModemActivationType { get { return (GetManagedAsset(AssetNames.AssetModemActivationType) as AssetString); } }
        public AssetString ModemType { get { return (GetManagedAsset(AssetNames.AssetModemType) as AssetString); } }
        public AssetString ModemPeriodicReset { get { return (GetManagedAsset(AssetNames.AssetModemPeriodicReset) as AssetString); } }
        public AssetBool ModemPingReset { get { return (GetManagedAsset(AssetNames.AssetModemPingReset) as AssetBool); } }
        public AssetString ModemPingResetHost { get { return (GetManagedAsset(AssetNames.AssetModemPingResetHost) as AssetString); } }
        public AssetBool Modem4G { get { return (GetManagedAsset(AssetNames.AssetModem4G) as AssetBool); } }
        public AssetString PPPModemAPN { get { return (GetManagedAsset(AssetNames.AssetPPPModemAPN) as AssetString); } }
        public AssetString PPPModemConnectionNumber { get { return (GetManagedAsset(AssetNames.AssetPPPModemConnectionNumber) as AssetString); } }
        public AssetString PPPModemUsername { get { return (GetManagedAsset(AssetNames.AssetPPPModemUsername) as AssetString); } }
        public AssetString PPPModemPassword { get { return (GetManagedAsset(AssetNames.AssetPPPModemPassword) as AssetString); } }
        #endregion

        #region BacnetSettings
        /// <summary>
        /// Registers 19 assets: an identifier and eight instance-start integers, a flag for using
        /// analogue values instead of analogue inputs, a BBMD switch with three address and three
        /// mask strings, a password and a device name.
        /// </summary>
        void InitAssetsBacnetSettings(bool isPersistent)
        {
            var sBWebIdentifier = new AssetInt(AssetNames.AssetSBWebIdentifier, isPersistent);
            var binaryInputInstanceStart = new AssetInt(AssetNames.AssetBinaryInputInstanceStart, isPersistent);
            var binaryOutputInstanceStart = new AssetInt(AssetNames.AssetBinaryOutputInstanceStart, isPersistent);
            var analogInputInstanceStart = new AssetInt(AssetNames.AssetAnalogInputInstanceStart, isPersistent);
            var analogOutputInstanceStart = new AssetInt(AssetNames.AssetAnalogOutputInstanceStart, isPersistent);
            var multistateOutputInstanceStart = new AssetInt(AssetNames.AssetMultistateOutputInstanceStart, isPersistent);
            var multistateInputInstanceStart = new AssetInt(AssetNames.AssetMultistateInputInstanceStart, isPersistent);
            var bitStringInputStart = new AssetInt(AssetNames.AssetBitStringInputStart, isPersistent);
            var analogueValueStart = new AssetInt(AssetNames.AssetAnalogueValueStart, isPersistent);
            var useAnalogueValueInsteadAnalogueInput = new AssetBool(AssetNames.AssetUseAnalogueValueInsteadAnalogueInput, isPersistent);
            var enableBBMD = new AssetBool(AssetNames.AssetEnableBBMD, isPersistent);
            var ipAddBBMD = new AssetString(AssetNames.AssetIpAddBBMD, isPersistent);
            var ipAddBBMD2 = new AssetString(AssetNames.AssetIpAddBBMD2, isPersistent);
            var ipAddBBMD3 = new AssetString(AssetNames.AssetIpAddBBMD3, isPersistent);
            var subnetMaskAddBBMD = new AssetString(AssetNames.AssetSubnetMaskAddBBMD, isPersistent);
            var subnetMaskAddBBMD2 = new AssetString(AssetNames.AssetSubnetMaskAddBBMD2, isPersistent);
            var subnetMaskAddBBMD3 = new AssetString(AssetNames.AssetSubnetMaskAddBBMD3, isPersistent);
            var deviceComunicationControlPassword = new AssetString(AssetNames.AssetDeviceComunicationControlPassword, isPersistent);
            var bacnetDeviceName = new AssetString(AssetNames.AssetBacnetDeviceName, isPersistent);

            AddManagedAsset(sBWebIdentifier);
            AddManagedAsset(binaryInputInstanceStart);
            AddManagedAsset(binaryOutputInstanceStart);
            AddManagedAsset(analogInputInstanceStart);
            AddManagedAsset(analogOutputInstanceStart);
            AddManagedAsset(multistateOutputInstanceStart);
            AddManagedAsset(multistateInputInstanceStart);
            AddManagedAsset(bitStringInputStart);
            AddManagedAsset(analogueValueStart);
            AddManagedAsset(useAnalogueValueInsteadAnalogueInput);
            AddManagedAsset(enableBBMD);
            AddManagedAsset(ipAddBBMD);
            AddManagedAsset(ipAddBBMD2);
            AddManagedAsset(ipAddBBMD3);
            AddManagedAsset(subnetMaskAddBBMD);
            AddManagedAsset(subnetMaskAddBBMD2);
            AddManagedAsset(subnetMaskAddBBMD3);
            AddManagedAsset(deviceComunicationControlPassword);
            AddManagedAsset(bacnetDeviceName);
        }

        /// <summary>
        /// The identifier accepts 0 to 4194303 and starts at 5000, while every instance start
        /// accepts 0 to 4194302 and starts at 0, one less at the top than the identifier.
        /// </summary>
        void ResetAssetsBacnetSettings()
        {
            SBWebIdentifier.SetDefault(0, 4194303, 5000);
            BinaryInputInstanceStart.SetDefault(0, 4194302, 0);
            BinaryOutputInstanceStart.SetDefault(0, 4194302, 0);
            AnalogInputInstanceStart.SetDefault(0, 4194302, 0);
            AnalogOutputInstanceStart.SetDefault(0, 4194302, 0);
            MultistateOutputInstanceStart.SetDefault(0, 4194302, 0);
            MultistateInputInstanceStart.SetDefault(0, 4194302, 0);
            BitStringInputStart.SetDefault(0, 4194302, 0);
            AnalogueValueStart.SetDefault(0, 4194302, 0);
            UseAnalogueValueInsteadAnalogueInput.SetDefault(false);
            EnableBBMD.SetDefault(false);
            // BBMD addresses and masks start empty; being strings, their format is not checked by
            // this model.
            IpAddBBMD.SetDefault("");
            IpAddBBMD2.SetDefault("");
            IpAddBBMD3.SetDefault("");
            SubnetMaskAddBBMD.SetDefault("");
            SubnetMaskAddBBMD2.SetDefault("");
            SubnetMaskAddBBMD3.SetDefault("");
            DeviceComunicationControlPassword.SetDefault("");
            // The device name default is a fixed literal, the only non-empty string default in
            // this group.
            BacnetDeviceName.SetDefault("UWP30RSEXXX Universal Web Platform");
        }

        /// <summary>
        /// Getters keep the same names as their asset keys here, so each reads the asset created
        /// under its own constant.
        /// </summary>
        public AssetInt SBWebIdentifier { get { return (GetManagedAsset(AssetNames.AssetSBWebIdentifier) as AssetInt); } }
        public AssetInt BinaryInputInstanceStart { get { return (GetManagedAsset(AssetNames.AssetBinaryInputInstanceStart) as AssetInt); } }
        public AssetInt BinaryOutputInstanceStart { get { return (GetManagedAsset(AssetNames.AssetBinaryOutputInstanceStart) as AssetInt); } }
        public AssetInt AnalogInputInstanceStart { get { return (GetManagedAsset(AssetNames.AssetAnalogInputInstanceStart) as AssetInt); } }
        public AssetInt AnalogOutputInstanceStart { get { return (GetManagedAsset(AssetNames.AssetAnalogOutputInstanceStart) as AssetInt); } }
        public AssetInt MultistateOutputInstanceStart { get { return (GetManagedAsset(AssetNames.AssetMultistateOutputInstanceStart) as AssetInt); } }
        public AssetInt MultistateInputInstanceStart { get { return (GetManagedAsset(AssetNames.AssetMultistateInputInstanceStart) as AssetInt); } }
        public AssetInt BitStringInputStart { get { return (GetManagedAsset(AssetNames.AssetBitStringInputStart) as AssetInt); } }
        public AssetInt AnalogueValueStart { get { return (GetManagedAsset(AssetNames.AssetAnalogueValueStart) as AssetInt); } }
        public AssetBool UseAnalogueValueInsteadAnalogueInput { get { return (GetManagedAsset(AssetNames.AssetUseAnalogueValueInsteadAnalogueInput) as AssetBool); } }
        public AssetBool EnableBBMD { get { return (GetManagedAsset(AssetNames.AssetEnableBBMD) as AssetBool); } }
        public AssetString IpAddBBMD { get { return (GetManagedAsset(AssetNames.AssetIpAddBBMD) as AssetString); } }
        public AssetString IpAddBBMD2 { get { return (GetManagedAsset(AssetNames.AssetIpAddBBMD2) as AssetString); } }
        public AssetString IpAddBBMD3 { get { return (GetManagedAsset(AssetNames.AssetIpAddBBMD3) as AssetString); } }
        public AssetString SubnetMaskAddBBMD { get { return (GetManagedAsset(AssetNames.AssetSubnetMaskAddBBMD) as AssetString); } }
        public AssetString SubnetMaskAddBBMD2 { get { return (GetManagedAsset(AssetNames.AssetSubnetMaskAddBBMD2) as AssetString); } }
        public AssetString SubnetMaskAddBBMD3 { get { return (GetManagedAsset(AssetNames.AssetSubnetMaskAddBBMD3) as AssetString); } }
        public AssetString DeviceComunicationControlPassword { get { return (GetManagedAsset(AssetNames.AssetDeviceComunicationControlPassword) as AssetString); } }
        public AssetString BacnetDeviceName { get { return (GetManagedAsset(AssetNames.AssetBacnetDeviceName) as AssetString); } }
        #endregion

        #region AdvancedSettings
        /// <summary>
        /// Registers 18 assets of four kinds: intervals stored as strings with a unit, bounded
        /// integers, flags, and one date-time.
        /// </summary>
        void InitAssetsAdvancedSettings(bool isPersistent)
        {
            var databaseLoggingInterval = new AssetString(AssetNames.AssetDatabaseLoggingInterval, isPersistent);
            var dmdTime = new AssetString(AssetNames.AssetDmdTime, isPersistent);
            var shutdownRestoreInterval = new AssetInt(AssetNames.AssetShutdownRestoreInterval, isPersistent);
            var analogueOutputUpdate = new AssetString(AssetNames.AssetAnalogueOutputUpdate, isPersistent);
            var temperatureScale = new AssetInt(AssetNames.AssetTemperatureScale, isPersistent);
            var systemLanguage = new AssetString(AssetNames.AssetSystemLanguage, isPersistent);
            var upgradeDelay = new AssetBool(AssetNames.AssetUpgradeDelay, isPersistent);
            var upgradeDelayDateTime = new AssetDateTime(AssetNames.AssetUpgradeDelayDateTime, isPersistent);
            var delayTimeForSH2RE16A4 = new AssetInt(AssetNames.AssetDelayTimeForSH2RE16A4, isPersistent);
            var disableLiveAnimations = new AssetBool(AssetNames.AssetDisableLiveAnimations, isPersistent);
            var enableSimpleLive = new AssetBool(AssetNames.AssetEnableSimpleLive, isPersistent);
            var enableCompatibilityMode = new AssetBool(AssetNames.AssetEnableCompatibilityMode, isPersistent);
            var enableCompileVersioning = new AssetBool(AssetNames.AssetEnableCompileVersioning, isPersistent);
            var co2CalibrationEnable = new AssetBool(AssetNames.AssetCo2CalibrationEnable, isPersistent);
            var co2CalibrationDaysPeriod = new AssetInt(AssetNames.AssetCo2CalibrationDaysPeriod, isPersistent);
            var co2CalibrationPpmMinLevel = new AssetInt(AssetNames.AssetCo2CalibrationPpmMinLevel, isPersistent);
            var co2CalibrationMinSamples = new AssetInt(AssetNames.AssetCo2CalibrationMinSamples, isPersistent);
            var isMasterInputFilterEnabled = new AssetBool(AssetNames.AssetIsMasterInputFilterEnabled, isPersistent);

            AddManagedAsset(databaseLoggingInterval);
            AddManagedAsset(dmdTime);
            AddManagedAsset(shutdownRestoreInterval);
            AddManagedAsset(analogueOutputUpdate);
            AddManagedAsset(temperatureScale);
            AddManagedAsset(systemLanguage);
            AddManagedAsset(upgradeDelay);
            AddManagedAsset(upgradeDelayDateTime);
            AddManagedAsset(delayTimeForSH2RE16A4);
            AddManagedAsset(disableLiveAnimations);
            AddManagedAsset(enableSimpleLive);
            AddManagedAsset(enableCompatibilityMode);
            AddManagedAsset(enableCompileVersioning);
            AddManagedAsset(co2CalibrationEnable);
            AddManagedAsset(co2CalibrationDaysPeriod);
            AddManagedAsset(co2CalibrationPpmMinLevel);
            AddManagedAsset(co2CalibrationMinSamples);
            AddManagedAsset(isMasterInputFilterEnabled);
        }

        void ResetAssetsAdvancedSettings()
        {
            // 5.ToString() yields "5", the same text DmdTime gets from its literal, so both
            // intervals start as the string "5" with the unit Minutes.
            DatabaseLoggingInterval.SetDefault(5.ToString(), MeasureUnits.Minutes.ToString());
            DmdTime.SetDefault("5", MeasureUnits.Minutes.ToString());
            // Four-argument integer defaults add a unit: the restore interval ranges from 0 to
            // 1440 minutes, 24 hours, and starts at 240, four hours.
            ShutdownRestoreInterval.SetDefault(0, 1440, 240, MeasureUnits.Minutes.ToString());
            // The string asset takes its default from a CommonReference constant, paired with the
            // Minutes unit like the two intervals above.
            AnalogueOutputUpdate.SetDefault(CommonReference.AnalogueOutputUpdate.Off, MeasureUnits.Minutes.ToString());
            // Only two values, 0 and 1, are allowed, and 0 is the default.
            TemperatureScale.SetDefault(0, 1, 0);
            // The language default comes from Localization.SystemLanguage.Default rather than a
            // literal.
            SystemLanguage.SetDefault(Localization.SystemLanguage.Default);
            UpgradeDelay.SetDefault(false);
            // DateTime.Now is read each time this runs, so every reset, including the one inside
            // InitAssets, stamps the current local time; the bounds span the whole DateTime range
            // and the unit is empty.
            UpgradeDelayDateTime.SetDefault(DateTime.MinValue, DateTime.MaxValue, DateTime.Now, String.Empty);
            // Range 0 to 5 with unit Seconds, starting at 0.
            DelayTimeForSH2RE16A4.SetDefault(0, 5, 0, MeasureUnits.Seconds.ToString());
            DisableLiveAnimations.SetDefault(false);
            EnableSimpleLive.SetDefault(false);
            EnableCompatibilityMode.SetDefault(false);
            EnableCompileVersioning.SetDefault(false);
            Co2CalibrationEnable.SetDefault(false);
            // Calibration bounds: period 0 to 127 with default 1, level 350 to 1000 with default
            // 400, samples 0 to 100000 with default 1000. The level is the only integer in this
            // model whose lower bound is neither 0 nor -1.
            Co2CalibrationDaysPeriod.SetDefault(0, 127, 1);
            Co2CalibrationPpmMinLevel.SetDefault(350, 1000, 400);
            Co2CalibrationMinSamples.SetDefault(0, 100000, 1000);
            IsMasterInputFilterEnabled.SetDefault(false);
        }

        /// <summary>
        /// Interval getters return string assets, so callers read numeric text and convert it
        /// themselves.
        /// </summary>
        public AssetString DatabaseLoggingInterval { get { return (GetManagedAsset(AssetNames.AssetDatabaseLoggingInterval) as AssetString); } }
        public AssetString DmdTime { get { return (GetManagedAsset(AssetNames.AssetDmdTime) as AssetString); } }
        public AssetInt ShutdownRestoreInterval { get { return (GetManagedAsset(AssetNames.AssetShutdownRestoreInterval) as AssetInt); } }
        public AssetString AnalogueOutputUpdate { get { return (GetManagedAsset(AssetNames.AssetAnalogueOutputUpdate) as AssetString); } }
        public AssetInt TemperatureScale { get { return (GetManagedAsset(AssetNames.AssetTemperatureScale) as AssetInt); } }
        public AssetString SystemLanguage { get { return (GetManagedAsset(AssetNames.AssetSystemLanguage) as AssetString); } }
        public AssetBool UpgradeDelay { get { return (GetManagedAsset(AssetNames.AssetUpgradeDelay) as AssetBool); } }
        public AssetDateTime UpgradeDelayDateTime { get { return (GetManagedAsset(AssetNames.AssetUpgradeDelayDateTime) as AssetDateTime); } }
        public AssetInt DelayTimeForSH2RE16A4 { get { return (GetManagedAsset(AssetNames.AssetDelayTimeForSH2RE16A4) as AssetInt); } }
        public AssetBool DisableLiveAnimations { get { return (GetManagedAsset(AssetNames.AssetDisableLiveAnimations) as AssetBool); } }
        public AssetBool EnableSimpleLive { get { return (GetManagedAsset(AssetNames.AssetEnableSimpleLive) as AssetBool); } }
        public AssetBool EnableCompatibilityMode { get { return (GetManagedAsset(AssetNames.AssetEnableCompatibilityMode) as AssetBool); } }
        public AssetBool EnableCompileVersioning { get { return (GetManagedAsset(AssetNames.AssetEnableCompileVersioning) as AssetBool); } }
        public AssetBool Co2CalibrationEnable { get { return (GetManagedAsset(AssetNames.AssetCo2CalibrationEnable) as AssetBool); } }
        public AssetInt Co2CalibrationDaysPeriod { get { return (GetManagedAsset(AssetNames.AssetCo2CalibrationDaysPeriod) as AssetInt); } }
        public AssetInt Co2CalibrationPpmMinLevel { get { return (GetManagedAsset(AssetNames.AssetCo2CalibrationPpmMinLevel) as AssetInt); } }
        public AssetInt Co2CalibrationMinSamples { get { return (GetManagedAsset(AssetNames.AssetCo2CalibrationMinSamples) as AssetInt); } }
        public AssetBool IsMasterInputFilterEnabled { get { return (GetManagedAsset(AssetNames.AssetIsMasterInputFilterEnabled) as AssetBool); } }
        #endregion

        #region ModuleTags
        /// <summary>
        /// Registers one string tag per module kind, 21 in all; ResetAssetsModuleTags sets each to
        /// the empty string, and nothing here requires tags to differ from one another.
        /// </summary>
        void InitAssetsModuleTags(bool isPersistent)
        {
            var tagANALOGUEOUTPUT = new AssetString(AssetNames.AssetTagANALOGUEOUTPUT, isPersistent);
            var tagANALOGUEINPUT = new AssetString(AssetNames.AssetTagANALOGUEINPUT, isPersistent);
            var tagDIMMER = new AssetString(AssetNames.AssetTagDIMMER, isPersistent);
            var tagHUMSENSOR = new AssetString(AssetNames.AssetTagHUMSENSOR, isPersistent);
            var tagINPUTMODULE = new AssetString(AssetNames.AssetTagINPUTMODULE, isPersistent);
            var tagIOMODULE = new AssetString(AssetNames.AssetTagIOMODULE, isPersistent);
            var tagKEYPAD = new AssetString(AssetNames.AssetTagKEYPAD, isPersistent);
            var tagLUXSENSOR = new AssetString(AssetNames.AssetTagLUXSENSOR, isPersistent);
            var tagMASTERGENERATOR = new AssetString(AssetNames.AssetTagMASTERGENERATOR, isPersistent);
            var tagPIR = new AssetString(AssetNames.AssetTagPIR, isPersistent);
            var tagRELAYMODULE = new AssetString(AssetNames.AssetTagRELAYMODULE, isPersistent);
            var tagROLLERBLINDMODULE = new AssetString(AssetNames.AssetTagROLLERBLINDMODULE, isPersistent);
            var tagSMOKESENSOR = new AssetString(AssetNames.AssetTagSMOKESENSOR, isPersistent);
            var tagSWITCH = new AssetString(AssetNames.AssetTagSWITCH, isPersistent);
            var tagTEMPDISPLAY = new AssetString(AssetNames.AssetTagTEMPDISPLAY, isPersistent);
            var tagTEMPSENSOR = new AssetString(AssetNames.AssetTagTEMPSENSOR, isPersistent);
            var tagTRIACMODULE = new AssetString(AssetNames.AssetTagTRIACMODULE, isPersistent);
            var tagWATERSENSOR = new AssetString(AssetNames.AssetTagWATERSENSOR, isPersistent);
            var tagWINDSENSOR = new AssetString(AssetNames.AssetTagWINDSENSOR, isPersistent);
            var tagWIRELESSBASE = new AssetString(AssetNames.AssetTagWIRELESSBASE, isPersistent);
            var tagCARPARK = new AssetString(AssetNames.AssetTagCARPARK, isPersistent);

            AddManagedAsset(tagANALOGUEOUTPUT);
            AddManagedAsset(tagANALOGUEINPUT);
            AddManagedAsset(tagDIMMER);
            AddManagedAsset(tagHUMSENSOR);
            AddManagedAsset(tagINPUTMODULE);
            AddManagedAsset(tagIOMODULE);
            AddManagedAsset(tagKEYPAD);
            AddManagedAsset(tagLUXSENSOR);
            AddManagedAsset(tagMASTERGENERATOR);
            AddManagedAsset(tagPIR);
            AddManagedAsset(tagRELAYMODULE);
            AddManagedAsset(tagROLLERBLINDMODULE);
            AddManagedAsset(tagSMOKESENSOR);
            AddManagedAsset(tagSWITCH);
            AddManagedAsset(tagTEMPDISPLAY);
            AddManagedAsset(tagTEMPSENSOR);
            AddManagedAsset(tagTRIACMODULE);
            AddManagedAsset(tagWATERSENSOR);
            AddManagedAsset(tagWINDSENSOR);
            AddManagedAsset(tagWIRELESSBASE);
            AddManagedAsset(tagCARPARK);
        }

        void ResetAssetsModuleTags()
        {
            TagANALOGUEOUTPUT.SetDefault("");
            TagANALOGUEINPUT.SetDefault("");
            TagDIMMER.SetDefault("");
            TagHUMSENSOR.SetDefault("");
            TagINPUTMODULE.SetDefault("");
            TagIOMODULE.SetDefault("");
            TagKEYPAD.SetDefault("");
            TagLUXSENSOR.SetDefault("");
            TagMASTERGENERATOR.SetDefault("");
            TagPIR.SetDefault("");
            TagRELAYMODULE.SetDefault("");
            TagROLLERBLINDMODULE.SetDefault("");
            TagSMOKESENSOR.SetDefault("");
            TagSWITCH.SetDefault("");
            TagTEMPDISPLAY.SetDefault("");
            TagTEMPSENSOR.SetDefault("");
            TagTRIACMODULE.SetDefault("");
            TagWATERSENSOR.SetDefault("");
            TagWINDSENSOR.SetDefault("");
            TagWIRELESSBASE.SetDefault("");
            TagCARPARK.SetDefault("");
        }

        /// <summary>
        /// One getter per tag, using the same constant as its Init line.
        /// </summary>
        public AssetString TagANALOGUEOUTPUT { get { return (GetManagedAsset(AssetNames.AssetTagANALOGUEOUTPUT) as AssetString); } }
        public AssetString TagANALOGUEINPUT { get { return (GetManagedAsset(AssetNames.AssetTagANALOGUEINPUT) as AssetString); } }
        public AssetString TagDIMMER { get { return (GetManagedAsset(AssetNames.AssetTagDIMMER) as AssetString); } }
        public AssetString TagHUMSENSOR { get { return (GetManagedAsset(AssetNames.AssetTagHUMSENSOR) as AssetString); } }
        public AssetString TagINPUTMODULE { get { return (GetManagedAsset(AssetNames.AssetTagINPUTMODULE) as AssetString); } }
        public AssetString TagIOMODULE { get { return (GetManagedAsset(AssetNames.AssetTagIOMODULE) as AssetString); } }
        public AssetString TagKEYPAD { get { return (GetManagedAsset(AssetNames.AssetTagKEYPAD) as AssetString); } }
        public AssetString TagLUXSENSOR { get { return (GetManagedAsset(AssetNames.AssetTagLUXSENSOR) as AssetString); } }
        public AssetString TagMASTERGENERATOR { get { return (GetManagedAsset(AssetNames.AssetTagMASTERGENERATOR) as AssetString); } }
        public AssetString TagPIR { get { return (GetManagedAsset(AssetNames.AssetTagPIR) as AssetString); } }
        public AssetString TagRELAYMODULE { get { return (GetManagedAsset(AssetNames.AssetTagRELAYMODULE) as AssetString); } }
        public AssetString TagROLLERBLINDMODULE { get { return (GetManagedAsset(AssetNames.AssetTagROLLERBLINDMODULE) as AssetString); } }
        public AssetString TagSMOKESENSOR { get { return (GetManagedAsset(AssetNames.AssetTagSMOKESENSOR) as AssetString); } }
        public AssetString TagSWITCH { get { return (GetManagedAsset(AssetNames.AssetTagSWITCH) as AssetString); } }
        public AssetString TagTEMPDISPLAY { get { return (GetManagedAsset(AssetNames.AssetTagTEMPDISPLAY) as AssetString); } }
        public AssetString TagTEMPSENSOR { get { return (GetManagedAsset(AssetNames.AssetTagTEMPSENSOR) as AssetString); } }
        public AssetString TagTRIACMODULE { get { return (GetManagedAsset(AssetNames.AssetTagTRIACMODULE) as AssetString); } }
        public AssetString TagWATERSENSOR { get { return (GetManagedAsset(AssetNames.AssetTagWATERSENSOR) as AssetString); } }
        public AssetString TagWINDSENSOR { get { return (GetManagedAsset(AssetNames.AssetTagWINDSENSOR) as AssetString); } }
        public AssetString TagWIRELESSBASE { get { return (GetManagedAsset(AssetNames.AssetTagWIRELESSBASE) as AssetString); } }
        public AssetString TagCARPARK { get { return (GetManagedAsset(AssetNames.AssetTagCARPARK) as AssetString); } }
        #endregion

        #region CustomizedLocations
        /// <summary>
        /// A single list asset holds every user-defined location, so resetting it drops all entries
        /// at once.
        /// </summary>
        void InitAssetsCustomizedLocations(bool isPersistent)
        {
            AssetCustomizedLocation customizedLocations = new AssetCustomizedLocation(AssetNames.AssetCustomizedLocations, isPersistent);
            AddManagedAsset(customizedLocations);
        }

        /// <summary>
        /// Calls the internal SetDefault, which empties the list.
        /// </summary>
        void ResetAssetsCustomizedLocations()
        {
            CustomizedLocations.SetDefault();
        }

        /// <summary>
        /// Returns the nested asset type, so callers reach DefinedLocationInfos directly and edit
        /// the list in place.
        /// </summary>
        public AssetCustomizedLocation CustomizedLocations { get { return (GetManagedAsset(AssetNames.AssetCustomizedLocations) as AssetCustomizedLocation); } }
        #endregion

        #region EmailSmsSetup
        /// <summary>
        /// Registers six assets: five strings for sender, server, credentials and subject, and one
        /// SSL flag.
        /// </summary>
        void InitEmailSmsSetup(bool isPersistent)
        {
            var senderName = new AssetString(AssetNames.AssetSenderName, isPersistent);
            var serverSMTP = new AssetString(AssetNames.AssetServerSMTP, isPersistent);
            var usernameServerSMTP = new AssetString(AssetNames.AssetUsernameServerSMTP, isPersistent);
            var passwordServerSMTP = new AssetString(AssetNames.AssetPasswordServerSMTP, isPersistent);
            var mailSubject = new AssetString(AssetNames.AssetMailSubject, isPersistent);
            var smtpEnableSSL = new AssetBool(AssetNames.AssetSmtpEnableSSL, isPersistent);

            AddManagedAsset(senderName);
            AddManagedAsset(serverSMTP);
            AddManagedAsset(usernameServerSMTP);
            AddManagedAsset(passwordServerSMTP);
            AddManagedAsset(mailSubject);
            AddManagedAsset(smtpEnableSSL);
        }

        /// <summary>
        /// All text fields start empty while SmtpEnableSSL starts true, so SSL is on in a freshly
        /// reset model before any server is set.
        /// </summary>
        void ResetAssetsEmailSmsSetup()
        {
            SenderName.SetDefault("");
            ServerSMTP.SetDefault("");
            UsernameServerSMTP.SetDefault("");
            PasswordServerSMTP.SetDefault("");
            MailSubject.SetDefault("");
            SmtpEnableSSL.SetDefault(true);
        }

        public AssetString SenderName { get { return (GetManagedAsset(AssetNames.AssetSenderName) as AssetString); } }
        public AssetString ServerSMTP { get { return (GetManagedAsset(AssetNames.AssetServerSMTP) as AssetString); } }
        public AssetString UsernameServerSMTP { get { return (GetManagedAsset(AssetNames.AssetUsernameServerSMTP) as AssetString); } }
        public AssetString PasswordServerSMTP { get { return (GetManagedAsset(AssetNames.AssetPasswordServerSMTP) as AssetString); } }
        public AssetString MailSubject { get { return (GetManagedAsset(AssetNames.AssetMailSubject) as AssetString); } }
        public AssetBool SmtpEnableSSL { get { return (GetManagedAsset(AssetNames.AssetSmtpEnableSSL) as AssetBool); } }
        #endregion

        #region CarParkColors
        /// <summary>
        /// The color map is created with the constructor's default copyability of true; the two
        /// controller flags are registered in the same group.
        /// </summary>
        void InitAssetsCarParkColors(bool isPersistent)
        {
            AssetCarParkColor colors = new AssetCarParkColor(AssetNames.AssetCarParkColors, isPersistent);
            AddManagedAsset(colors);

            var isSbp2Web24Controller = new AssetBool(AssetNames.AssetIsSbp2Web24Controller, isPersistent);
            AddManagedAsset(isSbp2Web24Controller);
            var isSbp2Cpy24Controller = new AssetBool(AssetNames.AssetIsSbp2Cpy24Controller, isPersistent);
            AddManagedAsset(isSbp2Cpy24Controller);
        }

        /// <summary>
        /// The three calls touch separate assets, so their order does not matter; the two flags
        /// take opposite defaults, Cpy24 true and Web24 false.
        /// </summary>
        void ResetAssetsCarParkColors()
        {
            CarParkColors.SetDefault();
            IsSbp2Cpy24Controller.SetDefault(true);
            IsSbp2Web24Controller.SetDefault(false);
        }

        /// <summary>
        /// Returns the nested map asset, so callers read or change CarParkColorInfos directly by
        /// slot number.
        /// </summary>
        public AssetCarParkColor CarParkColors { get { return (GetManagedAsset(AssetNames.AssetCarParkColors) as AssetCarParkColor); } }
        public AssetBool IsSbp2Web24Controller { get { return (GetManagedAsset(AssetNames.AssetIsSbp2Web24Controller) as AssetBool); } }
        public AssetBool IsSbp2Cpy24Controller { get { return (GetManagedAsset(AssetNames.AssetIsSbp2Cpy24Controller) as AssetBool); } }
        #endregion

        #region Sofia
        /// <summary>
        /// Registers twelve assets: two flags, five strings for identity fields, URL and
        /// certificate file name, and five bounded integers for port and timings.
        /// </summary>
        void InitAssetsSofia(bool isPersistent)
        {
            var sofiaEnabledProtocol = new AssetBool(AssetNames.AssetSofiaEnabledProtocol, isPersistent);
            var sofiaCupsNumber = new AssetString(AssetNames.AssetSofiaCupsNumber, isPersistent);
            var sofiaSx2WebSerialNumber = new AssetString(AssetNames.AssetSofiaSx2WebSerialNumber, isPersistent);
            var sofiaSx2WebMacAddress = new AssetString(AssetNames.AssetSofiaSx2WebMacAddress, isPersistent);
            var sofiaServerPort = new AssetInt(AssetNames.AssetSofiaServerPort, isPersistent);
            var sofiaSslCertificate = new AssetString(AssetNames.AssetSofiaSslCertificate, isPersistent);
            var sofiaServerUrl = new AssetString(AssetNames.AssetSofiaServerUrl, isPersistent);
            var sofiaCestTimeFormat = new AssetBool(AssetNames.AssetSofiaCestTimeFormat, isPersistent);
            var sofiaSendTimeout = new AssetInt(AssetNames.AssetSofiaSendTimeout, isPersistent);
            var sofiaBulkTimeout = new AssetInt(AssetNames.AssetSofiaBulkTimeout, isPersistent);
            var sofiaBulkInterval = new AssetInt(AssetNames.AssetSofiaBulkInterval, isPersistent);
            var sofiaLibraryLockInterval = new AssetInt(AssetNames.AssetSofiaLibraryLockInterval, isPersistent);

            AddManagedAsset(sofiaEnabledProtocol);
            AddManagedAsset(sofiaCupsNumber);
            AddManagedAsset(sofiaSx2WebSerialNumber);
            AddManagedAsset(sofiaSx2WebMacAddress);
            AddManagedAsset(sofiaServerPort);
            AddManagedAsset(sofiaSslCertificate);
            AddManagedAsset(sofiaServerUrl);
            AddManagedAsset(sofiaCestTimeFormat);
            AddManagedAsset(sofiaSendTimeout);
            AddManagedAsset(sofiaBulkTimeout);
            AddManagedAsset(sofiaBulkInterval);
            AddManagedAsset(sofiaLibraryLockInterval);
        }

        /// <summary>
        /// The port accepts 0 to 65535 and starts at 8883. The four timing values share the range
        /// -1 to 10000 and all start at -1, the lowest value each allows.
        /// </summary>
        void ResetAssetsSofia()
        {
            SofiaEnabledProtocol.SetDefault(false);
            SofiaCupsNumber.SetDefault(String.Empty);
            SofiaSx2WebSerialNumber.SetDefault(String.Empty);
            SofiaSx2WebMacAddress.SetDefault(String.Empty);
            SofiaServerPort.SetDefault(0, 65535, 8883);
            // The certificate default is a file name literal; the serial number, MAC address and
            // URL start empty.
            SofiaSslCertificate.SetDefault("Entrust1L.cer");
            SofiaServerUrl.SetDefault(String.Empty);
            SofiaCestTimeFormat.SetDefault(false);
            SofiaSendTimeout.SetDefault(-1, 10000, -1);
            SofiaBulkTimeout.SetDefault(-1, 10000, -1);
            SofiaBulkInterval.SetDefault(-1, 10000, -1);
            SofiaLibraryLockInterval.SetDefault(-1, 10000, -1);
        }

        public AssetBool SofiaEnabledProtocol { get { return (GetManagedAsset(AssetNames.AssetSofiaEnabledProtocol) as AssetBool); } }
        public AssetString SofiaCupsNumber { get { return (GetManagedAsset(AssetNames.AssetSofiaCupsNumber) as AssetString); } }
        public AssetString SofiaSx2WebSerialNumber { get { return (GetManagedAsset(AssetNames.AssetSofiaSx2WebSerialNumber) as AssetString); } }
        public AssetString SofiaSx2WebMacAddress { get { return (GetManagedAsset(AssetNames.AssetSofiaSx2WebMacAddress) as AssetString); } }
        public AssetInt SofiaServerPort { get { return (GetManagedAsset(AssetNames.AssetSofiaServerPort) as AssetInt); } }
        public AssetString SofiaSslCertificate { get { return (GetManagedAsset(AssetNames.AssetSofiaSslCertificate) as AssetString); } }
        public AssetString SofiaServerUrl { get { return (GetManagedAsset(AssetNames.AssetSofiaServerUrl) as AssetString); } }
        public AssetBool SofiaCestTimeFormat { get { return (GetManagedAsset(AssetNames.AssetSofiaCestTimeFormat) as AssetBool); } }
        public AssetInt SofiaSendTimeout { get { return (GetManagedAsset(AssetNames.AssetSofiaSendTimeout) as AssetInt); } }
        public AssetInt SofiaBulkTimeout { get { return (GetManagedAsset(AssetNames.AssetSofiaBulkTimeout) as AssetInt); } }
        public AssetInt SofiaBulkInterval { get { return (GetManagedAsset(AssetNames.AssetSofiaBulkInterval) as AssetInt); } }
        public AssetInt SofiaLibraryLockInterval { get { return (GetManagedAsset(AssetNames.AssetSofiaLibraryLockInterval) as AssetInt); } }
        #endregion

        # region Sentilo
        /// <summary>
        /// The group holds a single flag, which ResetAssetsSentilo sets to false.
        /// </summary>
        void InitAssetsSentilo(bool isPersistent)
        {
            var sentiloEnabledProtocol = new AssetBool(AssetNames.AssetSentiloEnabledProtocol, isPersistent);
            AddManagedAsset(sentiloEnabledProtocol);
        }

        void ResetAssetsSentilo()
        {
            SentiloEnabledProtocol.SetDefault(false);
        }

        public AssetBool SentiloEnabledProtocol { get { return (GetManagedAsset(AssetNames.AssetSentiloEnabledProtocol) as AssetBool); } }
        #endregion

        #region HttpPort

        /// <summary>
        /// Registers seven assets: three switches and four ports.
        /// </summary>
        void InitAssetsHttpPort(bool isPersistent)
        {
            var httpEnabled = new AssetBool(AssetNames.AssetIsHttpEnabled, isPersistent);
            var httpsEnabled = new AssetBool(AssetNames.AssetIsHttpsEnabled, isPersistent);
            var httpsForwardEnabled = new AssetBool(AssetNames.AssetIsHttpsForwardEnabled, isPersistent);
            var httpPort = new AssetInt(AssetNames.AssetHttpPort, isPersistent);
            var httpsPort = new AssetInt(AssetNames.AssetHttpsPort, isPersistent);
            var portSoapDct = new AssetInt(AssetNames.AssetPortSoapDct, isPersistent);
            var securePortSoapDct = new AssetInt(AssetNames.AssetSecurePortSoapDct, isPersistent);

            AddManagedAsset(httpEnabled);
            AddManagedAsset(httpsEnabled);
            AddManagedAsset(httpsForwardEnabled);
            AddManagedAsset(httpPort);
            AddManagedAsset(httpsPort);
            AddManagedAsset(portSoapDct);
            AddManagedAsset(securePortSoapDct);
        }

        /// <summary>
        /// Plain HTTP starts off, HTTPS on and forwarding off. The two SOAP ports repeat the web
        /// defaults 80 and 443, and all four ports accept 0 to 65535.
        /// </summary>
        void ResetAssetsHttpPort()
        {
            HttpEnabled.SetDefault(false);
            HttpsEnabled.SetDefault(true);
            HttpsForwardEnabled.SetDefault(false);
            HttpPort.SetDefault(0, 65535, 80);
            HttpsPort.SetDefault(0, 65535, 443);
            PortSoapDct.SetDefault(0, 65535, 80);
            SecurePortSoapDct.SetDefault(0, 65535, 443);
        }

        /// <summary>
        /// These getters drop the Is prefix of their keys: HttpEnabled reads AssetIsHttpEnabled,
        /// HttpsEnabled reads AssetIsHttpsEnabled, and so on.
        /// </summary>
        public AssetBool HttpEnabled { get { return (GetManagedAsset(AssetNames.AssetIsHttpEnabled) as AssetBool); } }
        public AssetBool HttpsEnabled { get { return (GetManagedAsset(AssetNames.AssetIsHttpsEnabled) as AssetBool); } }
        public AssetBool HttpsForwardEnabled { get { return (GetManagedAsset(AssetNames.AssetIsHttpsForwardEnabled) as AssetBool); } }
        public AssetInt HttpPort { get { return (GetManagedAsset(AssetNames.AssetHttpPort) as AssetInt); } }
        public AssetInt HttpsPort { get { return (GetManagedAsset(AssetNames.AssetHttpsPort) as AssetInt); } }
        public AssetInt PortSoapDct { get { return (GetManagedAsset(AssetNames.AssetPortSoapDct) as AssetInt); } }
        public AssetInt SecurePortSoapDct { get { return (GetManagedAsset(AssetNames.AssetSecurePortSoapDct) as AssetInt); } }
        #endregion

        /// <summary>
        /// Reapplies every group's defaults without registering anything, so InitAssets must have
        /// run first. Groups run in another order, advanced settings first; each reset writes only
        /// its own assets, so the result equals the state InitAssets leaves, except that
        /// UpgradeDelayDateTime takes the new current time and color labels are localized again. A
        /// new group has to be added both here and in InitAssets.
        /// </summary>
        public override void Reset()
        {
            ResetAssetsAdvancedSettings();
            ResetAssetsSystemInformation();
            ResetAssetsCommunicationSettings();
            ResetAssetsBacnetSettings();
            ResetAssetsModuleTags();
            ResetAssetsCustomizedLocations();
            ResetAssetsEmailSmsSetup();
            ResetAssetsCarParkColors();
            ResetAssetsSofia();
            ResetAssetsSentilo();
            ResetAssetsHttpPort();
        }
    }
}
