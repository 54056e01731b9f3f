/*
 * Option set for a LoRa module, registered under the system name Options.LoRaModule. It holds
 * sixteen assets: timestamps, text fields such as DevEUI and AppKey, enums for join type,
 * electrical system and region, and integer interval and phase values. The constructor creates
 * every asset with the same persistence flag, registers each one with the base class under its
 * constant name, and then calls Init. Init sets defaults, ranges, units and label keys through the
 * property getters. Each getter fetches its asset by name and casts it with as. Reset simply
 * reruns Init.
 */
using System;
using FENTATIA.Assets;
using static FENTATIA.Localization.Keys.LoRa;

namespace FENTATIA.ObjectModel.OptionModels.LoRaModels
{
    public class LoRaModuleOptions : OptionBase
    {
        /// <summary>
        /// These strings are the names that link each registered asset to its property getter, so
        /// the constructor and the getter for an asset must use the same constant.
        /// </summary>
        protected const string AssetTimestamp = "AssetTimestamp";
        protected const string AssetConfigurationName = "AssetConfigurationName";
        protected const string AssetContext = "AssetContext";
        protected const string AssetDataRate = "AssetDataRate";
        protected const string AssetDevEUI = "AssetDevEUI";
        protected const string AssetAppEUI = "AssetAppEUI";
        protected const string AssetDevAddr = "AssetDevAddr";
        protected const string AssetAppKey = "AssetAppKey";
        protected const string AssetAppSKey = "AssetAppSKey";
        protected const string AssetNwkSKey = "AssetNwkSKey";
        protected const string AssetTimeInterval = "AssetTimeInterval";
        protected const string AssetJoinType = "AssetJoinType";
        protected const string AssetElectricalSystem = "AssetElectricalSystem";
        protected const string AssetRegion = "AssetRegion";
        protected const string AssetPhase = "AssetPhase";
        protected const string AssetUcsFile = "AssetUcsFile";

        /// <summary>
        /// isPersistent is passed unchanged to every asset, and the system name given to the base
        /// matches the case OptionsFactory switches on to build this class.
        /// </summary>
        public LoRaModuleOptions(int id, string ctx, bool isPersistent)
            : base(id, "Options.LoRaModule", ctx)
        {
            var timestamp = new AssetDateTime(AssetTimestamp, isPersistent);
            var configurationName = new AssetString(AssetConfigurationName, isPersistent);
            var context = new AssetString(AssetContext, isPersistent);
            var dataRate = new AssetString(AssetDataRate, isPersistent);
            var devEui = new AssetString(AssetDevEUI, isPersistent);
            var appEui = new AssetString(AssetAppEUI, isPersistent);
            var devAddr = new AssetString(AssetDevAddr, isPersistent);
            var appKey = new AssetString(AssetAppKey, isPersistent);
            var appSKey = new AssetString(AssetAppSKey, isPersistent);
            var nwkSKey = new AssetString(AssetNwkSKey, isPersistent);
            var timeInterval = new AssetInt(AssetTimeInterval, isPersistent);
            var joinType = new AssetEnum<JoinTypeEnum>(AssetJoinType, isPersistent);
            var electricalSystem = new AssetEnum<ElectricalSystemEnum>(AssetElectricalSystem, isPersistent);
            var region = new AssetEnum<RegionEnum>(AssetRegion, isPersistent);
            var phase = new AssetInt(AssetPhase, isPersistent);
            var ucsFile = new AssetString(AssetUcsFile, isPersistent);

            // Registration must come before Init, because Init reaches the assets only through the
            // getters, and the getters find assets among the managed ones.
            AddManagedAsset(timestamp);
            AddManagedAsset(configurationName);
            AddManagedAsset(context);
            AddManagedAsset(dataRate);
            AddManagedAsset(devEui);
            AddManagedAsset(appEui);
            AddManagedAsset(devAddr);
            AddManagedAsset(appKey);
            AddManagedAsset(appSKey);
            AddManagedAsset(nwkSKey);
            AddManagedAsset(timeInterval);
            AddManagedAsset(joinType);
            AddManagedAsset(electricalSystem);
            AddManagedAsset(region);
            AddManagedAsset(phase);
            AddManagedAsset(ucsFile);

            Init();
        }

