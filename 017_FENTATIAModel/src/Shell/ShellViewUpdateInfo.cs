namespace FENTATIA.Model.Shell
{
    /// <summary>
    /// Text a shell command writes, handed to every observing view.
    /// </summary>
    public class ShellViewUpdateInfo
    {
        public string TextToAdd { get; set; }
    }
}
