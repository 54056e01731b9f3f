using FENTATIA.Events;

namespace FENTATIA.UI.Windows.ModbusDriverEditor.Events
{
    public class ModbusDriverEditorRowHasFocus : BaseEventModel
    {
        #region Fields

        /// <summary>
        /// This string is handed to the base as the event name, so anything matching on it depends
        /// on its exact value.
        /// </summary>
        public const string Name = "UWP.UI.Windows.ModbusDriverEditor.Events.ModbusDriverEditorFocusRowHasFocus";

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets the identifier driver.
        /// </summary>
        /// <value>
        ///     The identifier driver.
        /// </value>
        public long IdDriver { get; set; }

        #endregion
        /// <summary>
        /// Carries the id of the driver whose row received focus.
        /// </summary>
        public ModbusDriverEditorRowHasFocus(long idDriver) : base(Name)
        {
            IdDriver = idDriver;
        }
    }
}