        /// <summary>
        /// The as cast gives null if the asset stored under this name is missing or of another
        /// type.
        /// </summary>
        public AssetDateTime Timestamp { get { return GetManagedAsset(AssetTimestamp) as AssetDateTime; } }
        public AssetString ConfigurationName { get { return GetManagedAsset(AssetConfigurationName) as AssetString; } }
        public AssetString Context { get { return GetManagedAsset(AssetContext) as AssetString; } }
        public AssetString DataRate { get { return GetManagedAsset(AssetDataRate) as AssetString; } }
        public AssetString DevEUI { get { return GetManagedAsset(AssetDevEUI) as AssetString; } }
        public AssetString AppEUI { get { return GetManagedAsset(AssetAppEUI) as AssetString; } }
        public AssetString DevAddr { get { return GetManagedAsset(AssetDevAddr) as AssetString; } }
        public AssetString AppKey { get { return GetManagedAsset(AssetAppKey) as AssetString; } }
        public AssetString AppSKey { get { return GetManagedAsset(AssetAppSKey) as AssetString; } }
        public AssetString NwkSKey { get { return GetManagedAsset(AssetNwkSKey) as AssetString; } }
        public AssetInt TimeInterval { get { return GetManagedAsset(AssetTimeInterval) as AssetInt; } }
        public AssetEnum<JoinTypeEnum> JoinType { get { return GetManagedAsset(AssetJoinType) as AssetEnum<JoinTypeEnum>; } }
        public AssetEnum<ElectricalSystemEnum> ElectricalSystem { get { return GetManagedAsset(AssetElectricalSystem) as AssetEnum<ElectricalSystemEnum>; } }
        public AssetEnum<RegionEnum> Region { get { return GetManagedAsset(AssetRegion) as AssetEnum<RegionEnum>; } }
        public AssetInt Phase { get { return GetManagedAsset(AssetPhase) as AssetInt; } }
        public AssetString UcsFile { get { return GetManagedAsset(AssetUcsFile) as AssetString; } }

        protected void Init()
        {
            // Timestamp accepts the full DateTime range, and its default is the local time at the
            // moment Init runs, so each Reset gives it a new default.
            Timestamp.SetDefault(DateTime.MinValue, DateTime.MaxValue, DateTime.Now, Module.Option.Timestamp);
            ConfigurationName.SetDefault(string.Empty, "Eu.None", Module.Option.ConfigurationName);
            Context.SetDefault(string.Empty, "Eu.None", Module.Option.Context);
            // DataRate is stored as text, and its default is the string "12", not a number.
            DataRate.SetDefault("12", "Eu.None", Module.Option.DataRate);
            DevEUI.SetDefault(string.Empty, "Eu.None", Module.Option.DevEUI);
            AppEUI.SetDefault(string.Empty, "Eu.None", Module.Option.AppEUI);
            DevAddr.SetDefault(string.Empty, "Eu.None", Module.Option.DevAddr);
            AppKey.SetDefault(string.Empty, "Eu.None", Module.Option.AppKey);
            AppSKey.SetDefault(string.Empty, "Eu.None", Module.Option.AppSKey);
            NwkSKey.SetDefault(string.Empty, "Eu.None", Module.Option.NwkSKey);
            // Allowed range is 1 to 1440, in unit Eu.Min, with a default of 5; 1440 minutes is one
            // day.
            TimeInterval.SetDefault(1, 1440, 5, "Eu.Min", Module.Option.TimeInterval);
            // The range 0 to 1 matches the enum values OTAA = 0 and ABP = 1, and the default is
            // ABP.
            JoinType.SetDefault(0, 1, JoinTypeEnum.ABP, "Eu.None", Module.Option.JoinType);
            // The range 0 to 1100 reaches the largest enum value, VMUMC = 1100, and the default is
            // SinglePhase = 1.
            ElectricalSystem.SetDefault(0, 1100, ElectricalSystemEnum.SinglePhase, "Eu.None", Module.Option.ElectricalSystem);
            // The range 0 to 3 reaches US915 = 3, and the default is EU868 = 1.
            Region.SetDefault(0, 3, RegionEnum.EU868, "Eu.None", Module.Option.Region);
            // Phase runs from 1 to 3 with a default of 1, and it is the only setting here given no
            // unit argument.
            Phase.SetDefault(1, 3, 1, Module.Option.Phase);
            UcsFile.SetDefault(string.Empty, "Eu.None", Module.Option.DevEUI);
        }

        public override void Reset()
        {
            Init();
        }

        /// <summary>
        /// The numeric values of these enums are the same numbers used as minimum, maximum and
        /// default in Init.
        /// </summary>
        [Flags]
        public enum JoinTypeEnum
        {
            /// <summary>
            /// OTAA is 0, which is also the default value of any JoinTypeEnum field that has not
            /// been set.
            /// </summary>
            OTAA = 0,
            ABP = 1
        }

        [Flags]
        public enum ElectricalSystemEnum
        {
            SinglePhase = 1,
            ThreePhase = 3,
            VMUMC = 1100
        }

        [Flags]
        public enum RegionEnum
        {
            EU868 = 1,
            US915 = 3
        }
    }
}
