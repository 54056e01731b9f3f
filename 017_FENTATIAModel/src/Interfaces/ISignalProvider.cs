using System.Collections.Generic;
using FENTATIA.Model.Common;
using FENTATIA.Model.LiveCommands;
using FENTATIA.ObjectModel.OptionModels;

namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Provided signals are grouped by direction. AvailableLiveCommands is keyed by the Commands
    /// enum.
    /// </summary>
    public interface ISignalProvider : IElement {
        IDictionary<SignalDirections, IList<ISignal>> ProvidedSignals { get; }
        string PartNumber { get; }
        string PartNumberDisplay { get; }
        ILocation CurrentLocation { get; set; }
        int Ordinal { get; set; }
        /// <summary>
        /// Fornisce informazioni dettagliate sull'oggetto
        /// </summary>
        /// <returns></returns>
        DescriptiveInformations Informations { get; }
        /// <summary>
        /// Contiene tutti i comandi disponibili, aggiornati con l'eventuale revisione in corso.
        /// </summary>
        IDictionary<Commands, LiveCommand> AvailableLiveCommands { get; }
        bool IsActive { get; set; }
        /// <summary>
        /// isCopyFromFunction tells the copy whether it was made from a function.
        /// </summary>
        ISignalProvider Copy(bool isCopyFromFunction);
        IList<OptionBase> AvailableOptions { get; }
    }

}
