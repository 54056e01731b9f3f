namespace FENTATIA.UI.MainViewsV2.ViewFunctions
{
    /// <summary>
    /// Row per stato funzione
    /// </summary>
    public class SubRowFunctionStateViewModel : SubRowFunctionStateBaseViewModel
    {
        /// <summary>
        /// Rows of this type are indexed by the cache under their function id and SignalId.
        /// </summary>
        public SubRowFunctionStateViewModel() : base()
        {
        }
    }
}
