namespace FENTATIA.UI.Controls.ModuleMatch.Events
{
    using FENTATIA.Model.Management;

    /// <summary>
    /// The grid row scroll event model.
    /// </summary>
    public class GridRowScrollEventModel : ManagerEventModel
    {
        #region Fields

        /// <summary>
        /// The name.
        /// </summary>
        public static string Name = "UI.Controls.ModuleMatch.Events.GridRowScrollEventModel";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Carries the key of the grid row to bring into view. The key is stored as given with no
        /// range check, so zero or negative keys reach subscribers unchanged.
        /// </summary>
        public GridRowScrollEventModel(int keyToScroll)
            : base(Name)
        {
            this.KeyToScroll = keyToScroll;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the key to scroll.
        /// </summary>
        public int KeyToScroll { get; set; }

        #endregion
    }
}
