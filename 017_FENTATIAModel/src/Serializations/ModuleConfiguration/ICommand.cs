namespace FENTATIA.Model.Serializations.ModuleConfiguration
{
    using Commands;

    /// <summary>
    /// Interfaccia di comando Dupline
    /// </summary>
    internal interface ICommand
    {
        /// <summary>
        /// Implementers report which entry of AvailableCommands they represent.
        /// </summary>
        AvailableCommands Command { get; }

        /// <summary>
        /// Redeclared so every command must supply its own textual form rather than rely on the
        /// inherited object version.
        /// </summary>
        string ToString();
    }
}
