namespace FENTATIA.UI.Controls.ModuleMatch.Events
{
    using FENTATIA.Model.Management;

    /// <summary>
    /// The stop all controller activities event model.
    /// </summary>
    public class StopAllControllerActivitiesEventModel : ManagerEventModel
    {
        #region Fields

        /// <summary>
        /// The name.
        /// </summary>
        public static string Name = "UI.Controls.ModuleMatch.Events.StopAllControllerActivitiesEventModel";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Stop all controller activities event model
        /// </summary>
        /// <param name="isAllStop">
        /// The is all stop.
        /// </param>
        public StopAllControllerActivitiesEventModel(bool isAllStop)
            : base(Name)
        {
            // Published with true by StopAllControllerActivityCommand after the cancel message is
            // sent. The flag is stored exactly as given, so subscribers read back whatever the
            // publisher passed.
            this.IsAllStop = isAllStop;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether is all stop.
        /// </summary>
        public bool IsAllStop { get; set; }

        #endregion
    }
}
