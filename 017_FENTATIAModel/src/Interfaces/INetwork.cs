using System;
using System.Collections.Generic;
using FENTATIA.Model.Common;

namespace FENTATIA.Model.Interfaces {
    /// <summary>
    /// Specifica le caratteristiche di un elemento rete.
    /// </summary>
    public interface INetwork : IResettable, IIdentificable{
        /// <summary>
        /// Definisce il tipo di protocollo di rete selezionato.
        /// </summary>
        NetworkTypes NetworkType { get; }
        /// <summary>
        /// Indirizzo di rete assegnato dall'utente
        /// </summary>
        int NetworkAddress { get; }
        /// <summary>
        /// Subodinato a cui appartiene questa rete
        /// </summary>
        IModuleSubMasterBase SubMaster { get; }
        /// <summary>
        /// Ottiene una lista di moduli appartenenti a questa rete
        /// </summary>
        /// <returns>Lista di moduli</returns>
        IList<IModule> GetModules();
        /// <summary>
        /// Aggiunge un singolo modulo alla rete corrente
        /// </summary>
        /// <param name="moduleToAdd">Modulo da aggiungere</param>
        /// <returns></returns>
        Boolean AddModule(IModule moduleToAdd);
        /// <summary>
        /// Rimuove un singolo modulo alla rete corrente
        /// </summary>
        /// <param name="moduleToRemove">Modulo da rimuovere</param>
        /// <returns></returns>
        Boolean RemoveModule(IModule moduleToRemove);
        /// <summary>
        /// Dice se il modulo passato appartiene ad un sotto rete manageriale
        /// </summary>
        /// <param name="module">Modulo da verificare</param>
        /// <returns>True appartiene, false non appartiene</returns>
        bool Manages(IModule module);
        /// <summary>
        /// Dice se il modulo de siderato e' gestito da un master subordinato
        /// </summary>
        /// <param name="subMaster">submaster da verificare</param>
        /// <returns>True lo possiede, altrimenti false</returns>
        bool IsManagedBy(IModuleSubMasterBase subMaster);
        /// <summary>
        /// Sostituisce il submaster subordinato di riferimento 
        /// </summary>
        /// <param name="subMaster">nuovo submaster di riferimento</param>
        void ChangeOwner(IModuleSubMasterBase subMaster);
        /// <summary>
        /// Ritorna il consumo energetico dell'installazione di tipo rete ( Moduli + subordinati)
        /// </summary>
        BaseInfo PowerConsumption { get; }
    }
}
