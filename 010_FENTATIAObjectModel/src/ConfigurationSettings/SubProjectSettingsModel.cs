/*
 * Defines the per-subproject settings model, a BaseSettingsModel subclass whose settings are typed
 * asset objects held by name in the base class's managed-asset collection. When InitAssets runs,
 * each settings group first creates its assets and registers them with AddManagedAsset under a
 * constant from the nested AssetNames class. It then sets that group's defaults through the public
 * properties, which find each asset again with GetManagedAsset and an as-cast. Reset reapplies
 * defaults for most groups through the same properties. Two nested AssetObject types keep lists of
 * entries as JSON text, one for NTP servers and one for customized locations.
 */
using System;
using System.Collections.Generic;

using FENTATIA.Assets;
using FENTATIA.Assets.Commands;
using FENTATIA.Common;
using FENTATIA.Memento;
using FENTATIA.ObjectModel.ConfigurationSettings.ReportManagement;

using Newtonsoft.Json;


namespace FENTATIA.ObjectModel.ConfigurationSettings
{
    /// <summary>
    /// Every public property of this class is read-only and returns a registered asset, so callers
    /// change a setting by calling members on the returned asset object, not by assigning the
    /// property. All state lives in the base class's managed assets; the class adds no fields of
    /// its own.
    /// </summary>
    public class SubProjectSettingsModel: BaseSettingsModel
    {
        #region Constructor

        /// <summary>
        /// Only forwards id and sysName to BaseSettingsModel and adds nothing, because every
        /// setting is created later by InitAssets rather than by this constructor.
        /// </summary>
        public SubProjectSettingsModel(int id, string sysName):
            base(id, sysName)
        {
        }

        #region Methods

        #region Override BaseSettingssModel methods

        /// <summary>
        /// Metodo necessario perche' chiamato dal costruttore di BaseSettingsModel
        /// <remarks>
        /// Non sarebbe possibile definire i costruttori delle classi derivate senza fare un polling
        /// del metodo InitAssets da parte del costruttore base. Infatti, pur chiamando il metodo InitAssets
        /// nel costruttore di BaseSettingsModel, se tale metodo fosse virtual e fosse implementato nelle derivate
        /// SubProjectSettingsModel, questo metodo verrebbe chiamato prima del costruttore di base
        /// SubProjectSettingsModel. Essendo le proprietà e tutte le chiamate che riguardano gli elementi della classe
        /// istanziati dalla classe derivata SubProjectSettingsModel, il metodo InitAssets andrebbe in crash
        /// rispetto ai notificatori nulli perche' non ancora inizializzati.
        /// </remarks>
        protected override void InitAssets(bool isPersistent)
        {
            // Each group is registered and then defaulted before the next group starts. A Reset
            // method must come after its Init method because the Reset methods reach their assets
            // only through properties that look them up by name, and those lookups depend on
            // AddManagedAsset having already run for that name.
            InitAssetsSystemInformation(isPersistent);
            // isPersistent is used only by the Init methods, where it is passed to each asset's
            // constructor; the Reset methods take no arguments and set the same defaults whether
            // or not the model is persistent.
            ResetAssetsSystemInformation();

            // Communication defaults set here include Modbus TCP port 502 and Modbus id 1; see
            // ResetAssetsCommunicationSettings for the full set.
            InitAssetsCommunicationSettings(isPersistent);
            ResetAssetsCommunicationSettings();

            InitAssetsBacnetSettings(isPersistent);
            ResetAssetsBacnetSettings();

            // Advanced settings are defaulted fourth here, while the Reset override calls
            // ResetAssetsAdvancedSettings first; none of the Reset methods reads another group's
            // assets, so the two orders produce the same values.
            InitAssetsAdvancedSettings(isPersistent);
            ResetAssetsAdvancedSettings();

            InitAssetsModuleTags(isPersistent);
            ResetAssetsModuleTags();

            // The customized-locations group holds a single list asset, so its Reset call only
            // empties that list.
            InitAssetsCustomizedLocations(isPersistent);
            ResetAssetsCustomizedLocations();

            InitEmailSmsSetup(isPersistent);
            ResetAssetsEmailSmsSetup();

            // SubProjectSettings defaults are applied here at creation, but the Reset override
            // does not call ResetAssetsSubProjectSettings, so Index, Guid, MacAddress, FileName
            // and the other values in that group are defaulted only on this path.
            InitSubProjectSettings(isPersistent);
            ResetAssetsSubProjectSettings();

            InitAssetsSofia(isPersistent);
            ResetAssetsSofia();

            InitAssetsSentilo(isPersistent);
            ResetAssetsSentilo();

            // ResetAssetsReportConfigurationInfo has an empty body, so after this pair the report
            // configuration asset holds only what its own constructor set up.
            InitAssetsReportConfigurationInfo(isPersistent);
            ResetAssetsReportConfigurationInfo();

            InitAssetsDisasterRecovery(isPersistent);
            ResetAssetsDisasterRecovery();
            
            // The HTTP group is created and defaulted last; its defaults turn HTTPS on and plain
            // HTTP off.
            InitAssetsHttpPort(isPersistent);
            ResetAssetsHttpPort();
        }

        #region CustomerInfo

        /// <summary>
        /// Creates eleven string assets for project and customer details, each with the caller's
        /// isPersistent flag and true as the third argument, then registers them. The local
        /// variables exist only to hand each asset to AddManagedAsset; afterwards the instances are
        /// reached only through the properties below.
        /// </summary>
        private void InitAssetsSystemInformation(bool isPersistent)
        {
            #region Variables

            AssetString assetCurrentProjectName = new AssetString(AssetNames.AssetCurrentProjectName, isPersistent, true);
            AssetString assetCustomerAddress = new AssetString(AssetNames.AssetCustomerAddress, isPersistent, true);
            AssetString assetCustomerCity = new AssetString(AssetNames.AssetCustomerCity, isPersistent, true);
            AssetString assetCustomerContactPerson = new AssetString(AssetNames.AssetCustomerContactPerson, isPersistent, true);
            AssetString assetCustomerCountry = new AssetString(AssetNames.AssetCustomerCountry, isPersistent, true);
            AssetString assetCustomerEmail = new AssetString(AssetNames.AssetCustomerEmail, isPersistent, true);
            AssetString assetCustomerName = new AssetString(AssetNames.AssetCustomerName, isPersistent, true);
            AssetString assetCustomerOrderInformation = new AssetString(AssetNames.AssetCustomerOrderInformation, isPersistent, true);
            AssetString assetCustomerPhone = new AssetString(AssetNames.AssetCustomerPhone, isPersistent, true);
            AssetString assetCustomerPostal = new AssetString(AssetNames.AssetCustomerPostal, isPersistent, true);
            AssetString assetCustomerWebPage = new AssetString(AssetNames.AssetCustomerWebPage, isPersistent, true);

            #endregion

            // The name given to each constructor above is the key that the matching property's
            // getter looks up, so the AssetNames constant used in the constructor and the one in
            // the getter must be the same.
            AddManagedAsset(assetCurrentProjectName);
            AddManagedAsset(assetCustomerAddress);
            AddManagedAsset(assetCustomerCity);
            AddManagedAsset(assetCustomerContactPerson);
            AddManagedAsset(assetCustomerCountry);
            AddManagedAsset(assetCustomerEmail);
            AddManagedAsset(assetCustomerName);
            AddManagedAsset(assetCustomerOrderInformation);
            AddManagedAsset(assetCustomerPhone);
            AddManagedAsset(assetCustomerPostal);
            AddManagedAsset(assetCustomerWebPage);
        }


        /// <summary>
        /// Sets every system-information string to an empty default. Each call passes
        /// MeasureUnits._ converted with ToString as the unit, the form this class uses for all
        /// unitless settings. Reset calls this method as well, so a reset clears the project name
        /// and all customer details back to empty strings.
        /// </summary>
        private void ResetAssetsSystemInformation()
        {

            CurrentProjectName.SetDefault(String.Empty, MeasureUnits._.ToString());
            CustomerAddress.SetDefault(String.Empty, MeasureUnits._.ToString());
            CustomerCity.SetDefault(String.Empty, MeasureUnits._.ToString());
            CustomerContactPerson.SetDefault(String.Empty, MeasureUnits._.ToString());
            CustomerCountry.SetDefault(String.Empty, MeasureUnits._.ToString());
            CustomerEmail.SetDefault(String.Empty, MeasureUnits._.ToString());
            CustomerName.SetDefault(String.Empty, MeasureUnits._.ToString());
            CustomerOrderInformation.SetDefault(String.Empty, MeasureUnits._.ToString());
            CustomerPhone.SetDefault(String.Empty, MeasureUnits._.ToString());
            CustomerPostal.SetDefault(String.Empty, MeasureUnits._.ToString());
            CustomerWebPage.SetDefault(String.Empty, MeasureUnits._.ToString());
        }

