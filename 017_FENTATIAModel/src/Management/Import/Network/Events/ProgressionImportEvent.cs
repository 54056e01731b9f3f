/*
 * Event model reporting import progress as ActualProgress out of MaxProgress; every instance
 * passes the static Name identifier to its base class.
 */
using FENTATIA.Events;

namespace FENTATIA.Model.Management.Import.Network.Events
{
    public class ProgressionImportEvent : BaseEventModel
    {
        #region Constructors

        public ProgressionImportEvent() : base(Name)
        {
            
        }
        #endregion
        #region Public Properties

        public static string Name = "Model.Management.Import.Network.Events.ProgressionImportEvent";

        public double ActualProgress { get; set; }

        public double MaxProgress { get; set; }

        #endregion
    }
}
