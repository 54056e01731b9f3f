namespace FENTATIA.Model.ToolBehaviour.Tags
{
    /// <summary>
    /// Gruppo per la semantica del nome della variabile
    /// </summary>
    public enum VarNameGroupEnum
    {
        /// <summary>
        /// Nome delle Variabili elettriche
        /// </summary>
        Electric,
        /// <summary>
        /// Nome delle Variabili contatore
        /// </summary>
        Counter,
        /// <summary>
        /// Nome delle variabili 
        /// </summary>
        Variable,
        /// <summary>
        /// Nome delle ingressi digitali
        /// </summary>
        DigitalInput,
        /// <summary>
        /// Nome delle uscite digitali
        /// </summary>
        DigitalOutput,
        /// <summary>
        /// Nome delle ingressi scalabili e pir
        /// </summary>
        ScalableInput,
        /// <summary>
        /// Nome delle uscite scalabili
        /// </summary>
        ScalableOutput,
        /// <summary>
        /// Nome dei dispositivi di illuminazione specifici 
        /// </summary>
        SpecificOutput,
        /// <summary>
        /// Nome dei device di Dali2
        /// </summary>
        SpecificDali2,
        /// <summary>
        /// Nome delle variabili di diagnostica
        /// </summary>
        Diagnostic,
        /// <summary>
        /// Nome delle variabili per identificare una funzione
        /// </summary>
        Function,
    }

}
