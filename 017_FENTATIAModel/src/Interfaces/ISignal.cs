using System;
using System.Collections.Generic;
using FENTATIA.Common;
using FENTATIA.Model.Common;
using FENTATIA.Model.Options;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Interfaccia base per l'aggancio delle segnalazioni a dispositivo
    /// Sono segnali cio' che scambia un funzionale al fine di comunicare lo stato in cui si trova.
    /// </summary>
    public interface ISignal : IElement {
        /// <summary>
        /// Singleton sell'object ISignalProvider ossia l'oggetto al quale questo Signal appartiene. Puo
        /// essere la funzione (se il segnale viene trovato all'interno di quest'ultima) oppure il modulo o la localizzazione ecc..
        /// </summary>
        /// <returns>Null.....</returns>
        ISignalProvider Provider { get; }
        /// <summary>
        /// Ritorna il segnale associato a questo segnale, quello quindi che gli fa da specchio. Per esempio l'output 1 sara trimming to trimming d'input e viceversa
        /// </summary>
        SignalDirections Direction { get; set; }
        /// <summary>
        /// Contiene le modalita' di lavoro come trimming, switch, etc.
        /// </summary>
        OptionExclusiveSelectionValued<SignalModalities> AvailableModes { get; }
        /// <summary>
        /// Collezione di opzioni per ogni modalita' di lavoro selezionabile
        /// </summary>
        IDictionary<SignalModalities, IList<Option>> AvailableOptions { get; }
        /// <summary>
        /// opzioni per il segnale corrente
        /// </summary>
        IList<Option> OptionsForCurrentWorkMode { get; }
        /// <summary>
        /// Numero di associazioni dell'elemento rispetto all'ubiquita'
        /// </summary>
        Int32 UsedTimes { get; }
        /// <summary>
        /// Informazioni per la modalita' analogica, per la logica digitale sara' impostato a NULL
        /// </summary>
        OptionAnalogueSignal AnalogInfo { get; set; }
        /// <summary>
        /// Definisce la modalita' di esercizio corrente
        /// </summary>
        SignalModalities CurrentWorkMode { get; }
        /// <summary>
        /// Contatore intero incrementale.
        /// </summary>
        int OrdinalCounter { get; }
        /// <summary>
        /// Lista associata a questo segnale, o nulla..
        /// </summary>
        IList<ISignal> RelatedSignals { get; }
        /// <summary>
        /// Informa se questo segnale e' un related signal
        /// </summary>
        Boolean IsRelatedSignal { get; }
        /// <summary>
        /// Segnale padre per un related signal, NULL se non e' a sua volta un
        /// segnale associato
        /// </summary>
        ISignal RelatedParentSignal { get; }
        /// <summary>
        /// Unita' di misura utilizzata quando questo segnale e' analogico per la gestione di eventi
        /// o lettura di una sorgente
        /// </summary>
        MeasureUnits MeasureUnit { get; }
        /// <summary>
        /// Unita' di msura generica da utilizzare per ogni tipo segnaletica
        /// </summary>
        string GenericMeasureUnit { get; }
        /// <summary>
        /// Definisce se la famiglia di segnalazione appartiene ad una chiave fissa
        /// (e di default) in ogni ISignalProvider associato ad essa.
        /// </summary>
        OptionFamilies ProviderRelatedPropertyKey { get; }
        /// <summary>
        /// Righe di relazione, che identificano cosa c'e' oltre il segnale ricevuto.
        /// </summary>
        String Relationship { get; }
        /// <summary>
        /// Informa dell'assegnazione come opzione
        /// </summary>
        /// <param name="signal"></param>
        void SetOptionAs(ISignal signal);
        /// <summary>
        /// Determina se il segnale corrente soddisfa i criteri di ricerca
        /// </summary>
        /// <param name="sc">Criteri di ricerca</param>
        /// <returns>True se soddisfa i criteri, false altrimenti</returns>
        Boolean MatchSearchCriteria(ISearchCriteria sc);

        /// <summary>
        /// Option models exposed alongside the Option-based AvailableOptions.
        /// </summary>
        IList<OptionBase> AvailableOptionModels { get; }
        /// <summary>
        /// This property is write-only: it can be assigned but never read back.
        /// </summary>
        string SetEnergyMeterMeasureTag { set; }
    }
}
