/*
 * Exposes a program sequence's running state as four managed assets: step count, current step,
 * remaining on-time in seconds and the step list. Incoming JSON updates the three integers
 * directly but puts the step list only into the array asset's live value. Serialization writes the
 * asset's stored Steps instead, so the two differ until LiveDataStore runs on that asset. Only the
 * five-argument constructor creates the assets and calls Init.
 */
using Newtonsoft.Json;
using System.Linq;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;
using FENTATIA.ObjectModel.OptionModels.Functions.FnProgram.Assets;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    public class ProgramRunningSequence : FunctionOptionBase
    {
        public const string AssetNumberOfStep = nameof(NumberOfStep);
        public const string AssetRunningStep = nameof(RunningStep);
        public const string AssetRemainingTimeOn = nameof(RemainingTimeOn);

        /// <summary>
        /// This is nameof of the constant itself, so the asset is registered as "AssetSteps". The
        /// others take their property's name, such as "NumberOfStep".
        /// </summary>
        public const string AssetSteps = nameof(AssetSteps);

        /// <summary>
        /// Each property looks its asset up by name on every access and casts with as, which gives
        /// null if the asset found is of another type.
        /// </summary>
        public AssetInt NumberOfStep { get { return GetManagedAsset(AssetNumberOfStep) as AssetInt; } }
        public AssetInt RunningStep { get { return GetManagedAsset(AssetRunningStep) as AssetInt; } }
        public AssetInt RemainingTimeOn { get { return GetManagedAsset(AssetRemainingTimeOn) as AssetInt; } }
        public AssetArrayInt Steps { get { return GetManagedAsset(AssetSteps) as AssetArrayInt; } }

        public ProgramRunningSequence(int id, int ownerId, bool isPersistent, string systemName, ILocalizationKey localizationKey)
        : base(id, ownerId, isPersistent, systemName)
        {
            //Setto la localizzazione.
            LocalizationKey = localizationKey;

            //Creo per ogni Asset che mi serve e poi aggungo gli Asset.
            AssetInt _numberOfStep = new AssetInt(AssetNumberOfStep, isPersistent, true);
            AssetInt _runningStep = new AssetInt(AssetRunningStep, isPersistent, true);
            AssetInt _remainingTimeOn = new AssetInt(AssetRemainingTimeOn, isPersistent, true);
            AssetArrayInt _steps = new AssetArrayInt(AssetSteps, isPersistent);

            AddManagedAsset(_numberOfStep);
            AddManagedAsset(_runningStep);
            AddManagedAsset(_remainingTimeOn);
            AddManagedAsset(_steps);

            //Inizializzo i valori (di default verranno sovraccaricati da eventuali valori letti dalla EEPROM)
            Init();

        }
        public ProgramRunningSequence(int parameterId, int ownerId, bool isPersistent, string sysName)
       : base(parameterId, ownerId, isPersistent, sysName)
        {
        }


        protected override void Init()
        {
            // All three counters start at 0 and accept 0 to int.MaxValue; only RemainingTimeOn is
            // tagged in seconds.
            NumberOfStep.SetDefault(0, int.MaxValue, 0, "Eu.None");
            RunningStep.SetDefault(0, int.MaxValue, 0, "Eu.None");
            RemainingTimeOn.SetDefault(0, int.MaxValue, 0, "Eu.Sec");
        }

        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            //Effetto una deserializzazione del Json di quanto ho acquisito
            ProgramRunningSequenceJson valueFromJson = JsonConvert.DeserializeObject<ProgramRunningSequenceJson>(info.SerializedContent);
            NumberOfStep.UpdateData(valueFromJson.NumberOfStep);
            RunningStep.UpdateData(valueFromJson.RunningStep);
            RemainingTimeOn.UpdateData(valueFromJson.RemainingTimeOn);
            // ToList copies the array into a new list that becomes LiveValue; the stored Steps
            // list is left unchanged here.
            Steps.UpdateLiveData(valueFromJson.Steps.ToList());
        }

        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            // Example: counters 3, 1, 40 and stored steps 10, 20, 30 give nStep 3, rStep 1, rTOn
            // 40, steps [10,20,30].
            return JsonConvert.SerializeObject(
                new ProgramRunningSequenceJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
                {
                    NumberOfStep = NumberOfStep.Value,
                    RunningStep = RunningStep.Value,
                    RemainingTimeOn = RemainingTimeOn.Value,
                    Steps = Steps.Steps.ToArray()
                }
            );
        }
    }
}
