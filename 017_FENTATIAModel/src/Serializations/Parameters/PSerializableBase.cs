namespace FENTATIA.Model.Serializations.Parameters
{
    /// <summary>
    /// Root of the parameter file's serialized objects (PSignal, PValue), as LSerializableBase is for locations.
    /// </summary>
    internal class PSerializableBase
    {
    }
}
