using System.ComponentModel;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Interfaces { 
    /// <summary>
    /// Interfaccia che specifica e qualifica un elemento che puo' essere innestato all'interno di un'installazione.
    /// Verrameta' utilizzata come elemento base per l'aggancio a form di inizializzazione grafica.
    /// </summary>
    public interface IIdentificable : INotifyPropertyChanged {
        /// <summary>
        /// Chiave univoca che associa questo oggetto all'elemento nella pipeline dei messaggi di stato.
        /// </summary>
        int UId { get; }
        /// <summary>
        /// Reimposta l'identificativo univoco ricalcola quest'ultimo a meno che non sia il chiamante a fornire
        /// il valore utile per la sostituzione. Nota bene che se il chiamante fornisce il valore di sostituzione è sua
        /// responsabilita' assicurarsi che non ci siano conflitti con identificativi presenti in tutte le installazioni!
        /// Si noti anche che il comportamento di default e' di identificare gli elementi prendendo il codice hash.
        /// Si ricorda comunque che anche in quel caso tale codice deve essere unico e/o non ci devono essere conflitti.
        /// Per tale motivo l'accuratezza dell'hash code e' determinante.
        /// </summary>
        /// <param name="uId">Elemento utile per il forcing dell'elemento UID</param>
        void ResetUId(int? uId = null);
        /// <summary>
        /// Nome dell'elemento.
        /// </summary>
        string Name { get; set; }
        /// <summary>
        /// restituisce il nome dell'elemento come e' di default
        /// </summary>
        string GetDefaultName { get; }
        /// <summary>
        /// Famiglia alla quale appartiene l'elemento
        /// </summary>
        ElementFamilies Family { get; }
        /// <summary>
        /// Se esiste allora vuol dire che il nome è stato già dirty copiato.
        /// </summary>
        /// <returns></returns>
        bool IsNameDirty { get; set; }
    }
}