        /// <summary>
        /// Looks the asset up by name on every access rather than caching it; the as-cast returns
        /// null when the object stored under that name is not an AssetString, so the registered
        /// type and the cast must agree.
        /// </summary>
        public AssetString CurrentProjectName
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCurrentProjectName) as AssetString;
            }
        }

        /// <summary>
        /// Same lookup pattern as CurrentProjectName; defaulted to an empty string by
        /// ResetAssetsSystemInformation.
        /// </summary>
        public AssetString CustomerAddress
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCustomerAddress) as AssetString;
            }
        }

        public AssetString CustomerCity
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCustomerCity) as AssetString;
            }
        }

        public AssetString CustomerContactPerson
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCustomerContactPerson) as AssetString;
            }
        }

        public AssetString CustomerCountry
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCustomerCountry) as AssetString;
            }
        }

        /// <summary>
        /// Customer email is kept as plain text; the asset does not check its format.
        /// </summary>
        public AssetString CustomerEmail
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCustomerEmail) as AssetString;
            }
        }

        public AssetString CustomerName
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCustomerName) as AssetString;
            }
        }

        public AssetString CustomerOrderInformation
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCustomerOrderInformation) as AssetString;
            }
        }

        public AssetString CustomerPhone
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCustomerPhone) as AssetString;
            }
        }

        public AssetString CustomerPostal
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCustomerPostal) as AssetString;
            }
        }

        /// <summary>
        /// Last of the eleven system-information properties, each registered in
        /// InitAssetsSystemInformation and emptied by ResetAssetsSystemInformation.
        /// </summary>
        public AssetString CustomerWebPage
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCustomerWebPage) as AssetString;
            }
        }

        #endregion

        #region CommunicationSettings

        /// <summary>
        /// Registers twenty-one assets covering Modbus TCP, Modbus RTU, module and function
        /// defaults for Modbus, and modem and PPP options. The group mixes AssetBool, AssetInt and
        /// AssetString, and each type chosen here must match the as-cast in the corresponding
        /// property, or that property returns null.
        /// </summary>
        private void InitAssetsCommunicationSettings(bool isPersistent)
        {
            #region Variables

            AssetBool assetIsModbusTcpIpEnabled = new AssetBool(AssetNames.AssetIsModbusTcpIpEnabled, isPersistent, true);
            AssetBool assetIsDataModbusInvertedEnabled = new AssetBool(AssetNames.AssetIsDataModbusInvertedEnabled, isPersistent, true);
            // The port and the Modbus id are the only integer assets in this group; everything
            // else is a flag or a string.
            AssetInt assetModbusPortTCP = new AssetInt(AssetNames.AssetModbusPortTCP, isPersistent, true);
            AssetInt assetModbusId = new AssetInt(AssetNames.AssetModbusId, isPersistent, true);
            AssetBool assetIsModbusRTUEnabled = new AssetBool(AssetNames.AssetIsModbusRTUEnabled, isPersistent, true);
            AssetBool assetIsDataModbusRTUInvertedEnabled = new AssetBool(AssetNames.AssetIsDataModbusRTUInvertedEnabled, isPersistent, true);
            // Baud rate, parity and stop bits are held as strings, not numbers, so any consumer
            // has to parse them; their defaults are the texts "9600", "None" and "1".
            AssetString assetModbusBaudRate = new AssetString(AssetNames.AssetModbusBaudRate, isPersistent, true);
            AssetString assetModbusParity = new AssetString(AssetNames.AssetModbusParity, isPersistent, true);
            AssetString assetModbusStopBit = new AssetString(AssetNames.AssetModbusStopBit, isPersistent, true);
            AssetBool assetIsModuleDefaultEnabledInModbus = new AssetBool(AssetNames.AssetIsModuleDefaultEnabledInModbus, isPersistent, true);
            AssetBool assetIsFunctionDefaultEnabledInModbus = new AssetBool(AssetNames.AssetIsFunctionDefaultEnabledInModbus, isPersistent, true);
            AssetString assetModemActivationType = new AssetString(AssetNames.AssetModemActivationType, isPersistent, true);
            AssetString assetModemType = new AssetString(AssetNames.AssetModemType, isPersistent, true);
            // ModemPeriodicReset is also a string even though its default is the number text "0"
            // with a minutes unit.
            AssetString assetModemPeriodicReset = new AssetString(AssetNames.AssetModemPeriodicReset, isPersistent, true);
            AssetBool assetModemPingReset = new AssetBool(AssetNames.AssetModemPingReset, isPersistent, true);
            AssetString assetModemPingResetHost = new AssetString(AssetNames.AssetModemPingResetHost, isPersistent, true);
            AssetBool assetModem4G = new AssetBool(AssetNames.AssetModem4G, isPersistent, true);
            AssetString assetPPPModemAPN = new AssetString(AssetNames.AssetPPPModemAPN, isPersistent, true);
            AssetString assetPPPModemConnectionNumber = new AssetString(AssetNames.AssetPPPModemConnectionNumber, isPersistent, true);
            AssetString assetPPPModemUsername = new AssetString(AssetNames.AssetPPPModemUsername, isPersistent, true);
            AssetString assetPPPModemPassword = new AssetString(AssetNames.AssetPPPModemPassword, isPersistent, true);

            #endregion

            // Registration order follows the declarations above; all twenty-one assets are added
            // before ResetAssetsCommunicationSettings reads any of them.
            AddManagedAsset(assetIsModbusTcpIpEnabled);
            AddManagedAsset(assetIsDataModbusInvertedEnabled);
            AddManagedAsset(assetModbusPortTCP);
            AddManagedAsset(assetModbusId);
            AddManagedAsset(assetIsModbusRTUEnabled);
            AddManagedAsset(assetIsDataModbusRTUInvertedEnabled);
            AddManagedAsset(assetModbusBaudRate);
            AddManagedAsset(assetModbusParity);
            AddManagedAsset(assetModbusStopBit);
            AddManagedAsset(assetIsModuleDefaultEnabledInModbus);
            AddManagedAsset(assetIsFunctionDefaultEnabledInModbus);
            AddManagedAsset(assetModemActivationType);
            AddManagedAsset(assetModemType);
            AddManagedAsset(assetModemPeriodicReset);
            AddManagedAsset(assetModemPingReset);
            AddManagedAsset(assetModemPingResetHost);
            AddManagedAsset(assetModem4G);
            AddManagedAsset(assetPPPModemAPN);
            AddManagedAsset(assetPPPModemConnectionNumber);
            AddManagedAsset(assetPPPModemUsername);
            AddManagedAsset(assetPPPModemPassword);
        }

        /// <summary>
        /// Restores the communication defaults: both Modbus modes off with no data inversion, port
        /// 502 and unit id 1, serial-line texts 9600, None and 1, no default module or function
        /// enabling, no modem, and empty PPP fields.
        /// </summary>
        private void ResetAssetsCommunicationSettings()
        {

            IsModbusTcpIpEnabled.SetDefault(false, MeasureUnits._.ToString());
            IsDataModbusInvertedEnabled.SetDefault(false, MeasureUnits._.ToString());
            // AssetInt defaults take three numbers, and in every AssetInt call in this class the
            // third lies between the first two: here 502 sits between 0 and 65535, and 502 is the
            // port commonly registered for Modbus TCP.
            ModbusPortTCP.SetDefault(0, 65535, 502, MeasureUnits._.ToString());
            // ModbusId starts at 1 within the span 0 to 250.
            ModbusId.SetDefault(0, 250, 1, MeasureUnits._.ToString());

            IsModbusRTUEnabled.SetDefault(false, MeasureUnits._.ToString());
            IsDataModbusRTUInvertedEnabled.SetDefault(false, MeasureUnits._.ToString());
            ModbusBaudRate.SetDefault("9600", MeasureUnits._.ToString());
            // Parity is the word "None", not an empty string, so code that reads it gets a
            // non-empty text even on a fresh model.
            ModbusParity.SetDefault("None", MeasureUnits._.ToString());
            ModbusStopBit.SetDefault("1", MeasureUnits._.ToString());

            IsModuleDefaultEnabledInModbus.SetDefault(false, MeasureUnits._.ToString());
            IsFunctionDefaultEnabledInModbus.SetDefault(false, MeasureUnits._.ToString());

            // Activation type and modem type default to the literal texts "Eth0Check" and
            // "NO_MODEM"; changing their spelling here changes what every freshly reset model
            // stores.
            ModemActivationType.SetDefault("Eth0Check", MeasureUnits._.ToString());
            ModemType.SetDefault("NO_MODEM", MeasureUnits._.ToString());
            // The only setting in the class whose unit is MeasureUnits.Min; its value is still
            // stored as the string "0".
            ModemPeriodicReset.SetDefault("0", MeasureUnits.Min.ToString());
            ModemPingReset.SetDefault(false, MeasureUnits._.ToString());
            // The ping host starts empty, in step with ModemPingReset starting false.
            ModemPingResetHost.SetDefault(string.Empty, MeasureUnits._.ToString());
            Modem4G.SetDefault(false, MeasureUnits._.ToString());
            // APN, connection number, username and password for PPP all start as empty strings, as
            // does the 4G flag's companion data.
            PPPModemAPN.SetDefault(string.Empty, MeasureUnits._.ToString());
            PPPModemConnectionNumber.SetDefault(string.Empty, MeasureUnits._.ToString());
            PPPModemUsername.SetDefault(string.Empty, MeasureUnits._.ToString());
            PPPModemPassword.SetDefault(string.Empty, MeasureUnits._.ToString());
        }

        /// <summary>
        /// Returns the Modbus TCP enable flag; false after any reset.
        /// </summary>
        public AssetBool IsModbusTcpIpEnabled
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsModbusTcpIpEnabled) as AssetBool;
            }
        }

        public AssetBool IsDataModbusInvertedEnabled
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsDataModbusInvertedEnabled) as AssetBool;
            }
        }

        /// <summary>
        /// Declared before ModbusPortTCP although registered after it; lookups are by name, so the
        /// order of properties and registrations has no effect.
        /// </summary>
        public AssetInt ModbusId
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModbusId) as AssetInt;
            }
        }

        /// <summary>
        /// Returns the Modbus TCP port asset; 502 after a reset.
        /// </summary>
        public AssetInt ModbusPortTCP
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModbusPortTCP) as AssetInt;
            }
        }

        /// <summary>
        /// RTU enabling is independent of the TCP flag; both start false.
        /// </summary>
        public AssetBool IsModbusRTUEnabled
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsModbusRTUEnabled) as AssetBool;
            }
        }

        public AssetBool IsDataModbusRTUInvertedEnabled
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsDataModbusRTUInvertedEnabled) as AssetBool;
            }
        }

        public AssetString ModbusBaudRate
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModbusBaudRate) as AssetString;
            }
        }

        public AssetString ModbusParity
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModbusParity) as AssetString;
            }
        }

        public AssetString ModbusStopBit
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModbusStopBit) as AssetString;
            }
        }

        /// <summary>
        /// This flag and IsFunctionDefaultEnabledInModbus both default to false.
        /// </summary>
        public AssetBool IsModuleDefaultEnabledInModbus
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsModuleDefaultEnabledInModbus) as AssetBool;
            }
        }

        public AssetBool IsFunctionDefaultEnabledInModbus
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsFunctionDefaultEnabledInModbus) as AssetBool;
            }
        }

        /// <summary>
        /// Holds the activation type text; "Eth0Check" after a reset.
        /// </summary>
        public AssetString ModemActivationType
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModemActivationType) as AssetString;
            }
        }

        /// <summary>
        /// Holds the modem type text; "NO_MODEM" after a reset.
        /// </summary>
        public AssetString ModemType
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModemType) as AssetString;
            }
        }

        /// <summary>
        /// Value is text, unit is minutes; "0" after a reset.
        /// </summary>
        public AssetString ModemPeriodicReset
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModemPeriodicReset) as AssetString;
            }
        }

        public AssetBool ModemPingReset
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModemPingReset) as AssetBool;
            }
        }

        public AssetString ModemPingResetHost
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModemPingResetHost) as AssetString;
            }
        }

        public AssetBool Modem4G
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetModem4G) as AssetBool;
            }
        }

        /// <summary>
        /// The four PPP properties share the same empty-string default set in
        /// ResetAssetsCommunicationSettings.
        /// </summary>
        public AssetString PPPModemAPN
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetPPPModemAPN) as AssetString;
            }
        }

        public AssetString PPPModemConnectionNumber
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetPPPModemConnectionNumber) as AssetString;
            }
        }

        public AssetString PPPModemUsername
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetPPPModemUsername) as AssetString;
            }
        }

        /// <summary>
        /// The PPP password is an ordinary AssetString like the other PPP fields.
        /// </summary>
        public AssetString PPPModemPassword
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetPPPModemPassword) as AssetString;
            }
        }

        #endregion ModbusSettings

        #region BacnetSettings

        /// <summary>
        /// Registers nineteen assets: the device identifier, eight object-instance start numbers, a
        /// flag choosing analogue values over analogue inputs, a BBMD enable flag with three
        /// address and mask pairs, a communication-control password and the device name.
        /// </summary>
        private void InitAssetsBacnetSettings(bool isPersistent)
        {
            #region Variables

            AssetInt assetSBWebIdentifier = new AssetInt(AssetNames.AssetSBWebIdentifier, isPersistent, true);
            AssetInt assetBinaryInputInstanceStart = new AssetInt(AssetNames.AssetBinaryInputInstanceStart, isPersistent, true);
            AssetInt assetBinaryOutputInstanceStart = new AssetInt(AssetNames.AssetBinaryOutputInstanceStart, isPersistent, true);
            AssetInt assetAnalogInputInstanceStart = new AssetInt(AssetNames.AssetAnalogInputInstanceStart, isPersistent, true);
            AssetInt assetAnalogOutputInstanceStart = new AssetInt(AssetNames.AssetAnalogOutputInstanceStart, isPersistent, true);
            AssetInt assetMultistateOutputInstanceStart = new AssetInt(AssetNames.AssetMultistateOutputInstanceStart, isPersistent, true);
            AssetInt assetMultistateInputInstanceStart = new AssetInt(AssetNames.AssetMultistateInputInstanceStart, isPersistent, true);
            AssetInt assetBitStringInputStart = new AssetInt(AssetNames.AssetBitStringInputStart, isPersistent, true);
            AssetInt assetAnalogueValueStart = new AssetInt(AssetNames.AssetAnalogueValueStart, isPersistent, true);
            AssetBool assetUseAnalogueValueInsteadAnalogueInput = new AssetBool(AssetNames.AssetUseAnalogueValueInsteadAnalogueInput, isPersistent, true);
            AssetBool assetEnableBBMD = new AssetBool(AssetNames.AssetEnableBBMD, isPersistent, true);
            // The three BBMD address slots and three mask slots are separate string assets
            // numbered by suffix, with the first slot carrying no number.
            AssetString assetIpAddBBMD = new AssetString(AssetNames.AssetIpAddBBMD, isPersistent, true);
            AssetString assetIpAddBBMD2 = new AssetString(AssetNames.AssetIpAddBBMD2, isPersistent, true);
            AssetString assetIpAddBBMD3 = new AssetString(AssetNames.AssetIpAddBBMD3, isPersistent, true);
            AssetString assetSubnetMaskAddBBMD = new AssetString(AssetNames.AssetSubnetMaskAddBBMD, isPersistent, true);
            AssetString assetSubnetMaskAddBBMD2 = new AssetString(AssetNames.AssetSubnetMaskAddBBMD2, isPersistent, true);
            AssetString assetSubnetMaskAddBBMD3 = new AssetString(AssetNames.AssetSubnetMaskAddBBMD3, isPersistent, true);
            AssetString assetDeviceComunicationControlPassword = new AssetString(AssetNames.AssetDeviceComunicationControlPassword, isPersistent, true);
            AssetString assetBacnetDeviceName = new AssetString(AssetNames.AssetBacnetDeviceName, isPersistent, true);

            #endregion

            AddManagedAsset(assetSBWebIdentifier);
            AddManagedAsset(assetBinaryInputInstanceStart);
            AddManagedAsset(assetBinaryOutputInstanceStart);
            AddManagedAsset(assetAnalogInputInstanceStart);
            AddManagedAsset(assetAnalogOutputInstanceStart);
            AddManagedAsset(assetMultistateOutputInstanceStart);
            AddManagedAsset(assetMultistateInputInstanceStart);
            AddManagedAsset(assetBitStringInputStart);
            AddManagedAsset(assetAnalogueValueStart);
            AddManagedAsset(assetUseAnalogueValueInsteadAnalogueInput);
            AddManagedAsset(assetEnableBBMD);
            AddManagedAsset(assetIpAddBBMD);
            AddManagedAsset(assetIpAddBBMD2);
            AddManagedAsset(assetIpAddBBMD3);
            AddManagedAsset(assetSubnetMaskAddBBMD);
            AddManagedAsset(assetSubnetMaskAddBBMD2);
            AddManagedAsset(assetSubnetMaskAddBBMD3);
            AddManagedAsset(assetDeviceComunicationControlPassword);
            AddManagedAsset(assetBacnetDeviceName);
        }

        /// <summary>
        /// The identifier starts at 5000 within 0 to 4194303, and each of the eight instance starts
        /// begins at 0 within 0 to 4194302, one lower than the identifier's upper bound. BBMD is
        /// off, every BBMD address and mask and the password start empty, and the device name is
        /// the only BACnet string given a non-empty default.
        /// </summary>
        private void ResetAssetsBacnetSettings()
        {

            // SBWebIdentifier is the one BACnet integer whose default is not zero.
            SBWebIdentifier.SetDefault(0, 4194303, 5000, MeasureUnits._.ToString());
            BinaryInputInstanceStart.SetDefault(0, 4194302, 0, MeasureUnits._.ToString());
            BinaryOutputInstanceStart.SetDefault(0, 4194302, 0, MeasureUnits._.ToString());
            AnalogInputInstanceStart.SetDefault(0, 4194302, 0, MeasureUnits._.ToString());
            AnalogOutputInstanceStart.SetDefault(0, 4194302, 0, MeasureUnits._.ToString());
            MultistateOutputInstanceStart.SetDefault(0, 4194302, 0, MeasureUnits._.ToString());
            MultistateInputInstanceStart.SetDefault(0, 4194302, 0, MeasureUnits._.ToString());
            BitStringInputStart.SetDefault(0, 4194302, 0, MeasureUnits._.ToString());
            AnalogueValueStart.SetDefault(0, 4194302, 0, MeasureUnits._.ToString());
            // Analogue inputs are used unless this flag is set; it defaults to false.
            UseAnalogueValueInsteadAnalogueInput.SetDefault(false, MeasureUnits._.ToString());
            EnableBBMD.SetDefault(false, MeasureUnits._.ToString());
            IpAddBBMD.SetDefault(string.Empty, MeasureUnits._.ToString());
            IpAddBBMD2.SetDefault(string.Empty, MeasureUnits._.ToString());
            IpAddBBMD3.SetDefault(string.Empty, MeasureUnits._.ToString());
            SubnetMaskAddBBMD.SetDefault(string.Empty, MeasureUnits._.ToString());
            SubnetMaskAddBBMD2.SetDefault(string.Empty, MeasureUnits._.ToString());
            SubnetMaskAddBBMD3.SetDefault(string.Empty, MeasureUnits._.ToString());
            DeviceComunicationControlPassword.SetDefault(string.Empty, MeasureUnits._.ToString());
            BacnetDeviceName.SetDefault("UWP30RSEXXX Universal Web Platform", MeasureUnits._.ToString());
        }

        /// <summary>
        /// Returns the identifier asset; 5000 after a reset.
        /// </summary>
        public AssetInt SBWebIdentifier
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSBWebIdentifier) as AssetInt;
            }
        }

        /// <summary>
        /// All eight instance-start properties return AssetInt values that span 0 to 4194302 and
        /// start at 0.
        /// </summary>
        public AssetInt BinaryInputInstanceStart
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetBinaryInputInstanceStart) as AssetInt;
            }
        }

        public AssetInt BinaryOutputInstanceStart
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetBinaryOutputInstanceStart) as AssetInt;
            }
        }

        public AssetInt AnalogInputInstanceStart
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetAnalogInputInstanceStart) as AssetInt;
            }
        }

        public AssetInt AnalogOutputInstanceStart
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetAnalogOutputInstanceStart) as AssetInt;
            }
        }

        public AssetInt MultistateOutputInstanceStart
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetMultistateOutputInstanceStart) as AssetInt;
            }
        }

        public AssetInt MultistateInputInstanceStart
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetMultistateInputInstanceStart) as AssetInt;
            }
        }

        public AssetInt BitStringInputStart
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetBitStringInputStart) as AssetInt;
            }
        }

        /// <summary>
        /// The AnalogueValueStart asset is kept alongside AnalogInputInstanceStart; which one
        /// applies is chosen by UseAnalogueValueInsteadAnalogueInput.
        /// </summary>
        public AssetInt AnalogueValueStart
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetAnalogueValueStart) as AssetInt;
            }
        }

        public AssetBool UseAnalogueValueInsteadAnalogueInput
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetUseAnalogueValueInsteadAnalogueInput) as AssetBool;
            }
        }

        /// <summary>
        /// False after a reset, with all BBMD address and mask strings empty.
        /// </summary>
        public AssetBool EnableBBMD
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetEnableBBMD) as AssetBool;
            }
        }

        public AssetString IpAddBBMD
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIpAddBBMD) as AssetString;
            }
        }

        public AssetString IpAddBBMD2
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIpAddBBMD2) as AssetString;
            }
        }

        public AssetString IpAddBBMD3
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIpAddBBMD3) as AssetString;
            }
        }

        public AssetString SubnetMaskAddBBMD
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSubnetMaskAddBBMD) as AssetString;
            }
        }

        public AssetString SubnetMaskAddBBMD2
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSubnetMaskAddBBMD2) as AssetString;
            }
        }

        public AssetString SubnetMaskAddBBMD3
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSubnetMaskAddBBMD3) as AssetString;
            }
        }

        /// <summary>
        /// The BACnet communication-control password is stored as plain text in an AssetString.
        /// </summary>
        public AssetString DeviceComunicationControlPassword
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDeviceComunicationControlPassword) as AssetString;
            }
        }

        /// <summary>
        /// Returns the device name asset, the only BACnet string with a non-empty default.
        /// </summary>
        public AssetString BacnetDeviceName
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetBacnetDeviceName) as AssetString;
            }
        }

        #endregion BacnetSettings

        #region AdvancedSettings

        /// <summary>
        /// Registers fifteen assets: ten general advanced options, four CO2 calibration settings
        /// and the master input filter flag. DatabaseLoggingInterval, DmdTime and
        /// AnalogueOutputUpdate are strings while ShutdownRestoreInterval is an integer, even
        /// though all four get a seconds unit in ResetAssetsAdvancedSettings.
        /// </summary>
        private void InitAssetsAdvancedSettings(bool isPersistent)
        {
            #region Variables
            AssetString assetDatabaseLoggingInterval = new AssetString(AssetNames.AssetDatabaseLoggingInterval, isPersistent, true);
            AssetString assetDmdTime = new AssetString(AssetNames.AssetDmdTime, isPersistent, true);
            AssetInt assetShutdownRestoreInterval = new AssetInt(AssetNames.AssetShutdownRestoreInterval, isPersistent, true);
            AssetString assetAnalogueOutputUpdate = new AssetString(AssetNames.AssetAnalogueOutputUpdate, isPersistent, true);
            AssetInt assetTemperatureScale = new AssetInt(AssetNames.AssetTemperatureScale, isPersistent, true);
            AssetInt assetDelayTimeForSH2RE16A4 = new AssetInt(AssetNames.AssetDelayTimeForSH2RE16A4, isPersistent, true);
            AssetBool assetDisableLiveAnimations = new AssetBool(AssetNames.AssetDisableLiveAnimations, isPersistent, true);
            AssetBool assetEnableSimpleLive = new AssetBool(AssetNames.AssetEnableSimpleLive, isPersistent, true);
            AssetBool assetEnableCompatibilityMode = new AssetBool(AssetNames.AssetEnableCompatibilityMode, isPersistent, true);
            AssetBool assetEnableCompileVersioning = new AssetBool(AssetNames.AssetEnableCompileVersioning, isPersistent, true);

            // The four CO2 assets form a block: one enable flag and three integers for days
            // between calibrations, minimum ppm level and minimum sample count.
            AssetBool assetCo2CalibrationEnable = new AssetBool(AssetNames.AssetCo2CalibrationEnable, isPersistent, true);
            AssetInt assetCo2CalibrationDaysPeriod = new AssetInt(AssetNames.AssetCo2CalibrationDaysPeriod, isPersistent, true);
            AssetInt assetCo2CalibrationPpmMinLevel = new AssetInt(AssetNames.AssetCo2CalibrationPpmMinLevel, isPersistent, true);
            AssetInt assetCo2CalibrationMinSamples = new AssetInt(AssetNames.AssetCo2CalibrationMinSamples, isPersistent, true);
            AssetBool assetIsMasterInputFilterEnabled = new AssetBool(AssetNames.AssetIsMasterInputFilterEnabled, isPersistent, true);
            
            #endregion

            AddManagedAsset(assetDatabaseLoggingInterval);
            AddManagedAsset(assetDmdTime);
            AddManagedAsset(assetShutdownRestoreInterval);
            AddManagedAsset(assetAnalogueOutputUpdate);
            AddManagedAsset(assetTemperatureScale);
            AddManagedAsset(assetDelayTimeForSH2RE16A4);
            AddManagedAsset(assetDisableLiveAnimations);
            AddManagedAsset(assetEnableSimpleLive);
            AddManagedAsset(assetEnableCompatibilityMode);
            AddManagedAsset(assetEnableCompileVersioning);

            AddManagedAsset(assetCo2CalibrationEnable);
            AddManagedAsset(assetCo2CalibrationDaysPeriod);
            AddManagedAsset(assetCo2CalibrationPpmMinLevel);
            AddManagedAsset(assetCo2CalibrationMinSamples);
            AddManagedAsset(assetIsMasterInputFilterEnabled);

        }

        /// <summary>
        /// Called first by the Reset override. Logging interval and Dmd time become the texts "5"
        /// and "5" (5.ToString() gives "5") in seconds; ShutdownRestoreInterval starts at 240
        /// within 0 to 1440; the analogue output default comes from
        /// CommonReference.AnalogueOutputUpdate.Off, so changing that constant changes this
        /// default; temperature scale spans 0 to 1 starting at 0; the delay spans 0 to 5
        /// milliseconds starting at 0; the CO2 integers start at 1 (0–127), 400 (350–1000) and 1000
        /// (0–100000); every flag here starts false.
        /// </summary>
        private void ResetAssetsAdvancedSettings()
        {
            //Database tab
            DatabaseLoggingInterval.SetDefault(5.ToString(), MeasureUnits.s.ToString());

            //Dmd tab
            DmdTime.SetDefault("5", MeasureUnits.s.ToString());

            //Scheduler tab
            ShutdownRestoreInterval.SetDefault(0, 1440, 240, MeasureUnits.s.ToString());

            //Disable Analogue Output Update
            AnalogueOutputUpdate.SetDefault(CommonReference.AnalogueOutputUpdate.Off, MeasureUnits.s.ToString());

            //Temperature scale
            TemperatureScale.SetDefault(0, 1, 0, MeasureUnits._.ToString());

            // SH2RE16A4 delay time proxy
            DelayTimeForSH2RE16A4.SetDefault(0, 5, 0, MeasureUnits.ms.ToString());

            /* Disable Live Animations: if this parameter is set to 'true' no animation 
             * is active into Live Page. Only maps and devices states are allowed         */
            DisableLiveAnimations.SetDefault(false, MeasureUnits._.ToString());

            /* Enable Simple Live: if this parameter is set to 'true' a simple Live Page with icons
             * and devices values is proposed to User. Only set and items are allowed */
            EnableSimpleLive.SetDefault(false, MeasureUnits._.ToString());

            /* Is useful to have old code or new release code for specific subproject
            Old release is required by a customer: they have checked and tested
            old code release and they can't upgrade new code now: this behavior is for temporary use only
            */
            EnableCompatibilityMode.SetDefault(false, MeasureUnits._.ToString());

            /* Parameter for enable or disable code info compile into Live configuration page
            Legend info is useful for debug only and it doesn't required into end user page */
            EnableCompileVersioning.SetDefault(false, MeasureUnits._.ToString());

            /* Enable or disable 840 DCM6-CO2 calibration mode */
            Co2CalibrationEnable.SetDefault(false, MeasureUnits._.ToString());

            /* Number of days between two calibrations */
            Co2CalibrationDaysPeriod.SetDefault(0, 127, 1, MeasureUnits._.ToString());

            /* PPM level of CO2 equal to 0,5/1 V or 4/5 mA */
            Co2CalibrationPpmMinLevel.SetDefault(350,1000,400,MeasureUnits._.ToString());

            /* Minumum number of samples */
            Co2CalibrationMinSamples.SetDefault(0, 100000, 1000, MeasureUnits._.ToString());

            /* Master input Filter : used on 2368K Modbus input receiver to filter out-of-bound readings */
            IsMasterInputFilterEnabled.SetDefault(false, MeasureUnits._.ToString());

        }


        /// <summary>
        /// A string asset, so the logging interval is stored as text; "5" with unit seconds after a
        /// reset.
        /// </summary>
        public AssetString DatabaseLoggingInterval
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDatabaseLoggingInterval) as AssetString;
            }
        }

        /// <summary>
        /// Also stored as text; "5" seconds after a reset.
        /// </summary>
        public AssetString DmdTime
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDmdTime) as AssetString;
            }
        }

        /// <summary>
        /// Integer asset starting at 240 within 0 to 1440.
        /// </summary>
        public AssetInt ShutdownRestoreInterval
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetShutdownRestoreInterval) as AssetInt;
            }
        }

        /// <summary>
        /// String asset whose default is taken from CommonReference rather than written as a
        /// literal.
        /// </summary>
        public AssetString AnalogueOutputUpdate
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetAnalogueOutputUpdate) as AssetString;
            }
        }

        /// <summary>
        /// Spans only 0 and 1; 0 after a reset.
        /// </summary>
        public AssetInt TemperatureScale
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTemperatureScale) as AssetInt;
            }
        }

        /// <summary>
        /// The only millisecond-unit setting in the class; 0 to 5, starting at 0.
        /// </summary>
        public AssetInt DelayTimeForSH2RE16A4
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDelayTimeForSH2RE16A4) as AssetInt;
            }
        }

        /// <summary>
        /// This flag and EnableSimpleLive both default to false.
        /// </summary>
        public AssetBool DisableLiveAnimations
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisableLiveAnimations) as AssetBool;
            }
        }

        public AssetBool EnableSimpleLive
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetEnableSimpleLive) as AssetBool;
            }
        }

        /// <summary>
        /// Compatibility mode is off after every reset.
        /// </summary>
        public AssetBool EnableCompatibilityMode
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetEnableCompatibilityMode) as AssetBool;
            }
        }

        /// <summary>
        /// Compile versioning is off after every reset.
        /// </summary>
        public AssetBool EnableCompileVersioning
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetEnableCompileVersioning) as AssetBool;
            }
        }
        
        /// <summary>
        /// CO2 calibration is disabled by default; the three CO2 integers keep their own defaults
        /// regardless of this flag.
        /// </summary>
        public AssetBool Co2CalibrationEnable
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCo2CalibrationEnable) as AssetBool;
            }
        }
        
        /// <summary>
        /// Starts at 1 within 0 to 127.
        /// </summary>
        public AssetInt Co2CalibrationDaysPeriod
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCo2CalibrationDaysPeriod) as AssetInt;
            }
        }

        /// <summary>
        /// Starts at 400 within 350 to 1000; it is the only AssetInt in the class whose lower bound
        /// is above zero.
        /// </summary>
        public AssetInt Co2CalibrationPpmMinLevel
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCo2CalibrationPpmMinLevel) as AssetInt;
            }
        }

        /// <summary>
        /// Starts at 1000 within 0 to 100000.
        /// </summary>
        public AssetInt Co2CalibrationMinSamples
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetCo2CalibrationMinSamples) as AssetInt;
            }
        }

        /// <summary>
        /// False after a reset.
        /// </summary>
        public AssetBool IsMasterInputFilterEnabled
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsMasterInputFilterEnabled) as AssetBool;
            }
        }
        
        #endregion AdvancedSettings

        #region ModuleTags

        /// <summary>
        /// Registers twenty-one string assets, one tag text per module kind. The local variables
        /// use TAG_ plus an upper-case kind while the AssetNames constants use Tag plus the same
        /// kind; only the constant's value matters for the lookup, so the local names can differ
        /// freely.
        /// </summary>
        private void InitAssetsModuleTags(bool isPersistent)
        {
            #region Variables

            AssetString assetTAG_ANALOGUEOUTPUT = new AssetString(AssetNames.AssetTagANALOGUEOUTPUT, isPersistent, true);
            AssetString assetTAG_ANALOGUEINPUT = new AssetString(AssetNames.AssetTagANALOGUEINPUT, isPersistent, true);
            AssetString assetTAG_DIMMER = new AssetString(AssetNames.AssetTagDIMMER, isPersistent, true);
            AssetString assetTAG_HUMSENSOR = new AssetString(AssetNames.AssetTagHUMSENSOR, isPersistent, true);
            AssetString assetTAG_INPUTMODULE = new AssetString(AssetNames.AssetTagINPUTMODULE, isPersistent, true);
            AssetString assetTAG_IOMODULE = new AssetString(AssetNames.AssetTagIOMODULE, isPersistent, true);
            AssetString assetTAG_KEYPAD = new AssetString(AssetNames.AssetTagKEYPAD, isPersistent, true);
            AssetString assetTAG_LUXSENSOR = new AssetString(AssetNames.AssetTagLUXSENSOR, isPersistent, true);
            AssetString assetTAG_MASTERGENERATOR = new AssetString(AssetNames.AssetTagMASTERGENERATOR, isPersistent, true);
            AssetString assetTAG_PIR = new AssetString(AssetNames.AssetTagPIR, isPersistent, true);
            AssetString assetTAG_RELAYMODULE = new AssetString(AssetNames.AssetTagRELAYMODULE, isPersistent, true);
            AssetString assetTAG_ROLLERBLINDMODULE = new AssetString(AssetNames.AssetTagROLLERBLINDMODULE, isPersistent, true);
            AssetString assetTAG_SMOKESENSOR = new AssetString(AssetNames.AssetTagSMOKESENSOR, isPersistent, true);
            AssetString assetTAG_SWITCH = new AssetString(AssetNames.AssetTagSWITCH, isPersistent, true);
            AssetString assetTAG_TEMPDISPLAY = new AssetString(AssetNames.AssetTagTEMPDISPLAY, isPersistent, true);
            AssetString assetTAG_TEMPSENSOR = new AssetString(AssetNames.AssetTagTEMPSENSOR, isPersistent, true);
            AssetString assetTAG_TRIACMODULE = new AssetString(AssetNames.AssetTagTRIACMODULE, isPersistent, true);
            AssetString assetTAG_WATERSENSOR = new AssetString(AssetNames.AssetTagWATERSENSOR, isPersistent, true);
            AssetString assetTAG_WINDSENSOR = new AssetString(AssetNames.AssetTagWINDSENSOR, isPersistent, true);
            AssetString assetTAG_WIRELESSBASE = new AssetString(AssetNames.AssetTagWIRELESSBASE, isPersistent, true);
            AssetString assetTagCARPARK = new AssetString(AssetNames.AssetTagCARPARK, isPersistent, true);

            #endregion

            // The blank lines only group the additions alphabetically by module kind; each tag is
            // still one independent asset.
            AddManagedAsset(assetTAG_ANALOGUEOUTPUT);
            AddManagedAsset(assetTAG_ANALOGUEINPUT);

            AddManagedAsset(assetTAG_DIMMER);

            AddManagedAsset(assetTAG_HUMSENSOR);

            AddManagedAsset(assetTAG_INPUTMODULE);
            AddManagedAsset(assetTAG_IOMODULE);

            AddManagedAsset(assetTAG_KEYPAD);

            AddManagedAsset(assetTAG_LUXSENSOR);

            AddManagedAsset(assetTAG_MASTERGENERATOR);

            AddManagedAsset(assetTAG_PIR);

            AddManagedAsset(assetTAG_RELAYMODULE);

            AddManagedAsset(assetTAG_ROLLERBLINDMODULE);

            AddManagedAsset(assetTAG_SMOKESENSOR);
            AddManagedAsset(assetTAG_SWITCH);

            AddManagedAsset(assetTAG_TEMPDISPLAY);
            AddManagedAsset(assetTAG_TEMPSENSOR);

            AddManagedAsset(assetTAG_TRIACMODULE);

            AddManagedAsset(assetTAG_WATERSENSOR);
            AddManagedAsset(assetTAG_WINDSENSOR);
            AddManagedAsset(assetTAG_WIRELESSBASE);

            AddManagedAsset(assetTagCARPARK);
        }

        /// <summary>
        /// Every tag becomes empty. The method mixes String.Empty and string.Empty, which are the
        /// same value, so the mix has no effect.
        /// </summary>
        private void ResetAssetsModuleTags()
        {
            TagANALOGUEOUTPUT.SetDefault(String.Empty, MeasureUnits._.ToString());
            TagANALOGUEINPUT.SetDefault(String.Empty, MeasureUnits._.ToString());

            TagDIMMER.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagHUMSENSOR.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagINPUTMODULE.SetDefault(string.Empty, MeasureUnits._.ToString());
            TagIOMODULE.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagKEYPAD.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagLUXSENSOR.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagMASTERGENERATOR.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagPIR.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagRELAYMODULE.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagROLLERBLINDMODULE.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagSMOKESENSOR.SetDefault(string.Empty, MeasureUnits._.ToString());
            TagSWITCH.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagTEMPDISPLAY.SetDefault(string.Empty, MeasureUnits._.ToString());
            TagTEMPSENSOR.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagTRIACMODULE.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagWATERSENSOR.SetDefault(string.Empty, MeasureUnits._.ToString());
            TagWINDSENSOR.SetDefault(string.Empty, MeasureUnits._.ToString());
            TagWIRELESSBASE.SetDefault(string.Empty, MeasureUnits._.ToString());

            TagCARPARK.SetDefault(string.Empty, MeasureUnits._.ToString());
        }

        /// <summary>
        /// Each Tag property follows the same pattern: it returns the tag asset registered in
        /// InitAssetsModuleTags, which is empty after a reset.
        /// </summary>
        public AssetString TagANALOGUEOUTPUT
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagANALOGUEOUTPUT) as AssetString;
            }
        }

        public AssetString TagANALOGUEINPUT
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagANALOGUEINPUT) as AssetString;
            }
        }

        public AssetString TagDIMMER
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagDIMMER) as AssetString;
            }
        }

        public AssetString TagHUMSENSOR
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagHUMSENSOR) as AssetString;
            }
        }

        public AssetString TagINPUTMODULE
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagINPUTMODULE) as AssetString;
            }
        }

        public AssetString TagIOMODULE
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagIOMODULE) as AssetString;
            }
        }

        public AssetString TagKEYPAD
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagKEYPAD) as AssetString;
            }
        }

        public AssetString TagLUXSENSOR
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagLUXSENSOR) as AssetString;
            }
        }

        public AssetString TagMASTERGENERATOR
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagMASTERGENERATOR) as AssetString;
            }
        }

        public AssetString TagPIR
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagPIR) as AssetString;
            }
        }

        public AssetString TagRELAYMODULE
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagRELAYMODULE) as AssetString;
            }
        }

        public AssetString TagROLLERBLINDMODULE
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagROLLERBLINDMODULE) as AssetString;
            }
        }

        public AssetString TagSMOKESENSOR
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagSMOKESENSOR) as AssetString;
            }
        }

        public AssetString TagSWITCH
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagSWITCH) as AssetString;
            }
        }

        public AssetString TagTEMPDISPLAY
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagTEMPDISPLAY) as AssetString;
            }
        }

        public AssetString TagTEMPSENSOR
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagTEMPSENSOR) as AssetString;
            }
        }

        public AssetString TagTRIACMODULE
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagTRIACMODULE) as AssetString;
            }
        }

        public AssetString TagWATERSENSOR
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagWATERSENSOR) as AssetString;
            }
        }

        public AssetString TagWINDSENSOR
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagWINDSENSOR) as AssetString;
            }
        }

        public AssetString TagWIRELESSBASE
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagWIRELESSBASE) as AssetString;
            }
        }

        /// <summary>
        /// TagCARPARK is registered last and uses a local variable named in mixed case, unlike the
        /// other tags, but its key follows the same Tag prefix scheme.
        /// </summary>
        public AssetString TagCARPARK
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetTagCARPARK) as AssetString;
            }
        }
        #endregion TagSettings

        #region CustomizedLocations

        /// <summary>
        /// Uses the nested AssetCustomizedLocation type, whose constructor takes no copyable
        /// argument and always passes true to its base, so only isPersistent varies here.
        /// </summary>
        private void InitAssetsCustomizedLocations(bool isPersistent)
        {
            AssetCustomizedLocation assetCustomizedLocations = new AssetCustomizedLocation(AssetNames.AssetCustomizedLocations, isPersistent);

            AddManagedAsset(assetCustomizedLocations);
        }


        private void ResetAssetsCustomizedLocations()
        {
            // Calls the internal SetDefault, which clears the existing list in place rather than
            // replacing it.
            CustomizedLocations.SetDefault();
        }


        /// <summary>
        /// Returns the location list asset; its entries are reached through DefinedLocationInfos.
        /// </summary>
        public AssetCustomizedLocation CustomizedLocations
        {
            get { return GetManagedAsset(AssetNames.AssetCustomizedLocations) as AssetCustomizedLocation; }
        }

        #endregion CustomizedLocations

        #region EmailSmsSetup
        

        /// <summary>
        /// Registers six assets for outgoing mail: sender name, SMTP server, SMTP username and
        /// password, subject and an SSL flag.
        /// </summary>
        private void InitEmailSmsSetup(bool isPersistent)
        {

            #region Variables
            
            AssetString assetSenderName = new AssetString(AssetNames.AssetSenderName, isPersistent, true);
            AssetString assetServerSMTP = new AssetString(AssetNames.AssetServerSMTP, isPersistent, true);
            AssetString assetUsernameServerSMTP = new AssetString(AssetNames.AssetUsernameServerSMTP, isPersistent, true);
            AssetString assetPasswordServerSMTP = new AssetString(AssetNames.AssetPasswordServerSMTP, isPersistent, true);
            AssetString assetMailSubject = new AssetString(AssetNames.AssetMailSubject, isPersistent, true);
            AssetBool assetSmtpEnableSSL = new AssetBool(AssetNames.AssetSmtpEnableSSL, isPersistent, true);
            
            #endregion
            
            AddManagedAsset(assetSenderName);
            AddManagedAsset(assetServerSMTP);
            AddManagedAsset(assetUsernameServerSMTP);
            AddManagedAsset(assetPasswordServerSMTP);
            AddManagedAsset(assetMailSubject);
            AddManagedAsset(assetSmtpEnableSSL);
        }

        /// <summary>
        /// Server, credentials, sender and subject all become empty strings.
        /// </summary>
        private void ResetAssetsEmailSmsSetup()
        {
            SenderName.SetDefault(string.Empty, MeasureUnits._.ToString());
            ServerSMTP.SetDefault(string.Empty, MeasureUnits._.ToString());
            UsernameServerSMTP.SetDefault(string.Empty, MeasureUnits._.ToString());
            PasswordServerSMTP.SetDefault(string.Empty, MeasureUnits._.ToString());
            MailSubject.SetDefault(string.Empty, MeasureUnits._.ToString());
            // SmtpEnableSSL is the only email setting with a true default.
            SmtpEnableSSL.SetDefault(true, MeasureUnits._.ToString());
        }

        public AssetString SenderName
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSenderName) as AssetString;
            }
        }

        public AssetString ServerSMTP
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetServerSMTP) as AssetString;
            }
        }

        public AssetString UsernameServerSMTP
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetUsernameServerSMTP) as AssetString;
            }
        }

        /// <summary>
        /// The SMTP password is an ordinary AssetString; the model does not transform it.
        /// </summary>
        public AssetString PasswordServerSMTP
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetPasswordServerSMTP) as AssetString;
            }
        }

        public AssetString MailSubject
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetMailSubject) as AssetString;
            }
        }

        /// <summary>
        /// True after a reset, unlike the other boolean defaults in this group.
        /// </summary>
        public AssetBool SmtpEnableSSL
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSmtpEnableSSL) as AssetBool;
            }
        }

        #endregion EmailSmsSetup

        #region Sofia

        /// <summary>
        /// Registers twelve Sofia assets: an enable flag, identity strings, server port,
        /// certificate and URL, a time-format flag and four timing integers.
        /// </summary>
        private void InitAssetsSofia(bool isPersistent)
        {
            #region Variables

            AssetBool assetSofiaEnabledProtocol = new AssetBool(AssetNames.AssetSofiaEnabledProtocol, isPersistent, true);
            AssetString assetSofiaCupsNumber = new AssetString(AssetNames.AssetSofiaCupsNumber, isPersistent, true);
            AssetString assetSofiaSx2WebSerialNumber = new AssetString(AssetNames.AssetSofiaSx2WebSerialNumber, isPersistent, true);
            AssetString assetSofiaSx2WebMacAddress = new AssetString(AssetNames.AssetSofiaSx2WebMacAddress, isPersistent, true);
            AssetInt assetSofiaServerPort = new AssetInt(AssetNames.AssetSofiaServerPort, isPersistent, true);
            AssetString assetSofiaSslCertificate = new AssetString(AssetNames.AssetSofiaSslCertificate, isPersistent, true);
            AssetString assetSofiaServerUrl = new AssetString(AssetNames.AssetSofiaServerUrl, isPersistent, true);
            AssetBool assetSofiaCestTimeFormat = new AssetBool(AssetNames.AssetSofiaCestTimeFormat, isPersistent, true);
            AssetInt assetSofiaSendTimeout = new AssetInt(AssetNames.AssetSofiaSendTimeout, isPersistent, true);
            AssetInt assetSofiaBulkTimeout = new AssetInt(AssetNames.AssetSofiaBulkTimeout, isPersistent, true);
            AssetInt assetSofiaBulkInterval = new AssetInt(AssetNames.AssetSofiaBulkInterval, isPersistent, true);
            AssetInt assetSofiaLibraryLockInterval = new AssetInt(AssetNames.AssetSofiaLibraryLockInterval, isPersistent, true);

            #endregion

            AddManagedAsset(assetSofiaEnabledProtocol);
            AddManagedAsset(assetSofiaCupsNumber);
            AddManagedAsset(assetSofiaSx2WebSerialNumber);
            AddManagedAsset(assetSofiaSx2WebMacAddress);
            AddManagedAsset(assetSofiaServerPort);
            AddManagedAsset(assetSofiaSslCertificate);
            AddManagedAsset(assetSofiaServerUrl);
            AddManagedAsset(assetSofiaCestTimeFormat);
            AddManagedAsset(assetSofiaSendTimeout);
            AddManagedAsset(assetSofiaBulkTimeout);
            AddManagedAsset(assetSofiaBulkInterval);
            AddManagedAsset(assetSofiaLibraryLockInterval);
        }

        /// <summary>
        /// Sofia starts disabled with empty identity and URL strings. The port starts at 8883
        /// within 0 to 65535, and the four timing integers each span -1 to 10000 and start at -1,
        /// the lowest value of their span.
        /// </summary>
        private void ResetAssetsSofia()
        {
            SofiaEnabledProtocol.SetDefault(false, MeasureUnits._.ToString());
            SofiaCupsNumber.SetDefault(string.Empty, MeasureUnits._.ToString());
            SofiaSx2WebSerialNumber.SetDefault(string.Empty, MeasureUnits._.ToString());
            SofiaSx2WebMacAddress.SetDefault(string.Empty, MeasureUnits._.ToString());
            SofiaServerPort.SetDefault(0, 65535, 8883, MeasureUnits._.ToString());
            // The certificate setting holds a file name text and is the only Sofia string with a
            // non-empty default.
            SofiaSslCertificate.SetDefault("Entrust1L.cer", MeasureUnits._.ToString());
            SofiaServerUrl.SetDefault(string.Empty, MeasureUnits._.ToString());
            SofiaCestTimeFormat.SetDefault(false, MeasureUnits._.ToString());
            // These four calls share identical arguments, so all four timing values start equal at
            // -1.
            SofiaSendTimeout.SetDefault(-1, 10000, -1, MeasureUnits._.ToString());
            SofiaBulkTimeout.SetDefault(-1, 10000, -1, MeasureUnits._.ToString());
            SofiaBulkInterval.SetDefault(-1, 10000, -1, MeasureUnits._.ToString());
            SofiaLibraryLockInterval.SetDefault(-1, 10000, -1, MeasureUnits._.ToString());
        }

        public AssetBool SofiaEnabledProtocol
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaEnabledProtocol) as AssetBool;
            }
        }

        public AssetString SofiaCupsNumber
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaCupsNumber) as AssetString;
            }
        }

        public AssetString SofiaSx2WebSerialNumber
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaSx2WebSerialNumber) as AssetString;
            }
        }

        public AssetString SofiaSx2WebMacAddress
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaSx2WebMacAddress) as AssetString;
            }
        }

        /// <summary>
        /// Returns the port asset; 8883 after a reset.
        /// </summary>
        public AssetInt SofiaServerPort
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaServerPort) as AssetInt;
            }
        }

        public AssetString SofiaSslCertificate
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaSslCertificate) as AssetString;
            }
        }

        public AssetString SofiaServerUrl
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaServerUrl) as AssetString;
            }
        }

        public AssetBool SofiaCestTimeFormat
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaCestTimeFormat) as AssetBool;
            }
        }

        /// <summary>
        /// SofiaSendTimeout, SofiaBulkTimeout, SofiaBulkInterval and SofiaLibraryLockInterval all
        /// start at -1 after defaults are applied.
        /// </summary>
        public AssetInt SofiaSendTimeout
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaSendTimeout) as AssetInt;
            }
        }

        public AssetInt SofiaBulkTimeout
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaBulkTimeout) as AssetInt;
            }
        }

        public AssetInt SofiaBulkInterval
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaBulkInterval) as AssetInt;
            }
        }

        public AssetInt SofiaLibraryLockInterval
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSofiaLibraryLockInterval) as AssetInt;
            }
        }

        #endregion Sofia

        #region Sentilo

        /// <summary>
        /// Sentilo has a single asset, an enable flag.
        /// </summary>
        private void InitAssetsSentilo(bool isPersistent)
        {
            #region Variables

            AssetBool assetSentiloEnabledProtocol = new AssetBool(AssetNames.AssetSentiloEnabledProtocol, isPersistent, true);

            #endregion

            AddManagedAsset(assetSentiloEnabledProtocol);
        }

        private void ResetAssetsSentilo()
        {
            // Sentilo is disabled by default and Reset disables it again.
            SentiloEnabledProtocol.SetDefault(false, MeasureUnits._.ToString());
        }

        public AssetBool SentiloEnabledProtocol
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSentiloEnabledProtocol) as AssetBool;
            }
        }

        #endregion Sentilo

        #region SubProjectSettings

        /// <summary>
        /// Registers eleven assets describing the subproject itself: index, GUID, MAC address, file
        /// name, compile and download flags, WAN and LAN addresses, a DHCP flag, an Sh2WebId and an
        /// active flag.
        /// </summary>
        private void InitSubProjectSettings(bool isPersistent)
        {
            #region Variables

            AssetInt assetIndex = new AssetInt(AssetNames.AssetIndex, isPersistent, true);
            AssetString assetGuid = new AssetString(AssetNames.AssetGuid, isPersistent, true);
            AssetString assetMacAddress = new AssetString(AssetNames.AssetMacAddress, isPersistent, true);
            AssetString assetFileName = new AssetString(AssetNames.AssetFileName, isPersistent, true);
            AssetBool assetIsNecessaryCompiling = new AssetBool(AssetNames.AssetIsNecessaryCompiling, isPersistent, true);
            AssetBool assetIsDownloaded = new AssetBool(AssetNames.AssetIsDownloaded, isPersistent, true);
            AssetString assetWanIpAddress = new AssetString(AssetNames.AssetWanIpAddress, isPersistent, true);
            AssetString assetLanIpAddress = new AssetString(AssetNames.AssetLanIpAddress, isPersistent, true);
            AssetBool assetIsDhcp = new AssetBool(AssetNames.AssetIsDhcp, isPersistent, true);
            AssetInt assetSh2WebId = new AssetInt(AssetNames.AssetSh2WebId, isPersistent, true);
            AssetBool assetIsActive= new AssetBool(AssetNames.AssetIsActive, isPersistent, true);

            #endregion

            AddManagedAsset(assetIndex);
            AddManagedAsset(assetGuid);
            AddManagedAsset(assetMacAddress);
            AddManagedAsset(assetFileName);
            AddManagedAsset(assetIsNecessaryCompiling);
            AddManagedAsset(assetIsDownloaded);
            // The LAN address is added before the WAN address, the reverse of the declarations
            // above; lookups are by name, so this order changes nothing.
            AddManagedAsset(assetLanIpAddress);
            AddManagedAsset(assetWanIpAddress);
            AddManagedAsset(assetIsDhcp);
            AddManagedAsset(assetSh2WebId);
            AddManagedAsset(assetIsActive);
        }

        /// <summary>
        /// Index and Sh2WebId start at -1 with int.MaxValue as the upper bound, so -1 is the lowest
        /// value of their span. The Reset override never calls this method, so these defaults are
        /// applied only from InitAssets.
        /// </summary>
        private void ResetAssetsSubProjectSettings()
        {
            Index.SetDefault(-1, int.MaxValue, -1, MeasureUnits._.ToString());
            // System.Guid is written in full because inside this class the name Guid resolves to
            // the Guid property. NewGuid runs on every call, so each new model gets a different
            // default text in the 36-character hyphenated form that Guid.ToString produces.
            Guid.SetDefault(System.Guid.NewGuid().ToString(), MeasureUnits._.ToString());
            MacAddress.SetDefault(String.Empty, MeasureUnits._.ToString());
            FileName.SetDefault(String.Empty, MeasureUnits._.ToString());
            IsNecessaryCompiling.SetDefault(false, MeasureUnits._.ToString());
            IsDownloaded.SetDefault(false, MeasureUnits._.ToString());
            WanIpAddress.SetDefault(string.Empty, MeasureUnits._.ToString());
            LanIpAddress.SetDefault(string.Empty, MeasureUnits._.ToString());
            IsDhcp.SetDefault(false, MeasureUnits._.ToString());
            Sh2WebId.SetDefault(-1, int.MaxValue, -1, MeasureUnits._.ToString());
            IsActive.SetDefault(false, MeasureUnits._.ToString());
        }

        /// <summary>
        /// Returns the index asset; -1 after its defaults are applied.
        /// </summary>
        public AssetInt Index
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIndex) as AssetInt;
            }
        }

        /// <summary>
        /// Returns the GUID as a string asset, not as a System.Guid value.
        /// </summary>
        public AssetString Guid
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetGuid) as AssetString;
            }
        }

        public AssetString MacAddress
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetMacAddress) as AssetString;
            }
        }

        /// <summary>
        /// Looks up AssetNames.AssetMacAddress, the same key as MacAddress, so both properties
        /// reach the one MAC address asset.
        /// </summary>
        public AssetString MacAddressOnline
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetMacAddress) as AssetString;
            }
        }

        public AssetString FileName
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetFileName) as AssetString;
            }
        }

        /// <summary>
        /// This flag and IsDownloaded both start false.
        /// </summary>
        public AssetBool IsNecessaryCompiling
        {
            get
            { 
                return GetManagedAsset(AssetNames.AssetIsNecessaryCompiling) as AssetBool;
            }
        }

        public AssetBool IsDownloaded
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsDownloaded) as AssetBool;
            }
        }

        public AssetString WanIpAddress
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetWanIpAddress) as AssetString;
            }
        }

        public AssetString LanIpAddress
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetLanIpAddress) as AssetString;
            }
        }

        /// <summary>
        /// DHCP defaults to false, while both IP address strings start empty.
        /// </summary>
        public AssetBool IsDhcp
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsDhcp) as AssetBool;
            }
        }

        /// <summary>
        /// Returns the Sh2WebId asset; -1 after its defaults are applied.
        /// </summary>
        public AssetInt Sh2WebId
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSh2WebId) as AssetInt;
            }
        }        

        /// <summary>
        /// False after its defaults are applied.
        /// </summary>
        public AssetBool IsActive
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsActive) as AssetBool;
            }
        }

        #endregion

        #region ReportConfigurationInfo

        /// <summary>
        /// AssetReportConfiguration comes from the ReportManagement namespace and, like
        /// AssetCustomizedLocation, takes only a name and isPersistent.
        /// </summary>
        private void InitAssetsReportConfigurationInfo(bool isPersistent)
        {
            #region Variables

            AssetReportConfiguration assetReportConfiguration = new AssetReportConfiguration(AssetNames.AssetReportConfiguration, isPersistent);

            #endregion

            AddManagedAsset(assetReportConfiguration);
        }

        /// <summary>
        /// Has no body, so neither InitAssets nor Reset changes the report configuration after its
        /// constructor runs.
        /// </summary>
        private void ResetAssetsReportConfigurationInfo()
        {
        }

        /// <summary>
        /// Returns the report configuration asset; the as-cast returns null if a different type is
        /// stored under that name.
        /// </summary>
        public AssetReportConfiguration ReportConfiguration
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetReportConfiguration) as AssetReportConfiguration;
            }
        }

        #endregion ReportConfigurationInfo

        #region DisasterRecovery

        /// <summary>
        /// Registers fourteen disaster-recovery assets: two enable flags, storage and schedule
        /// settings, and server protocol, authentication, address, directory and credential
        /// strings.
        /// </summary>
        private void InitAssetsDisasterRecovery(bool isPersistent)
        {
            #region Variables

            AssetBool assetDisasterRecoveryEnabledBackupService = new AssetBool(AssetNames.AssetDisasterRecoveryEnabledBackupService, isPersistent, true);
            AssetBool assetDisasterRecoveryEnabledRemoteBackup = new AssetBool(AssetNames.AssetDisasterRecoveryEnabledRemoteBackup, isPersistent, true);
            AssetString assetDisasterRecoveryStorageType = new AssetString(AssetNames.AssetDisasterRecoveryStorageType, isPersistent, true);
            AssetString assetDisasterRecoveryScheduleType = new AssetString(AssetNames.AssetDisasterRecoveryScheduleType, isPersistent, true);
            // ScheduleDay is the only integer in this group; the schedule date-time is kept as
            // text.
            AssetInt assetDisasterRecoveryScheduleDay = new AssetInt(AssetNames.AssetDisasterRecoveryScheduleDay, isPersistent, true);
            AssetString assetDisasterRecoveryScheduleDateTime = new AssetString(AssetNames.AssetDisasterRecoveryScheduleDateTime, isPersistent, true);
            AssetString assetDisasterRecoveryServerProtocol = new AssetString(AssetNames.AssetDisasterRecoveryServerProtocol, isPersistent, true);
            AssetString assetDisasterRecoveryServerAuthenticationMode = new AssetString(AssetNames.AssetDisasterRecoveryServerAuthenticationMode, isPersistent, true);
            AssetString assetDisasterRecoveryServerAddress = new AssetString(AssetNames.AssetDisasterRecoveryServerAddress, isPersistent, true);
            AssetString assetDisasterRecoveryServerDirectory = new AssetString(AssetNames.AssetDisasterRecoveryServerDirectory, isPersistent, true);
            AssetString assetDisasterRecoveryServerUsername = new AssetString(AssetNames.AssetDisasterRecoveryServerUsername, isPersistent, true);
            AssetString assetDisasterRecoveryServerPassword = new AssetString(AssetNames.AssetDisasterRecoveryServerPassword, isPersistent, true);
            AssetString assetDisasterRecoveryServerSharedKeyPrivate = new AssetString(AssetNames.AssetDisasterRecoveryServerSharedKeyPrivate, isPersistent, true);
            AssetString assetDisasterRecoveryServerSharedKey = new AssetString(AssetNames.AssetDisasterRecoveryServerSharedKey, isPersistent, true);

            #endregion

            AddManagedAsset(assetDisasterRecoveryEnabledBackupService);
            AddManagedAsset(assetDisasterRecoveryEnabledRemoteBackup);
            AddManagedAsset(assetDisasterRecoveryStorageType);
            AddManagedAsset(assetDisasterRecoveryScheduleType);
            AddManagedAsset(assetDisasterRecoveryScheduleDay);
            AddManagedAsset(assetDisasterRecoveryScheduleDateTime);
            AddManagedAsset(assetDisasterRecoveryServerProtocol);
            AddManagedAsset(assetDisasterRecoveryServerAuthenticationMode);
            AddManagedAsset(assetDisasterRecoveryServerAddress);
            AddManagedAsset(assetDisasterRecoveryServerDirectory);
            AddManagedAsset(assetDisasterRecoveryServerUsername);
            AddManagedAsset(assetDisasterRecoveryServerPassword);
            AddManagedAsset(assetDisasterRecoveryServerSharedKeyPrivate);
            AddManagedAsset(assetDisasterRecoveryServerSharedKey);
        }

        /// <summary>
        /// Both backup flags start false and every string starts empty.
        /// </summary>
        private void ResetAssetsDisasterRecovery()
        {
            DisasterRecoveryEnabledBackupService.SetDefault(false, MeasureUnits._.ToString());
            DisasterRecoveryEnabledRemoteBackup.SetDefault(false, MeasureUnits._.ToString());
            DisasterRecoveryStorageType.SetDefault(String.Empty, MeasureUnits._.ToString());
            DisasterRecoveryScheduleType.SetDefault(String.Empty, MeasureUnits._.ToString());
            // ScheduleDay spans 0 to 31 and starts at 0.
            DisasterRecoveryScheduleDay.SetDefault(0, 31, 0, MeasureUnits._.ToString());
            DisasterRecoveryScheduleDateTime.SetDefault(String.Empty, MeasureUnits._.ToString());
            DisasterRecoveryServerProtocol.SetDefault(String.Empty, MeasureUnits._.ToString());
            DisasterRecoveryServerAuthenticationMode.SetDefault(String.Empty, MeasureUnits._.ToString());
            DisasterRecoveryServerAddress.SetDefault(String.Empty, MeasureUnits._.ToString());
            DisasterRecoveryServerDirectory.SetDefault(String.Empty, MeasureUnits._.ToString());
            DisasterRecoveryServerUsername.SetDefault(String.Empty, MeasureUnits._.ToString());
            DisasterRecoveryServerPassword.SetDefault(String.Empty, MeasureUnits._.ToString());
            DisasterRecoveryServerSharedKeyPrivate.SetDefault(String.Empty, MeasureUnits._.ToString());
            DisasterRecoveryServerSharedKey.SetDefault(String.Empty, MeasureUnits._.ToString());
        }

        /// <summary>
        /// False after a reset, as is DisasterRecoveryEnabledRemoteBackup.
        /// </summary>
        public AssetBool DisasterRecoveryEnabledBackupService
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryEnabledBackupService) as AssetBool;
            }
        }

        public AssetBool DisasterRecoveryEnabledRemoteBackup
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryEnabledRemoteBackup) as AssetBool;
            }
        }

        public AssetString DisasterRecoveryStorageType
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryStorageType) as AssetString;
            }
        }

        public AssetString DisasterRecoveryScheduleType
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryScheduleType) as AssetString;
            }
        }

        /// <summary>
        /// Returns the schedule-day asset; 0 after a reset.
        /// </summary>
        public AssetInt DisasterRecoveryScheduleDay
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryScheduleDay) as AssetInt;
            }
        }

        public AssetString DisasterRecoveryScheduleDateTime
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryScheduleDateTime) as AssetString;
            }
        }

        public AssetString DisasterRecoveryServerProtocol
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryServerProtocol) as AssetString;
            }
        }

        public AssetString DisasterRecoveryServerAuthenticationMode
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryServerAuthenticationMode) as AssetString;
            }
        }

        public AssetString DisasterRecoveryServerAddress
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryServerAddress) as AssetString;
            }
        }

        public AssetString DisasterRecoveryServerDirectory
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryServerDirectory) as AssetString;
            }
        }

        public AssetString DisasterRecoveryServerUsername
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryServerUsername) as AssetString;
            }
        }

        /// <summary>
        /// The server password, and both shared-key strings below, are ordinary AssetString values
        /// that start empty.
        /// </summary>
        public AssetString DisasterRecoveryServerPassword
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryServerPassword) as AssetString;
            }
        }

        public AssetString DisasterRecoveryServerSharedKeyPrivate
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryServerSharedKeyPrivate) as AssetString;
            }
        }

        public AssetString DisasterRecoveryServerSharedKey
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetDisasterRecoveryServerSharedKey) as AssetString;
            }
        }

        #endregion DisasterRecovery

        #region HttpPort

        /// <summary>
        /// Registers seven assets: HTTP, HTTPS and HTTPS-forward flags, the HTTP and HTTPS ports,
        /// and a plain and a secure port for SOAP.
        /// </summary>
        private void InitAssetsHttpPort(bool isPersistent)
        {
            #region Variables

            AssetBool assetIsHttpEnabled = new AssetBool(AssetNames.AssetIsHttpEnabled, isPersistent, true);
            AssetBool assetIsHttpsEnabled = new AssetBool(AssetNames.AssetIsHttpsEnabled, isPersistent, true);
            AssetBool assetIsHttpsForwardEnabled = new AssetBool(AssetNames.AssetIsHttpsForwardEnabled, isPersistent, true);
            AssetInt assetHttpPort = new AssetInt(AssetNames.AssetHttpPort, isPersistent, true);
            AssetInt assetHttpsPort = new AssetInt(AssetNames.AssetHttpsPort, isPersistent, true);
            AssetInt assetPortSoapDct = new AssetInt(AssetNames.AssetPortSoapDct, isPersistent, true);
            AssetInt assetSecurePortSoapDct = new AssetInt(AssetNames.AssetSecurePortSoapDct, isPersistent, true);

            #endregion
            
            AddManagedAsset(assetIsHttpEnabled);
            AddManagedAsset(assetIsHttpsEnabled);
            AddManagedAsset(assetIsHttpsForwardEnabled);
            AddManagedAsset(assetHttpPort);
            AddManagedAsset(assetHttpsPort);
            AddManagedAsset(assetPortSoapDct);
            AddManagedAsset(assetSecurePortSoapDct);
        }

        /// <summary>
        /// HTTPS is on at 443 and plain HTTP is off at 80, HTTPS forwarding is off, and the SOAP
        /// port pair repeats 80 and 443. Every port spans 0 to 65535.
        /// </summary>
        private void ResetAssetsHttpPort()
        {

            HttpEnabled.SetDefault(false, MeasureUnits._.ToString());
            HttpsEnabled.SetDefault(true, MeasureUnits._.ToString());
            HttpsForwardEnabled.SetDefault(false, MeasureUnits._.ToString());
            HttpPort.SetDefault(0, 65535, 80, MeasureUnits._.ToString());
            HttpsPort.SetDefault(0, 65535, 443, MeasureUnits._.ToString());
            PortSoapDct.SetDefault(0, 65535, 80, MeasureUnits._.ToString());
            SecurePortSoapDct.SetDefault(0, 65535, 443, MeasureUnits._.ToString());
        }

        /// <summary>
        /// The property names drop the Is prefix that the asset keys keep: HttpEnabled reads
        /// AssetIsHttpEnabled.
        /// </summary>
        public AssetBool HttpEnabled
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsHttpEnabled) as AssetBool;
            }
        }

        /// <summary>
        /// True after a reset, the only default-true flag in this group.
        /// </summary>
        public AssetBool HttpsEnabled
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsHttpsEnabled) as AssetBool;
            }
        }

        public AssetBool HttpsForwardEnabled
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetIsHttpsForwardEnabled) as AssetBool;
            }
        }

        /// <summary>
        /// Returns the HTTP port asset; 80 after a reset.
        /// </summary>
        public AssetInt HttpPort
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetHttpPort) as AssetInt;
            }
        }

        /// <summary>
        /// Returns the HTTPS port asset; 443 after a reset.
        /// </summary>
        public AssetInt HttpsPort
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetHttpsPort) as AssetInt;
            }
        }

        /// <summary>
        /// Starts at 80, the same default as HttpPort, but is a separate asset and can be changed
        /// on its own.
        /// </summary>
        public AssetInt PortSoapDct
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetPortSoapDct) as AssetInt;
            }
        }

        /// <summary>
        /// Starts at 443, matching HttpsPort by default.
        /// </summary>
        public AssetInt SecurePortSoapDct
        {
            get
            {
                return GetManagedAsset(AssetNames.AssetSecurePortSoapDct) as AssetInt;
            }
        }

        #endregion HttpPort

        /// <summary>
        /// Reapplies defaults for eleven of the thirteen groups that InitAssets creates, leaving
        /// out SubProjectSettings and the report configuration. It registers nothing, so it depends
        /// on InitAssets having already added every asset it touches; the customized-locations list
        /// is emptied as part of it.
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
            ResetAssetsSofia();
            ResetAssetsSentilo();
            ResetAssetsDisasterRecovery();
            ResetAssetsHttpPort();
        }
        #endregion Override BaseSettingsModel methods

        #endregion Methods

        #endregion Constructor

        /// <summary>
        /// A plain entry that Newtonsoft maps to a JSON object with one ServerName property; a
        /// one-entry list serializes as [{"ServerName":"a"}].
        /// </summary>
        public class NtpServer
        {
            public string ServerName { get; set; }
        }
        
        /// <summary>
        /// An AssetObject whose value is a list of NtpServer entries, exchanged with the rest of
        /// the asset system as JSON text; it passes "AssetNtpServers" to the base as its type name.
        /// </summary>
        public class AssetNtpServers : AssetObject
        {
            /// <summary>
            /// Passes name, the fixed type name, and the caller's persistence and copyable flags to
            /// AssetObject.
            /// </summary>
            public AssetNtpServers(string name, bool isPersistent, bool isCopyable) :
                base(name, "AssetNtpServers", isPersistent, isCopyable)
            {
                // Starts with an empty list so Clear and Add in the other members work before any
                // text has been loaded.
                Servers = new List<NtpServer>();
            }

            /// <summary>
            /// Serializes the whole list; an empty list gives "[]".
            /// </summary>
            public override string GetAsFormattedText()
            {
                string networkInterfacesString = JsonConvert.SerializeObject(Servers);
                return networkInterfacesString;
            }

            public override void SetFromFormattedText(string encodedSource)
            {
                // ORs the ObjectSetting flag into State before the list changes, keeping any other
                // flags already set; nothing in this class clears that flag again.
                State |= AssetState.ObjectSetting;

                // If the text is not valid JSON for a list of entries, DeserializeObject throws
                // here, before Servers.Clear, so the existing entries are left intact.
                List<NtpServer> stringServers = JsonConvert.DeserializeObject<List<NtpServer>>(encodedSource);
                // Clears and refills the existing list instead of assigning the new one, so code
                // holding a reference to Servers sees the new entries. Text
                // [{"ServerName":"a"},{"ServerName":"b"}] leaves two entries, a then b.
                Servers.Clear();
                foreach (NtpServer newServer in stringServers)
                {
                    Servers.Add(newServer);
                }
            }

            /// <summary>
            /// No save action is performed for this asset type.
            /// </summary>
            protected override void OnSave()
            {
            }

            /// <summary>
            /// Copies the value from another asset of the same type.
            /// </summary>
            protected override void OnCopyValueFrom(Asset source)
            {
                AssetNtpServers assetNetworkInterfaces = source as AssetNtpServers;
                // A source of any other type, or null, leaves this asset unchanged.
                if (assetNetworkInterfaces == null)
                {
                    return;
                }
                // Builds a new List from the source's entries, so adding or removing entries on
                // one asset does not affect the other, but the NtpServer objects are shared, so
                // changing a ServerName through one list shows in both. Unlike
                // SetFromFormattedText, this replaces the Servers instance and sets no State flag.
                Servers = new List<NtpServer>(assetNetworkInterfaces.Servers);
            }

            /// <summary>
            /// Returns null instead of a snapshot, and SetMemento ignores its argument, so
            /// memento-based restore leaves this list as it is.
            /// </summary>
            public override Memento.Memento CreateMemento()
            {
                return null;
            }

            public override void SetMemento(Memento.Memento mem)
            {
            }

            /// <summary>
            /// Empties the list in place; unlike AssetCustomizedLocation.SetDefault this one is
            /// public.
            /// </summary>
            public void SetDefault()
            {
                Servers.Clear();
            }

            /// <summary>
            /// The public setter lets callers replace the list; later Clear and Add calls act on
            /// whichever list is current.
            /// </summary>
            public List<NtpServer> Servers { get; set; }

            /// <summary>
            /// Add new server to the list
            /// </summary>
            /// <param name="serverName">Name of server to add</param>
            public void AddServer(string serverName)
            {
                // Appends without checking for duplicates or null names, so a name added twice
                // appears twice and is serialized twice.
                Servers.Add(new NtpServer {ServerName = serverName});
            }

            /// <summary>
            /// LiveDataClean and LiveDataStore are both no-ops for this asset type.
            /// </summary>
            public override void LiveDataClean()
            {
            }

            public override void LiveDataStore()
            {
            }

            /// <summary>
            /// Returns null, so this asset supplies no command object.
            /// </summary>
            public override AssetCommand GetCommand()
            {
                return null;
            }
        }


        /// <summary>
        /// A JSON entry with three properties; a one-entry list serializes as
        /// [{"CustomName":"x","ElementFam":"y","KeyIndex":2}].
        /// </summary>
        public class CustomizedLocationInfo
        {
            public string CustomName { get; set; }

            public string ElementFam { get; set; }

            public int KeyIndex { get; set; }
        }

        /// <summary>
        /// The same JSON-list pattern as AssetNtpServers, applied to CustomizedLocationInfo
        /// entries, and always created copyable.
        /// </summary>
        public class AssetCustomizedLocation : AssetObject
        {
            #region Constructor

            /// <summary>
            /// The base receives the fixed type name "AssetCustomizedLocation" and true as its
            /// copyable argument, whatever the caller passes for isPersistent.
            /// </summary>
            public AssetCustomizedLocation(string name, bool isPersistent) :
                base(name, "AssetCustomizedLocation", isPersistent, true)
            {
                DefinedLocationInfos = new List<CustomizedLocationInfo>();
            }

            #endregion Constructor

            #region Public Methods

            public override string GetAsFormattedText()
            {
                // Serializes every defined location; an empty list gives "[]".
                string definedLocationInfoString = JsonConvert.SerializeObject(DefinedLocationInfos);

                return definedLocationInfoString;
            }

            public override void SetFromFormattedText(string encodedSource)
            {
                // Sets the same ObjectSetting flag as AssetNtpServers before the list changes.
                State |= AssetState.ObjectSetting;
                // Malformed text makes DeserializeObject throw before the Clear below, so existing
                // locations survive a failed load.
                List<CustomizedLocationInfo> definedLocationInfos = JsonConvert.DeserializeObject<List<CustomizedLocationInfo>>(encodedSource);
                // Refills the existing list in place, keeping the same list instance that other
                // code may hold.
                DefinedLocationInfos.Clear();
                foreach (CustomizedLocationInfo newLocation in definedLocationInfos)
                {
                    DefinedLocationInfos.Add(newLocation);
                }
            }

            /// <summary>
            /// No save action is performed for this asset type.
            /// </summary>
            protected override void OnSave()
            {
            }

            /// <summary>
            /// Returns null and SetMemento ignores its input, so no location snapshot is kept or
            /// restored.
            /// </summary>
            public override Memento.Memento CreateMemento()
            {
                return null;
            }

            public override void SetMemento(Memento.Memento mem)
            {
            }

            /// <summary>
            /// The constructor fills this with an empty list; the public setter allows it to be
            /// replaced.
            /// </summary>
            public List<CustomizedLocationInfo> DefinedLocationInfos { get; set; }

            /// <summary>
            /// internal, so only code in the same assembly, such as ResetAssetsCustomizedLocations,
            /// can clear the list through this method.
            /// </summary>
            internal void SetDefault()
            {
                DefinedLocationInfos.Clear();
            }

            /// <summary>
            /// LiveDataClean and LiveDataStore do nothing for locations.
            /// </summary>
            public override void LiveDataClean()
            {
            }

            public override void LiveDataStore()
            {
            }

            /// <summary>
            /// Returns null, so this asset supplies no command object.
            /// </summary>
            public override AssetCommand GetCommand()
            {
                return null;
            }

            #endregion Public Methods
        }
        
        #region AssetNames

        /// <summary>
        /// Holds the string keys shared by the asset constructors in the Init methods and the
        /// property getters. The constant's value, not its identifier, is the key:
        /// AssetPortSoapDct's value keeps the Asset prefix while AssetHttpPort's does not.
        /// </summary>
        public static class AssetNames
        {
            #region System Information asset names

            /// <summary>
            /// Each value here equals its identifier without the Asset prefix.
            /// </summary>
            public const string AssetCurrentProjectName = "CurrentProjectName";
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
            
            #endregion


            #region Communications Settings asset names

            /// <summary>
            /// Keys for the twenty-one communication assets registered in
            /// InitAssetsCommunicationSettings.
            /// </summary>
            public const string AssetIsModbusTcpIpEnabled = "IsModbusTcpIpEnabled";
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

            #endregion // Communications Settings asset names


            #region Bacnet Settings asset names

            /// <summary>
            /// Keys for the nineteen BACnet assets.
            /// </summary>
            public const string AssetSBWebIdentifier = "SBWebIdentifier";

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

            #endregion // Bacnet Settings asset names


            #region Advanced Settings asset names

            /// <summary>
            /// Keys for the fifteen advanced-settings assets, CO2 and filter keys included.
            /// </summary>
            public const string AssetDatabaseLoggingInterval = "DatabaseLoggingInterval";
            public const string AssetDmdTime = "DmdTime";
            public const string AssetShutdownRestoreInterval = "ShutdownRestoreInterval";
            public const string AssetAnalogueOutputUpdate = "AnalogueOutputUpdate";
            public const string AssetTemperatureScale = "TemperatureScale";
            public const string AssetDelayTimeForSH2RE16A4 = "DelayTimeForSH2RE16A4";
            public const string AssetDisableLiveAnimations = "DisableLiveAnimations";
            public const string AssetEnableSimpleLive = "EnableSimpleLive";
            public const string AssetEnableCompatibilityMode = "EnableCompatibilityMode";
            public const string AssetEnableCompileVersioning = "EnableCompileVersioning";

            public const string AssetCo2CalibrationEnable = "Co2CalibrationEnable";
            public const string AssetCo2CalibrationDaysPeriod = "Co2CalibrationDaysPeriod";
            public const string AssetCo2CalibrationPpmMinLevel = "Co2CalibrationPpmMinLevel";
            public const string AssetCo2CalibrationMinSamples= "Co2CalibrationMinSamples";
            public const string AssetIsMasterInputFilterEnabled = "IsMasterInputFilterEnabled";

            #endregion // Advanced Settings asset names


            #region Module Tags asset names

            /// <summary>
            /// One key per module tag, each the word Tag followed by the module kind in upper case.
            /// </summary>
            public const string AssetTagANALOGUEOUTPUT = "TagANALOGUEOUTPUT";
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

            #endregion // Module Tags asset names

            #region Customized Location

            /// <summary>
            /// A single key, because all customized locations live in one list asset.
            /// </summary>
            public const string AssetCustomizedLocations = "CustomizedLocations";

            #endregion Customized Location

            #region FtpSettings asset names

            public const string AssetFTPIsFtpServiceEnabled = "FTPIsFtpServiceEnabled";
            public const string AssetFTPCSVFile = "FTPCSVFile";
            public const string AssetFTPXMLFile = "FTPXMLFile";
            public const string AssetFTPServerAddress = "FTPServerAddress";
            public const string AssetFTPRemoteDirectory = "FTPRemoteDirectory";
            public const string AssetFTPServerUser = "FTPServerUser";
            public const string AssetFTPServerPassword = "FTPServerPassword";
            public const string AssetFTPClientUser = "FTPClientUser";
            public const string AssetFTPClientPassword = "FTPClientPassword";

            public const string AssetFTPSendFullReport = "FTPSendFullReport";

            public const string AssetFTPUploadTimeIntervalhh = "FTPUploadTimeIntervalhh";
            public const string AssetFTPUploadTimeIntervalmm = "FTPUploadTimeIntervalmm";
            public const string AssetFTPFirstDeliveryDate = "FTPFirstDeliveryDate";
            public const string AssetFTPFirstDeliveryTimehh = "FTPFirstDeliveryTimehh";
            public const string AssetFTPFirstDeliveryTimemm = "FTPFirstDeliveryTimemm";

            public const string AssetFTPEventFile = "FTPEventFile";
            public const string AssetFTPDataFile = "FTPDataFile";

            #endregion // FtpSettings asset names

            #region Mail & Sms Files

            /// <summary>
            /// Keys for the six email assets.
            /// </summary>
            public const string AssetSenderName = "SenderName";
            public const string AssetServerSMTP = "ServerSMTP";
            public const string AssetUsernameServerSMTP = "UsernameServerSMTP";
            public const string AssetPasswordServerSMTP = "PasswordServerSMTP";
            public const string AssetMailSubject = "MailSubject";
            public const string AssetSmtpEnableSSL = "SmtpEnableSSL";
            
            #endregion
            
            #region SubProjectSettings asset names

            /// <summary>
            /// Keys for the subproject assets; AssetMacAddress is read by both MacAddress and
            /// MacAddressOnline.
            /// </summary>
            public const string AssetIndex = "Index";
            public const string AssetGuid = "Guid";
            public const string AssetMacAddress = "MacAddress";
            public const string AssetSavedPath = "SavedPath";
            public const string AssetFileName = "FileName";
            public const string AssetIsNecessaryCompiling = "IsNecessaryCompiling";
            public const string AssetIsDownloaded = "IsDownloaded";
            public const string AssetIsSaved = "IsSaved";
            public const string AssetIsChanged = "IsChanged";
            public const string AssetWanIpAddress = "WanIpAddress";
            public const string AssetLanIpAddress = "LanIpAddress";
            public const string AssetIsDhcp = "IsDhcp";
            public const string AssetSh2WebId = "Sh2WebId";
            public const string AssetIsActive = "IsActive";

            #endregion SubProjectSettings asset names

            #region CarParkColor asset names

            public const string AssetCarParkColors = "CarParkColors";

            #endregion CarParkColors asset names

            #region Sofia asset names

            /// <summary>
            /// Keys for the twelve Sofia assets.
            /// </summary>
            public const string AssetSofiaEnabledProtocol = "SofiaEnabledProtocol";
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
            
            #endregion Sofia asset names

            #region Sentilo asset names

            public const string AssetSentiloEnabledProtocol = "SentiloEnabledProtocol";

            #endregion Sentilo asset names

            #region Report configuration asset names

            /// <summary>
            /// Key for the single report configuration asset.
            /// </summary>
            public const string AssetReportConfiguration = "ReportConfiguration";

            #endregion Report configuration asset names

            #region Disaster recovery configuration asset names

            /// <summary>
            /// Unlike most groups, these values repeat the identifier in full, Asset prefix
            /// included.
            /// </summary>
            public const string AssetDisasterRecoveryEnabledBackupService = "AssetDisasterRecoveryEnabledBackupService";
            public const string AssetDisasterRecoveryEnabledRemoteBackup = "AssetDisasterRecoveryEnabledRemoteBackup";
            public const string AssetDisasterRecoveryStorageType = "AssetDisasterRecoveryStorageType";
            public const string AssetDisasterRecoveryScheduleType = "AssetDisasterRecoveryScheduleType";
            public const string AssetDisasterRecoveryScheduleDay = "AssetDisasterRecoveryScheduleDay";
            public const string AssetDisasterRecoveryScheduleDateTime = "AssetDisasterRecoveryScheduleDateTime";
            public const string AssetDisasterRecoveryServerProtocol = "AssetDisasterRecoveryServerProtocol";
            public const string AssetDisasterRecoveryServerAuthenticationMode = "AssetDisasterRecoveryServerAuthenticationMode";
            public const string AssetDisasterRecoveryServerAddress = "AssetDisasterRecoveryServerAddress";
            public const string AssetDisasterRecoveryServerDirectory = "AssetDisasterRecoveryServerDirectory";
            public const string AssetDisasterRecoveryServerUsername = "AssetDisasterRecoveryServerUsername";
            public const string AssetDisasterRecoveryServerPassword = "AssetDisasterRecoveryServerPassword";
            public const string AssetDisasterRecoveryServerSharedKeyPrivate = "AssetDisasterRecoveryServerSharedKeyPrivate";
            public const string AssetDisasterRecoveryServerSharedKey = "AssetDisasterRecoveryServerSharedKey";

            #endregion Report configuration asset names

            #region Http Port configuration asset names

            /// <summary>
            /// The HTTP flag keys keep an Is prefix that their properties drop, and the SOAP port
            /// keys keep the Asset prefix.
            /// </summary>
            public const string AssetIsHttpEnabled = "IsHttpEnabled";
            public const string AssetIsHttpsEnabled = "IsHttpsEnabled";
            public const string AssetIsHttpsForwardEnabled = "IsHttpsForwardEnabled";
            public const string AssetHttpPort = "HttpPort";
            public const string AssetHttpsPort = "HttpsPort";
            public const string AssetPortSoapDct = "AssetPortSoapDct";
            public const string AssetSecurePortSoapDct = "AssetSecurePortSoapDct";

            #endregion Http Port asset names
        }

        #endregion AssetNames
    }
}
