using Newtonsoft.Json;
using System;
using FENTATIA.Assets;
using FENTATIA.Localization.Interfaces;

namespace FENTATIA.ObjectModel.OptionModels.Functions.FnProgram
{
    /// <summary>
    /// Classe Status del programma
    /// </summary>
    public class ProgramStatus : FunctionOptionBase
    {
        #region Constant Declaration

        /// <summary>
        /// Keys come from nameof, so renaming a property changes the name its asset is stored
        /// under.
        /// </summary>
        public const string AssetStatusFlag = nameof(StatusFlag);       //Stato del programma
        public const string AssetRunningActionFlag = nameof(RunningActionFlag); // Stato del comando action eseguito
        public const string AssetRunningStep = nameof(RunningStep);             //Step corrente
        public const string AssetStepName = nameof(StepName);                   //Nome dello step corrente
        public const string AssetStepTime = nameof(StepTime);                   //Tempo di durata dello step corrente
        public const string AssetStepRemainingTime = nameof(StepRemainingTime); //Tempo restante dello step corrente
        public const string AssetTotalExecutionTime = nameof(TotalExecutionTime); //Tempo di esecuzione comlessivo del programma
        public const string AssetRemainingTime = nameof(RemainingTime); //Tempo restante di esecuzione del programma

        #endregion Constant Declaration

        #region Properties

        /// <summary>
        /// Flag di stato del programma
        /// </summary>
        public AssetEnum<ProgramStatusEnum> StatusFlag { get { return GetManagedAsset(AssetStatusFlag) as AssetEnum<ProgramStatusEnum>; } }

        /// <summary>
        /// Stato del comanto action eseguito
        /// </summary>
        public AssetEnum<RunningActionEnum> RunningActionFlag { get { return GetManagedAsset(AssetRunningActionFlag) as AssetEnum<RunningActionEnum>; } }

        /// <summary>
        /// Step Running
        /// </summary>
        public AssetInt RunningStep { get { return GetManagedAsset(AssetRunningStep) as AssetInt; } }

        /// <summary>
        /// Nome dello step corrente
        /// </summary>
        public AssetString StepName { get { return GetManagedAsset(AssetStepName) as AssetString; } }

        /// <summary>
        /// Tempo di esecuzione dello step corrente
        /// </summary>
        public AssetInt StepTime { get { return GetManagedAsset(AssetStepTime) as AssetInt; } }

        /// <summary>
        /// Tempo restante dello step corrente
        /// </summary>
        public AssetInt StepRemainingTime { get { return GetManagedAsset(AssetStepRemainingTime) as AssetInt; } }

        /// <summary>
        /// Tempo di esecuzione complessivo reso noto nello step 0
        /// </summary>
        public AssetInt TotalExecutionTime { get { return GetManagedAsset(AssetTotalExecutionTime) as AssetInt; } }

        /// <summary>
        /// Tempo restante di esecuzione
        /// </summary>
        public AssetInt RemainingTime { get { return GetManagedAsset(AssetRemainingTime) as AssetInt; } }

        #endregion Properties

        #region Ctor

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="id">identificativo</param>
        /// <param name="ownerId">identificativo del proprietario</param>
        /// <param name="isPersistent">true se persistente</param>
        /// <param name="systemName">stringa systema della parameter</param>
        /// <param name="localizationKey">tag per la localizzazione</param>
        public ProgramStatus(int id, int ownerId, bool isPersistent, string systemName, ILocalizationKey localizationKey)
            : base(id, ownerId, isPersistent, systemName)
        {
            //Setto la localizzazione.
            LocalizationKey = localizationKey;

            //Creo per ogni Asset che mi serve e poi aggungo gli Asset.
            var statusFlags = new AssetEnum<ProgramStatusEnum>(AssetStatusFlag, isPersistent);
            // The running action has an asset of its own, apart from the status flags, so a
            // request can be seen alongside the state.
            var runningActionFlag = new AssetEnum<RunningActionEnum>(AssetRunningActionFlag, isPersistent);
            // The step index defaults to allow -1, which no other value here does.
            var runningStep = new AssetInt(AssetRunningStep, isPersistent);
            var stepName = new AssetString(AssetStepName, isPersistent);
            var stepTime = new AssetInt(AssetStepTime, isPersistent);
            var stepRemanigTime = new AssetInt(AssetStepRemainingTime, isPersistent);
            var totalExecutionTime = new AssetInt(AssetTotalExecutionTime, isPersistent);
            var remainingTime = new AssetInt(AssetRemainingTime, isPersistent);

            // Assets are added in reverse of the order they were created; any code that walks the
            // registered assets sees them in this order.
            AddManagedAsset(remainingTime);
            AddManagedAsset(totalExecutionTime);
            AddManagedAsset(stepRemanigTime);
            AddManagedAsset(stepTime);
            AddManagedAsset(stepName);
            AddManagedAsset(runningStep);
            AddManagedAsset(statusFlags);
            AddManagedAsset(runningActionFlag);

            //Inizializzo i valori (di default verranno sovraccaricati da eventuali valori letti dalla EEPROM)
            Init();
        }
        /// <summary>
        /// This constructor adds no assets and does not call Init, so every property returns null
        /// on an instance built this way.
        /// </summary>
        public ProgramStatus(int parameterId, int ownerId, bool isPersistent, string sysName)
           : base(parameterId, ownerId, isPersistent, sysName)
        { }


