/*
 * Holds the settings of one smart-light module as named assets in the base class's managed set
 * rather than in fields. The constructor builds one asset per setting, names it with one of the
 * private constants, and registers it with AddManagedAsset. Each asset property then fetches its
 * asset again by that same constant, so the constant is the only link between creation and lookup.
 * OnGetSerializedParameter reads each asset's current Value through those properties and copies it
 * into a ModuleInfoJSon for output. Three integer lists sit alongside the assets: the constructor
 * creates them empty, and that copy does not include them.
 */
using System.Collections.Generic;
using FENTATIA.Localization.Interfaces;
using FENTATIA.Assets;
using FENTATIA.Localization;
using Keys = FENTATIA.Localization.Keys;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnSmartLight
{
    /// <summary>
    /// Inherits GetManagedAsset and AddManagedAsset from FunctionOptionBase, which holds the asset
    /// set. The Identifier and ParameterId values read during serialization also come from that
    /// base class.
    /// </summary>
    public class ModuleInfo : FunctionOptionBase
    {
        #region Private fields

        /// <summary>
        /// Each constant names one managed asset. The constructor passes it as the asset's first
        /// argument, and the matching property passes it to GetManagedAsset. Because both ends use
        /// the constant, changing its string moves creation and lookup together.
        /// </summary>
        private const string AssetModule = "Module";
        private const string AssetLoadType = "LoadType";
        private const string AssetLoadMode = "LoadMode";

        private const string AssetFailState = "FailState";
        private const string AssetFailStateTimeout = "FailStateTimeout";

        private const string AssetLevelMin = "ValueMin";
        private const string AssetLevelMax = "ValueMax";
        private const string AssetRampTime = "RampTime";
        private const string AssetSoftStart = "SoftStart";
        private const string AssetSoftStop = "SoftStop";
        //  protection is HW and SW basis
        private const string AssetProtectionHw = "ProtectionHw";
        private const string AssetProtectionSw = "ProtectionSw";

        private const string AssetDaliMin = "DaliMin";
        private const string AssetDaliMax = "DaliMax";
        private const string AssetTcMin = "TcMin";
        private const string AssetTcMax = "TcMax";
        private const string AssetAdjRate = "AdjRate";
        private const string AssetAdjTime = "AdjTime";

        private const string AssetNeedMain = "NeedMain";
        /// <summary>
        /// Both slave flags are named without the Need prefix that AssetNeedMain has, so a lookup
        /// by literal string must use "Slave1" and "Slave2" exactly, not the property names.
        /// </summary>
        private const string AssetNeedSlave1 = "Slave1";
        private const string AssetNeedSlave2 = "Slave2";

        private const string AssetFastOutputs = "FastOutputs";
        private const string AssetGroupMain = "GroupMain";
        private const string AssetGroupSlave1 = "GroupSlave1";
        private const string AssetGroupSlave2 = "GroupSlave2";
        private const string AssetFastOutput0 = "FastOutput0";
        private const string AssetFastOutput1 = "FastOutput1";
        private const string AssetFastOutput2 = "FastOutput2";
        private const string AssetFastOutput3 = "FastOutput3";
        private const string AssetFastOutput4 = "FastOutput4";
        private const string AssetFastInput0 = "FastInput0";

        private const string AssetLightIdMain = "LightIdMain";
        private const string AssetLightIdSlave1 = "LightIdSlave1";
        private const string AssetLightIdSlave2 = "LightIdSlave2";

        /// <summary>
        /// These three strings back the SaDali properties, whose names differ from the strings. The
        /// serializer writes their values to the LightSa members of ModuleInfoJSon.
        /// </summary>
        private const string AssetLightSaMain = "LightSaMain";
        private const string AssetLightSaSlave1 = "LightSaSlave1";
        private const string AssetLightSaSlave2 = "LightSaSlave2";

        #endregion

        #region Public Properties
        /// <summary>
        /// The accessor fetches the asset by name on every call instead of caching it. The as cast
        /// yields null if the asset stored under this name is not an AssetString.
        /// </summary>
        public AssetString Module
        {
            get { return GetManagedAsset(AssetModule) as AssetString; }
        }

        /// <summary>
        /// The integer properties follow the same pattern as Module: a lookup by constant and an as
        /// cast to AssetInt, which yields null if the asset under that name has another type.
        /// </summary>
        public AssetInt LoadType
        {
            get { return GetManagedAsset(AssetLoadType) as AssetInt; }
        }

        public AssetInt LoadMode
        {
            get { return GetManagedAsset(AssetLoadMode) as AssetInt; }
        }

        public AssetInt FailState
        {
            get { return GetManagedAsset(AssetFailState) as AssetInt; }
        }

        public AssetInt FailStateTimeout
        {
            get { return GetManagedAsset(AssetFailStateTimeout) as AssetInt; }
        }

        public AssetInt LevelMin
        {
            get { return GetManagedAsset(AssetLevelMin) as AssetInt; }
        }

        public AssetInt LevelMax
        {
            get { return GetManagedAsset(AssetLevelMax) as AssetInt; }
        }

        public AssetInt RampTime
        {
            get { return GetManagedAsset(AssetRampTime) as AssetInt; }
        }

        public AssetInt SoftStart
        {
            get { return GetManagedAsset(AssetSoftStart) as AssetInt; }
        }

        public AssetInt SoftStop
        {
            get { return GetManagedAsset(AssetSoftStop) as AssetInt; }
        }

        /// <summary>
        /// The two protection flags are AssetBool rather than AssetInt, so an as cast to AssetInt
        /// on them would yield null. Both are created with false after the two shared true flags.
        /// </summary>
        public AssetBool ProtectionHw
        {
            get { return GetManagedAsset(AssetProtectionHw) as AssetBool; }
        }

        public AssetBool ProtectionSw
        {
            get { return GetManagedAsset(AssetProtectionSw) as AssetBool; }
        }

        public AssetInt DaliMin
        {
            get { return GetManagedAsset(AssetDaliMin) as AssetInt; }
        }

        public AssetInt DaliMax
        {
            get { return GetManagedAsset(AssetDaliMax) as AssetInt; }
        }


        public AssetInt TcMin
        {
            get { return GetManagedAsset(AssetTcMin) as AssetInt; }
        }

        public AssetInt TcMax
        {
            get { return GetManagedAsset(AssetTcMax) as AssetInt; }
        }

        public AssetInt AdjRate
        {
            get { return GetManagedAsset(AssetAdjRate) as AssetInt; }
        }

        public AssetInt AdjTime
        {
            get { return GetManagedAsset(AssetAdjTime) as AssetInt; }
        }

        //  Determine which modules [module instances by list ID]
        public AssetBool NeedMain
        {
            get { return GetManagedAsset(AssetNeedMain) as AssetBool; }
        }
        public AssetBool NeedSlave1
        {
            get { return GetManagedAsset(AssetNeedSlave1) as AssetBool; }
        }
        public AssetBool NeedSlave2
        {
            get { return GetManagedAsset(AssetNeedSlave2) as AssetBool; }
        }

        public AssetInt FastOutputs
        {
            get { return GetManagedAsset(AssetFastOutputs) as AssetInt; }
        }
        public AssetInt GroupMain
        {
            get { return GetManagedAsset(AssetGroupMain) as AssetInt; }
        }
        public AssetInt GroupSlave1
        {
            get { return GetManagedAsset(AssetGroupSlave1) as AssetInt; }
        }
        public AssetInt GroupSlave2
        {
            get { return GetManagedAsset(AssetGroupSlave2) as AssetInt; }
        }
        public AssetInt FastOutput0
        {
            get { return GetManagedAsset(AssetFastOutput0) as AssetInt; }
        }
        public AssetInt FastOutput1
        {
            get { return GetManagedAsset(AssetFastOutput1) as AssetInt; }
        }
        public AssetInt FastOutput2
        {
            get { return GetManagedAsset(AssetFastOutput2) as AssetInt; }
        }
        public AssetInt FastOutput3
        {
            get { return GetManagedAsset(AssetFastOutput3) as AssetInt; }
        }
        public AssetInt FastOutput4
        {
            get { return GetManagedAsset(AssetFastOutput4) as AssetInt; }
        }
        public AssetInt FastInput0
        {
            get { return GetManagedAsset(AssetFastInput0) as AssetInt; }
        }

        public AssetInt LightIdMain
        {
            get { return GetManagedAsset(AssetLightIdMain) as AssetInt; }
        }
        public AssetInt LightIdSlave1
        {
            get { return GetManagedAsset(AssetLightIdSlave1) as AssetInt; }
        }
        public AssetInt LightIdSlave2
        {
            get { return GetManagedAsset(AssetLightIdSlave2) as AssetInt; }
        }

        //  Scene address
        public AssetInt SaDaliMain
        {
            // Reads the asset named LightSaMain. OnGetSerializedParameter writes this value to
            // ModuleInfoJSon.LightSaMain, where the property name and JSON member name differ.
            get { return GetManagedAsset(AssetLightSaMain) as AssetInt; }
        }
        public AssetInt SaDaliSlave1
        {
            get { return GetManagedAsset(AssetLightSaSlave1) as AssetInt; }
        }
        public AssetInt SaDaliSlave2
        {
            get { return GetManagedAsset(AssetLightSaSlave2) as AssetInt; }
        }

        #endregion

        /// <summary>
        /// Builds every asset in turn, then registers it, then creates the three lists. The
        /// property getters depend on these registrations, so a new setting needs a constant, a
        /// construction here, an AddManagedAsset call and a property that uses the same constant.
        /// </summary>
        public ModuleInfo(int id, int ownerId, string systemName, ILocalizationKey locKey)
        : base(id, ownerId, systemName, locKey)
        {
            AssetString module = new AssetString(AssetModule, true, true, string.Empty);
            // LoadType, LoadMode and FailState pass 0 for all three integer arguments and an empty
            // string with FormatEnum.IntSpecial. FailStateTimeout instead passes 1, 60 and 0 with
            // the EngTimeMin string.
            AssetInt loadType = new AssetInt(
                AssetLoadType, true, true, 0, 0, 0, FormatEnum.IntSpecial, "",
                Keys.Function.SmartLight.Module.Dimmer.LoadType.Title
            );
            AssetInt loadMode = new AssetInt(
                AssetLoadMode, true, true, 0, 0, 0, FormatEnum.IntSpecial, "",
                Keys.Function.SmartLight.Module.Dimmer.LoadMode.Title
            );

            AssetInt failState = new AssetInt(
                AssetFailState, true, true, 0, 0, 0, FormatEnum.IntSpecial, "",
                Keys.Function.SmartLight.Module.Dimmer.FailState.Title
            );
            AssetInt failStateTimeout = new AssetInt(
                AssetFailStateTimeout, true, true, 1, 60, 0,
                FormatEnum.IntSpecial, "EngTimeMin",
                Keys.Function.SmartLight.Module.Dimmer.FailState.Timeout
            );

            // The two level assets share their first two integers, 10 and 100, and differ only in
            // the third. That third integer is 10 for the lower level, matching the first, and 100
            // for the upper level, matching the second.
            AssetInt levelMin = new AssetInt(
                AssetLevelMin, true, true, 10, 100, 10,
                FormatEnum.IntNormal, "EngPer",
                Keys.Function.SmartLight.Module.Dimmer.LevelMin
            );
            AssetInt levelMax = new AssetInt(
                AssetLevelMax, true, true, 10, 100, 100,
                FormatEnum.IntNormal, "EngPer",
                Keys.Function.SmartLight.Module.Dimmer.LevelMax
            );
            // Ramp time, soft start and soft stop are built the same way apart from name and key.
            // Each passes the integers 1, 30 and 2, IntSpecial format and the EngTimeSec string.
            AssetInt rampTime = new AssetInt(
                AssetRampTime, true, true, 1, 30, 2, FormatEnum.IntSpecial, "EngTimeSec",
                Keys.Function.SmartLight.Module.Dimmer.RampTime
            );
            AssetInt softStart = new AssetInt(
                AssetSoftStart, true, true, 1, 30, 2, FormatEnum.IntSpecial, "EngTimeSec",
                Keys.Function.SmartLight.Module.Dimmer.SoftStart
            );
            AssetInt softStop = new AssetInt(
                AssetSoftStop, true, true, 1, 30, 2, FormatEnum.IntSpecial, "EngTimeSec",
                Keys.Function.SmartLight.Module.Dimmer.SoftStop
            );
            AssetBool protectionHw = new AssetBool(
                AssetProtectionHw, true, true, false,
                Keys.Function.SmartLight.Module.Dimmer.ProtectionHw
            );
            AssetBool protectionSw = new AssetBool(
                AssetProtectionSw, true, true, false,
                Keys.Function.SmartLight.Module.Dimmer.ProtectionSw
            );

            // The DALI pair repeats the level pattern. Both share 1 and 254; daliMin's third
            // integer is the shared first (1) and daliMax's is the shared second (254). tcMin and
            // tcMax do the same with 1 and 65534.
            AssetInt daliMin = new AssetInt(
                AssetDaliMin, true, true, 1, 254, 1, FormatEnum.IntNormal, "",
                Keys.Function.SmartLight.Module.Dali.DaliMin
            );
            AssetInt daliMax = new AssetInt(
                AssetDaliMax, true, true, 1, 254, 254, FormatEnum.IntNormal, "",
                Keys.Function.SmartLight.Module.Dali.DaliMax
            );
            AssetInt tcMin = new AssetInt(
                AssetTcMin, true, true, 1, 65534, 1, FormatEnum.IntNormal, "",
                Keys.Function.SmartLight.Module.Dali.TcMin
            );
            AssetInt tcMax = new AssetInt(
                AssetTcMax, true, true, 1, 65534, 65534, FormatEnum.IntNormal, "",
                Keys.Function.SmartLight.Module.Dali.TcMax
            );
            // adjRate and adjTime share the integers 0 and 15 and differ only in the third, 0
            // against 1.
            AssetInt adjRate = new AssetInt(
                AssetAdjRate, true, true, 0, 15, 0, FormatEnum.IntNormal, "",
                Keys.Function.SmartLight.Module.Dali.AdjRate
            );
            AssetInt adjTime = new AssetInt(
                AssetAdjTime, true, true, 0, 15, 1, FormatEnum.IntNormal, "",
                Keys.Function.SmartLight.Module.Dali.AdjTime
            );

            // The flags and the group, fast I/O and light assets from here on use shorter
            // constructor overloads. They pass no format, no string and no localization key.
            AssetBool needMain = new AssetBool(AssetNeedMain, true, true, false);
            AssetBool needSlave1 = new AssetBool(AssetNeedSlave1, true, true, false);
            AssetBool needSlave2 = new AssetBool(AssetNeedSlave2, true, true, false);

            AssetInt fastOutputs = new AssetInt(AssetFastOutputs, true, true, 0, 0, 0);
            // The three group assets pass 0, 0 and 255. The five fast outputs and FastInput0 pass
            // 0, 255 and 255. The third integer is 255 in all nine.
            AssetInt groupMain = new AssetInt(AssetGroupMain, true, true, 0, 0, 255);
            AssetInt groupSlave1 = new AssetInt(AssetGroupSlave1, true, true, 0, 0, 255);
            AssetInt groupSlave2 = new AssetInt(AssetGroupSlave2, true, true, 0, 0, 255);
            AssetInt fastOutput0 = new AssetInt(AssetFastOutput0, true, true, 0, 255, 255);
            AssetInt fastOutput1 = new AssetInt(AssetFastOutput1, true, true, 0, 255, 255);
            AssetInt fastOutput2 = new AssetInt(AssetFastOutput2, true, true, 0, 255, 255);
            AssetInt fastOutput3 = new AssetInt(AssetFastOutput3, true, true, 0, 255, 255);
            AssetInt fastOutput4 = new AssetInt(AssetFastOutput4, true, true, 0, 255, 255);
            AssetInt fastInput0 = new AssetInt(AssetFastInput0, true, true, 0, 255, 255);

            // All six light id and scene address assets pass 0, 255 and 0.
            AssetInt lightIdMain = new AssetInt(AssetLightIdMain, true, true, 0, 255, 0);
            AssetInt lightIdSlave1 = new AssetInt(AssetLightIdSlave1, true, true, 0, 255, 0);
            AssetInt lightIdSlave2 = new AssetInt(AssetLightIdSlave2, true, true, 0, 255, 0);
            AssetInt lightSaMain = new AssetInt(AssetLightSaMain, true, true, 0, 255, 0);
            AssetInt lightSaSlave1 = new AssetInt(AssetLightSaSlave1, true, true, 0, 255, 0);
            AssetInt lightSaSlave2 = new AssetInt(AssetLightSaSlave2, true, true, 0, 255, 0);

            // All 37 assets created above are registered here, each exactly once. A property whose
            // asset is not registered has nothing under its name for GetManagedAsset to return.
            AddManagedAsset(module);
            AddManagedAsset(loadType);
            AddManagedAsset(loadMode);

            AddManagedAsset(failState);
            AddManagedAsset(failStateTimeout);

            AddManagedAsset(levelMin);
            AddManagedAsset(levelMax);
            AddManagedAsset(rampTime);
            AddManagedAsset(softStart);
            AddManagedAsset(softStop);
            AddManagedAsset(protectionHw);
            AddManagedAsset(protectionSw);

            AddManagedAsset(daliMin);
            AddManagedAsset(daliMax);
            AddManagedAsset(tcMin);
            AddManagedAsset(tcMax);
            AddManagedAsset(adjRate);
            AddManagedAsset(adjTime);
            AddManagedAsset(needMain);
            AddManagedAsset(needSlave1);
            AddManagedAsset(needSlave2);

            AddManagedAsset(fastOutputs);
            AddManagedAsset(groupMain);
            AddManagedAsset(groupSlave1);
            AddManagedAsset(groupSlave2);
            AddManagedAsset(fastOutput0);
            AddManagedAsset(fastOutput1);
            AddManagedAsset(fastOutput2);
            AddManagedAsset(fastOutput3);
            AddManagedAsset(fastOutput4);
            AddManagedAsset(fastInput0);

            AddManagedAsset(lightIdMain);
            AddManagedAsset(lightIdSlave1);
            AddManagedAsset(lightIdSlave2);
            AddManagedAsset(lightSaMain);
            AddManagedAsset(lightSaSlave1);
            AddManagedAsset(lightSaSlave2);

            // The lists start empty, so the list properties are non-null once construction
            // finishes.
            ModuleMainList = new List<int>();
            ModuleSlave1List = new List<int>();
            ModuleSlave2List = new List<int>();
        }

        protected override void OnInit()
        {

        }


        /// <summary>
        /// Copies each asset's current Value through its property into the matching ModuleInfoJSon
        /// member; the three constructor arguments come from the base class. The SaDali properties
        /// feed the LightSa members, the only place where the two names differ. If any property
        /// returned null, its .Value read would throw a NullReferenceException.
        /// </summary>
        protected override JSonParameter OnGetSerializedParameter()
        {
            var p = new ModuleInfoJSon(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
            {
                Module = Module.Value,
                LoadType = LoadType.Value,
                LoadMode = LoadMode.Value,
                FailState = FailState.Value,
                FailStateTimeout = FailStateTimeout.Value,
                RampTime = RampTime.Value,
                SoftStart = SoftStart.Value,
                SoftStop = SoftStop.Value,
                ProtectionHw = ProtectionHw.Value,
                ProtectionSw = ProtectionSw.Value,
                DaliMin = DaliMin.Value,
                DaliMax = DaliMax.Value,
                TcMin = TcMin.Value,
                TcMax = TcMax.Value,
                AdjRate = AdjRate.Value,
                AdjTime = AdjTime.Value,

                NeedMain = NeedMain.Value,
                NeedSlave1 = NeedSlave1.Value,
                NeedSlave2 = NeedSlave2.Value,

                FastOutputs = FastOutputs.Value,
                GroupMain = GroupMain.Value,
                GroupSlave1 = GroupSlave1.Value,
                GroupSlave2 = GroupSlave2.Value,

                FastOutput0 = FastOutput0.Value,
                FastOutput1 = FastOutput1.Value,
                FastOutput2 = FastOutput2.Value,
                FastOutput3 = FastOutput3.Value,
                FastOutput4 = FastOutput4.Value,
                FastInput0 = FastInput0.Value,

                LightIdMain = LightIdMain.Value,
                LightIdSlave1 = LightIdSlave1.Value,
                LightIdSlave2 = LightIdSlave2.Value,

                LightSaMain = SaDaliMain.Value,
                LightSaSlave1 = SaDaliSlave1.Value,
                LightSaSlave2 = SaDaliSlave2.Value
            };
            return p;
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {

        }

        //  module list item index [to mark types when using module list from origin or copies]
        public IList<int> ModuleMainList { get; internal set; }
        /// <summary>
        /// The setter is internal, so code outside this assembly can change the list contents but
        /// cannot replace the list itself.
        /// </summary>
        public IList<int> ModuleSlave1List { get; internal set; }
        public IList<int> ModuleSlave2List { get; internal set; }
    }
}
