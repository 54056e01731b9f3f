namespace FENTATIA.Model.Serializations.FunctionConfiguration
{
    /// <summary>
    /// Define the ID Keyword in order to Serialize or Reference it.
    /// </summary>
    interface IUnique
    {
        /// <summary>
        /// This is the identifier written under the unique_id tag or used to reference an object.
        /// Two objects sharing a value cannot be told apart.
        /// </summary>
        int UId { get; }
    }
}