        #endregion Ctor

        #region Method Overridden

        /// <summary>
        /// Metodo per l'inizializzazione dei valori
        /// </summary>
        protected override void Init()
        {
            // Status flags start at AllDeactive (0); the range reaches int.MaxValue, well past the
            // highest combined flag value of 0x0F.
            StatusFlag.SetDefault(0, int.MaxValue, ProgramStatusEnum.AllDeactive, "Eu.None");
            RunningActionFlag.SetDefault(0, int.MaxValue, RunningActionEnum.None, "Eu.None");
            // The step range starts at -1 so a value for "no step" can be held, though the default
            // is 0; its unit is marked as seconds.
            RunningStep.SetDefault(-1, int.MaxValue, 0, "Eu.Sec");
            // The step name starts empty, never null.
            StepName.SetDefault(string.Empty, "Eu.None");
            StepTime.SetDefault(0, int.MaxValue, 0, "Eu.Sec");
            StepRemainingTime.SetDefault(0, int.MaxValue, 0, "Eu.Sec");
            TotalExecutionTime.SetDefault(0, int.MaxValue, 0, "Eu.Sec");
            RemainingTime.SetDefault(0, int.MaxValue, 0, "Eu.Sec");
        }


        /// <summary>
        /// Il metodo viene chiamato quando dobbiao effettuare un update dalla fonte dati
        /// </summary>
        /// <param name="info">oggetto di deserializzazione</param>
        protected override void OnUpdateFromSerializedObject(DeserializationInfo info)
        {
            // The JSON carries status and action as plain ints; UpdateData takes them as they are
            // with no check against the enums.
            var sep = JsonConvert.DeserializeObject<ProgramStatusJson>(info.SerializedContent);
            // Keys missing from the JSON come in as 0, which is AllDeactive and None.
            StatusFlag.UpdateData(sep.StatusValue);
            RunningActionFlag.UpdateData(sep.RunningAction);
            RunningStep.UpdateData(sep.RunningStep);
            StepName.UpdateData(sep.StepName);
            StepTime.UpdateData(sep.StepTime);
            StepRemainingTime.UpdateData(sep.StepRemainingTime);
            TotalExecutionTime.UpdateData(sep.TotalExecutionTime);
            RemainingTime.UpdateData(sep.RemainingTime);
        }

        /// <summary>
        /// Il metodo viene chiamato quando dobbiao effettuare una salvataagio sulla fonte dati
        /// </summary>
        /// <param name="info">oggetto di serializzazione</param>
        protected override string OnGetSerializedObject(SerializationInfo info)
        {
            // StatusFlag and RunningActionFlag are written as plain ints in "val" and "rAct".
            return JsonConvert.SerializeObject(
                new ProgramStatusJson(Identifier.SystemName, Identifier.OwnerId, ParameterId.Value)
                {
                    StatusValue = (int)StatusFlag.Value,
                    RunningAction = (int)RunningActionFlag.Value,
                    RunningStep = RunningStep.Value,
                    StepName = StepName.Value,
                    StepTime = StepTime.Value,
                    StepRemainingTime = StepRemainingTime.Value,
                    TotalExecutionTime = TotalExecutionTime.Value,
                    RemainingTime = RemainingTime.Value
                }
            );
        }

        #endregion

        /// <summary>
        /// Flags can be combined, for example Running | OverrideOnActive = 0x09.
        /// </summary>
        [Flags]
        public enum ProgramStatusEnum
        {
            AllDeactive = 0,
            /// <summary>
            /// Running and Pause are separate bits, so both can be set at once.
            /// </summary>
            Running = 0x01,
            Pause = 0x02,
            OverrideOffActive = 0x04,
            OverrideOnActive = 0x08,
        }

        /// <summary>
        /// These values are codes, not bits: Pause (3) equals Start | Stop, so they must be
        /// compared for equality, not tested with HasFlag.
        /// </summary>
        [Flags]
        public enum RunningActionEnum
        {
            None = 0,
            Start = 1,
            Stop = 2,
            Pause = 3,
        }
    }

}
