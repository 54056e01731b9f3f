namespace FENTATIA.EngUnit
{
    /// <summary>
    /// Keys of the engineering-unit catalogue (<see cref="EngUnit"/>) by name; each name is the key
    /// GetSymbol looks up.
    /// </summary>
    public enum EngUnitDef
    {
        EngTimeSecMilli,
        EngTimeSec
    }
}
