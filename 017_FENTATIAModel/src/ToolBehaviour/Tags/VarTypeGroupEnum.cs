namespace FENTATIA.Model.ToolBehaviour.Tags
{
    /// <summary>
    /// Gruppo per la semantica del tipo della variabile
    /// </summary>
    public enum VarTypeGroupEnum
    {
        /// <summary>
        /// Variabile elettrica
        /// </summary>
        Electric,
        /// <summary>
        /// Variabile ambientale
        /// </summary>
        Environment,
        /// <summary>
        /// Variabile riferita all'elemento
        /// </summary>
        Element,
        /// <summary>
        /// Variabile di condizione
        /// </summary>
        Condition
    }

}
