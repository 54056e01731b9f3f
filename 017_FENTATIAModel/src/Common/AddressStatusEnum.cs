namespace FENTATIA.Model.Common
{
    /// <summary>
    /// Result of checking an element address: usable, malformed, or clashing with another element.
    /// </summary>
    public enum AddressStatusEnum
    {
        Ok,
        NotValid,
        Duplicated,
        // Names the module manager's address checks use for the same states.
        Default = Ok,
        ModbusIdInvalid = NotValid,
        ModbusIdInUse = Duplicated
    }
}
