using FENTATIA.Model.Common;

namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Interfaccia con le proprieta' base di un dispositivo
    /// </summary>
    public interface IElement : IIdentificable, System.IDisposable {
        /// <summary>
        /// Definisce con chiarezza se l'oggetto e' entrato a far parte del contesto di esecuzione
        /// del comando, ad esempio estratto sotto forma di elemento da un dato albero, oppure semplicemente clonato
        /// o serializzato...
        /// </summary>
        bool IsInContext { get; set; }
        /// <summary>
        /// Descrizione associata
        /// </summary>
        string Description { get; set; }
        /// <summary>
        /// Visibilita' dell'elemento
        /// </summary>
        Visibilities Visibility { get; set; }
        /// <summary>
        /// Revisione dell'elemento corrente
        /// </summary>
        ElementRevision Revision { get; }
        /// <summary>
        /// Verifica che il modulo e' abilitato
        /// </summary>
        bool IsEnabled { get; }
        /// <summary>
        /// Invia una richiesta ad un modulo funzionale e si assicura che il comando venga eseguito.
        /// </summary>
        /// <param name="requestToExecute">Richiesta contenente gli elementi utili all'esecuzione del comando.</param>
        /// <returns>Oggetto contenente lo stato di eventuali errori</returns>
        IResponse Execute(IRequest requestToExecute);
    }
}
