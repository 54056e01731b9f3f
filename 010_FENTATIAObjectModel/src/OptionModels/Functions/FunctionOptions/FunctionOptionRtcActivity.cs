/*
 * Models a real-time-clock scheduled activity as a set of persistent managed assets: an enable
 * flag, a time of day in seconds, bitmasks for days of the month, months and weekdays, an output,
 * an index, a description and a command list. The constructor registers every asset by name and
 * then calls Init to set ranges and defaults. Deserialization parses JSON into those assets,
 * decoding the description from Base64 and rebuilding the commands through the deserializer
 * carried in DeserializationInfo. Serialization goes the other way through a transfer object and
 * JsonConvert.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using FENTATIA.Assets;
using FENTATIA.Extensions;
using FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions.Assets;
using FENTATIA.ObjectModel.OptionModels.OptionCommands;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FunctionOptions
{
    public class FunctionOptionRtcActivity : FunctionOptionBase
    {
        /// <summary>
        /// Day n uses bit n-1, so d31 is bit 30; days 1 and 15 together are 0x00004001.
        /// </summary>
        [Flags]
        public enum MonthDaysEnum
        {
            None = 0x00000000,
            d01 = 0x00000001,
            d02 = 0x00000002,
            d03 = 0x00000004,
            d04 = 0x00000008,
            d05 = 0x00000010,
            d06 = 0x00000020,
            d07 = 0x00000040,
            d08 = 0x00000080,
            d09 = 0x00000100,
            d10 = 0x00000200,
            d11 = 0x00000400,
            d12 = 0x00000800,
            d13 = 0x00001000,
            d14 = 0x00002000,
            d15 = 0x00004000,
            d16 = 0x00008000,
            d17 = 0x00010000,
            d18 = 0x00020000,
            d19 = 0x00040000,
            d20 = 0x00080000,
            d21 = 0x00100000,
            d22 = 0x00200000,
            d23 = 0x00400000,
            d24 = 0x00800000,
            d25 = 0x01000000,
            d26 = 0x02000000,
            d27 = 0x04000000,
            d28 = 0x08000000,
            d29 = 0x10000000,
            d30 = 0x20000000,
            d31 = 0x40000000,
        }

        /// <summary>
        /// January is bit 0 and December is bit 11, so all twelve months make 0x0FFF.
        /// </summary>
        [Flags]
        public enum MonthsEnum
        {
            None = 0x00000000,
            January = 0x00000001,
            February = 0x00000002,
            March = 0x00000004,
            April = 0x00000008,
            May = 0x00000010,
            June = 0x00000020,
            July = 0x00000040,
            August = 0x00000080,
            September = 0x00000100,
            October = 0x00000200,
            November = 0x00000400,
            December = 0x00000800,
        }

        /// <summary>
        /// Sunday is bit 0 and Saturday is bit 6; Monday together with Friday is 0x22.
        /// </summary>
        [Flags]
        public enum WeekDaysEnum
        {
            None = 0x00000000,
            Sunday = 0x00000001,
            Monday = 0x00000002,
            Tuesday = 0x00000004,
            Wednesday = 0x00000008,
            Thursday = 0x00000010,
            Friday = 0x00000020,
            Saturday = 0x00000040,
        }

        /// <summary>
        /// These names both register the assets and look them up in the accessors, so a key must
        /// stay identical in both places.
        /// </summary>
        private const string AssetIndex = "Index";
        private const string AssetEnable = "Enable";
        private const string AssetDayTime = "DayTime";
        private const string AssetMonthDays = "MonthDays";
		private const string AssetMonths = "Months";
        private const string AssetWeekDays = "WeekDays";
        private const string AssetOutput = "Output";
        private const string AssetCommands = "Commands";
        private const string AssetDescription = "Description";

        /// <summary>
        /// Passed as the persistence argument to every asset built in the constructor.
        /// </summary>
        private bool isPersistent = true;

        public FunctionOptionRtcActivity( int id, int ownerId, string systemName, int index = 0, string desc = null )
            : base(id, ownerId, true, systemName )
        {
            var assetIndex = new AssetInt(AssetIndex, isPersistent, true);
            var assetEnable = new AssetBool(AssetEnable, isPersistent, true);
            var assetDayTime = new AssetInt(AssetDayTime, isPersistent, true);
            var assetMonthDays = new AssetEnum<MonthDaysEnum>(AssetMonthDays, isPersistent, true);
            var assetMonths = new AssetEnum<MonthsEnum>(AssetMonths, isPersistent, true);
            var assetWeekDays = new AssetEnum<WeekDaysEnum>(AssetWeekDays, isPersistent, true);
            var assetOutput= new AssetInt(AssetOutput, isPersistent, true);
            // Commands is the only asset created with false as its third constructor argument.
            var assetCommands = new AssetRtcActivityCommands(AssetCommands, isPersistent, false);
            var assetDescription = new AssetString(AssetDescription, isPersistent, true);

            AddManagedAsset(assetIndex);
            AddManagedAsset(assetEnable);
            AddManagedAsset(assetDayTime);
            AddManagedAsset(assetMonthDays);
            AddManagedAsset(assetMonths);
            AddManagedAsset(assetWeekDays);
            AddManagedAsset(assetOutput);
            AddManagedAsset(assetDescription);
			AddManagedAsset(assetCommands);

            // Init runs after registration because its SetDefault calls reach each asset through
            // the name-based accessors.
            Init();
        }

        protected override void Init()
        {
            Enable.SetDefault( false );
            // Range is 0 to 86400 seconds, so 13:30 is stored as 48600.
            DayTime.SetDefault( 0, 86400, 0, "Eu.Sec" );
            // An upper bound of int.MaxValue covers every flag combination: all 31 days set gives
            // 0x7FFFFFFF, which equals int.MaxValue.
            MonthDays.SetDefault(0, int.MaxValue, MonthDaysEnum.None );
            Months.SetDefault(0, int.MaxValue, MonthsEnum.None );
            WeekDays.SetDefault(0, int.MaxValue, WeekDaysEnum.None );
            // Range runs from -1 to 0xFFFF, with -1 as the default.
            Output.SetDefault(-1, 0xFFFF, -1);
            Index.SetDefault(-1, int.MaxValue, 0 );
        }

        /// <summary>
        /// Each accessor looks its asset up again on every call; the as cast gives null if the
        /// stored asset is of a different type.
        /// </summary>
        public AssetBool Enable => GetManagedAsset(AssetEnable) as AssetBool;
        public AssetInt DayTime => GetManagedAsset(AssetDayTime) as AssetInt;
        public AssetEnum<MonthDaysEnum> MonthDays => GetManagedAsset(AssetMonthDays) as AssetEnum<MonthDaysEnum>;
        public AssetEnum<MonthsEnum> Months => GetManagedAsset(AssetMonths) as AssetEnum<MonthsEnum>;
        public AssetEnum<WeekDaysEnum> WeekDays => GetManagedAsset(AssetWeekDays) as AssetEnum<WeekDaysEnum>;
        public AssetInt Output => GetManagedAsset( AssetOutput ) as AssetInt;
        public AssetInt Index => GetManagedAsset( AssetIndex ) as AssetInt;

        public AssetString Description => GetManagedAsset(AssetDescription) as AssetString;
        public AssetRtcActivityCommands Commands => GetManagedAsset(AssetCommands) as AssetRtcActivityCommands;

        protected override void OnUpdateFromSerializedObject(DeserializationInfo deserializationInfo )
        {
            // Parsed as dynamic, so each key is read by name and converted at runtime to the type
            // of the asset it is assigned to.
            dynamic o = JObject.Parse( deserializationInfo.SerializedContent);
            Index.Value = o.index;
            Enable.Value = o.enable;
            DayTime.Value = o.daytime;
            // The stored integers are cast back to the flag enums, mirroring the int casts in
            // OnGetSerializedObject.
            MonthDays.Value = (MonthDaysEnum)o.monthdays;
            Months.Value = (MonthsEnum)o.months;
            WeekDays.Value = (WeekDaysEnum)o.weekDays;
            Output.Value = o.output;
            string description = o.description;
            // A null description stays null; otherwise it is decoded from Base64.
            Description.Value = description?.FromBase64String();

            // Clearing first makes a repeated update replace the command list instead of appending
            // to it.
            Commands.ClearCommands();
            var commands = deserializationInfo.ActivityCommandDeserializer.GetCommands( o.commands );
            foreach (var command in commands)
            {
                Commands.AddCommand(command);
            }
        }

        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            var joFunction = new FunctionOptionRtcActivityJSonForSerialization();

            joFunction.ParameterId = ParameterId.Value; 
            joFunction.OwnerId = Identifier.OwnerId;
            // The literal name is written regardless of the systemName passed to the constructor.
            joFunction.SystemName = "rtcActivity";

            joFunction.Index = Index.Value;
            joFunction.Enable = Enable.Value;
            joFunction.DayTime = DayTime.Value;
            // The flag values are written as plain integers, which OnUpdateFromSerializedObject
            // casts back to the enums.
            joFunction.MonthDays = (int)MonthDays.Value;
            joFunction.Months = (int)Months.Value;
            joFunction.WeekDays = (int)WeekDays.Value;
            joFunction.Output = Output.Value;
            // Encoded to Base64, the counterpart of FromBase64String on the read side.
            joFunction.Description = Description.Value.ToBase64();
            
            // Commands are added in the order GetCommands returns them, each in its serialization
            // form.
            foreach( var command in Commands.GetCommands())
            {
                var cmdJObj = command.GetAsCommandForSerialization();
                joFunction.Commands.Add(cmdJObj);
            }

            var serializedContent = JsonConvert.SerializeObject(joFunction);

            return serializedContent;
        }
    }
}
