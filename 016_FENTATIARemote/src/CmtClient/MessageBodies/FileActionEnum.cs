namespace FENTATIA.Remote.CmtClient.MessageBodies
{
    public enum FileActionEnum
    {
        Download,
        Upload,
        /// <summary>
        /// The member name is kept as spelled; changing it changes any name-based serialization of
        /// it.
        /// </summary>
        DeleteUpoadFile,
        // The names the controller manager uses.
        Write = Download,
        Read = Upload,
        Erase = DeleteUpoadFile,
    }
}
