namespace FENTATIA.Model.ToolBehaviour.Tags
{
    /// <summary>
    /// Enumerazione del tipo di variabile per il concept dizionario
    /// </summary>
    public enum DctVarEnum
    {
        /// <summary>
        /// Elettrica riferita alla fase L1
        /// </summary>
        ElectricL1,

        /// <summary>
        /// Elettrica riferita alla fase L2
        /// </summary>
        ElectricL2,
        /// <summary>
        /// Elettrica riferita alla fase L3
        /// </summary>
        ElectricL3,
        /// <summary>
        /// Elettrica riferita al sistema
        /// </summary>
        ElectricSys,
        /// <summary>
        /// Elettrica riferita ad altro
        /// </summary>
        ElectricOther,
        /// <summary>
        /// Elettrica corrente continua
        /// </summary>
        ElectricDC,
        /// <summary>
        /// Generico: variabile che non si riferisce a una grandezza elettrica
        /// </summary>
        Generic,         //genvar1 ... genvar25
        /// <summary>
        /// Variabili digitali informative
        /// </summary>
        Digital,        //digitvar1 ... digitvar64
        /// <summary>
        /// Enumerato delle variabili info digitali
        /// </summary>
        Enum,           //multi variabili informative
        /// <summary>
        /// Variabile associata a un comando
        /// </summary>
        Control
    }
}
