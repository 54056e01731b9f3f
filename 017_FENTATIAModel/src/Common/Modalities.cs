namespace FENTATIA.Model.Common
{
    /// <summary>
    /// mode used for the queued functions
    /// </summary>
    public enum Modalities
    {
        /// <summary>
        /// Create is zero and therefore the default for an unset Modalities value.
        /// </summary>
        Create,
        Edit,
        /// <summary>
        /// The wizards call creating an element Add.
        /// </summary>
        Add = Create,
        /// <summary>
        /// A wizard's modality before it is opened to create or edit.
        /// </summary>
        NotDefined,
        // The defaults the wizards' view models and the Databases window name.
        None, Offline, Local, Standard, Write, ReadWrite, Run, Off, Web, InUse, Interactive, ModbusIP,
        // The add-module and temperature-system wizards' names: Normal creates, Configuration edits.
        Normal = Create,
        Configuration = Edit
    }
}
