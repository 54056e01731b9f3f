namespace FENTATIA.Model.Helpers
{
    /// <summary>
    /// Helper per la gestione delle zone
    /// </summary>
    public class ZoneHelper
    {
        /// <summary>
        /// Has no state or behaviour.
        /// </summary>
        public ZoneHelper()
        {
        }
    }
}
