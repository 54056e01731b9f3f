namespace FENTATIA.Model.Management.Modbus.Slave.MemoryMaps
{
    /// <summary>
    /// Define the kind of elements mapped in the 
    /// <see cref="ModbusMap"/> class
    /// </summary>
    public enum KindOfElement
    {
        /// <summary>
        /// Kind of <see cref="IControllerFunction"/>
        /// </summary>
        Function,

        /// <summary>
        /// Kind of <see cref="IInstallationModule"/>
        /// </summary>
        Module
    }
}
